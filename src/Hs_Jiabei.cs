/*
 * Switches this object's renderer between preset materials, with one public method for each array
 * slot from 0 to 8.
 */
using UnityEngine;


public class Hs_Jiabei : MonoBehaviour
{
	/// <summary>
	/// The methods read indices 0 through 8, so the inspector array needs at least nine materials.
	/// Each call assigns the material asset itself without making a per-renderer copy.
	/// </summary>
	public 				Material[]				materials;
	
	
	void 	Start () 
	{
	}
	
	void 	Update () 
	{
		
	}
	
	public void State0()
	{
		GetComponent<Renderer>().sharedMaterial = materials[0];
	}
	
	public void State1()
	{
		GetComponent<Renderer>().sharedMaterial = materials[1];
	}
	
	public void State2()
	{
		GetComponent<Renderer>().sharedMaterial = materials[2];
	}
	
	public void State3()
	{
		GetComponent<Renderer>().sharedMaterial = materials[3];
	}
	
	public void State4()
	{
		GetComponent<Renderer>().sharedMaterial = materials[4];
	}
	
	public void State5()
	{
		GetComponent<Renderer>().sharedMaterial = materials[5];
	}
	
	public void State6()
	{
		GetComponent<Renderer>().sharedMaterial = materials[6];
	}
	public void State7()
	{
		GetComponent<Renderer>().sharedMaterial = materials[7];
	}
	
	public void State8()
	{
		GetComponent<Renderer>().sharedMaterial = materials[8];
	}
}
