/*
 * Makes the attached animation play once, 15 seconds after Vip_S is called; VIP_sd is found by
 * name through Invoke.
 */
using UnityEngine;

public class VIP : MonoBehaviour 
{
	void 	Start () 
	{
		gameObject.GetComponent<Animation>().wrapMode		=	WrapMode.Once;
	}
	
	void 	Update () 
	{
		
	}
	
	public void Vip_S()
	{
		Invoke("VIP_sd", 15);
	}
	
	public void VIP_sd()
	{
		gameObject.GetComponent<Animation>().Play();
	}
}
