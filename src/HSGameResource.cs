using UnityEngine;

/// <summary>
/// Registers itself in a static slot on TelnenexMain during Awake, so other scripts can reach these
/// assets without a scene lookup; with several instances the last one to wake is the one kept.
/// </summary>
public class HSGameResource : MonoBehaviour {

	public Texture2D[] role_head0;
	public Texture2D[] role_head1;
	public Texture2D[] role_head2;
	public Texture2D[] role_head3;
	public Texture2D[] role_head4;

	public AudioClip ssg_fx_User_out;
	public AudioClip Photo;
	public AudioClip shufflingAudioclip;
	public Font txtFont;

	public GameObject card;
	public GameObject tableCard;
	public GameObject shufflingPrefab;

	// Use this for initialization
	void Start ()
	{

	}

    void Awake()
    {
        TelnenexMain.hsGameResource = this;
    }

    private void Init()
    {
    }
}
