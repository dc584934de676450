/*
 * Caches the starting local positions of the control buttons in a static array when the scene
 * starts.
 */
using UnityEngine;

public class GlobalUIScript : MonoBehaviour 
{
	
	public static Vector3[]			controlButtonPos;
	
	public const string				throwButtonName			=	"UIButtonContainer/Btn_Throw";
	public const string				passButtonName			=	"UIButtonContainer/Btn_Pass";
	public const string				autoButtonName			=	"UIButtonContainer/Btn_Auto";
	public const string				readyButtonName			=	"UIButtonContainer/Btn_Ready";
	
	void 				Start () 
	{
		// Indices 0, 1 and 2 hold the throw, pass and auto buttons; the ready button is not
		// cached. The array stays null until this Start has run.
		controlButtonPos							=	new Vector3[3];
		controlButtonPos[0]							=	GameObject.Find(GlobalUIScript.throwButtonName).transform.localPosition;
		controlButtonPos[1]							=	GameObject.Find(GlobalUIScript.passButtonName).transform.localPosition;
		controlButtonPos[2]							=	GameObject.Find(GlobalUIScript.autoButtonName).transform.localPosition;
	}
	
	void 				Update () 
	{
	}

	
	
	
		
}
