/*
 * Swaps the light and base textures on named scene objects. Each method first applies the jiabei2
 * pair, then, if a specific cloned object exists, destroys that object and applies the jiabei4
 * pair instead.
 */
using UnityEngine;

public class jiabei_changeImage : MonoBehaviour 
{
	public Texture2D  jiabei2;
	public Texture2D  jiabei2_light;
	
	public Texture2D  jiabei4;
	public Texture2D  jiabei4_light;
	
	void 	Start () 
	{
	
	}
	
	void 	Update () 
	{
	
	}
	
	public void chang_image()
	{
		
		GameObject.Find("dongfeng_dh_light").GetComponent<Renderer>().material.mainTexture			=	jiabei2_light;
		
		GameObject.Find("dongfeng_dh_tex").GetComponent<Renderer>().material.mainTexture			=	jiabei2;
		
		// When the hongdianjiabei clone is present, it is removed and the textures move to the
		// jiabei4 pair.
		if(GameObject.Find("hongdianjiabei(Clone)")!=null)
		{
			GameObject.Destroy(GameObject.Find("hongdianjiabei(Clone)"));
			
			GameObject.Find("dongfeng_dh_light").GetComponent<Renderer>().material.mainTexture		=	jiabei4_light;
			
			GameObject.Find("dongfeng_dh_tex").GetComponent<Renderer>().material.mainTexture		=	jiabei4;
		}
	}

	public void chang_hongdian_image()
	{
		// This method needs a hongdianjiabei clone in the scene, because its children are looked
		// up through Find without a null check.
		Common.FindChild(GameObject.Find("hongdianjiabei(Clone)"),"dongfeng_dh_light").GetComponent<Renderer>().material.mainTexture			=	jiabei2_light;
		Common.FindChild(GameObject.Find("hongdianjiabei(Clone)"),"dongfeng_dh_tex").GetComponent<Renderer>().material.mainTexture				=	jiabei2;
		
		
		
		if(GameObject.Find("liujujiabei(Clone)")!=null)
		{
			GameObject.Destroy(GameObject.Find("liujujiabei(Clone)"));
			Common.FindChild(GameObject.Find("hongdianjiabei(Clone)"),"dongfeng_dh_light").GetComponent<Renderer>().material.mainTexture			=	jiabei4_light;
			Common.FindChild(GameObject.Find("hongdianjiabei(Clone)"),"dongfeng_dh_tex").GetComponent<Renderer>().material.mainTexture				=	jiabei4;
		}
	}
}
