using UnityEngine;

public class Hs_jiabei_Animation : MonoBehaviour {

	public Material[] materials;
	public int 		index;
	public float	changeInterval = 0.4f;
	
	void 	Start () 
	{
		
	}
	
	void 	Update () 
	{
		if(materials.Length == 0)
		{
			return;
		}
		if(index == 9)
		{
			return;
		}
		// Time.time 5 with interval 0.4 gives 2.0, which with nine materials is index 2. An index
		// of 9 freezes the material, and this modulo reaches 9 only when there are more than nine
		// materials.
		index 			=	(int)(Time.time * changeInterval % materials.Length);
	}
	
	void OnGUI()
	{
		if(index != 9)
		{
       		GetComponent<Renderer>().sharedMaterial = materials[index];
		}
    }
}
