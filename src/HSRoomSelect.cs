using UnityEngine;

public class HSRoomSelect : MonoBehaviour {

    public int roomid;

    // Use this for initialization
    void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void PressedJinruButton()
    {
        // Sent by name through SendMessage, so the "UI Root" object must exist and have a
        // SelectedRoom method taking an int.
        GameObject.Find("UI Root").SendMessage("SelectedRoom",roomid);
    }
}
