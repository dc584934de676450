using UnityEngine;

/// <summary>
/// Has no behaviour; the file holding it is MouseEvent.cs, while the class name is MouseEventTest.
/// </summary>
public class MouseEventTest : MonoBehaviour
{
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
