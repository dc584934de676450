/*
 * Shows a 2D sprite animation at full opacity, then hides it one second later through a delayed
 * HideAnimation call.
 */
using UnityEngine;

public class ShowHideSprite : MonoBehaviour {
	UI2DSpriteAnimation ani;
	UI2DSprite spr;
	// Use this for initialization
	void Start () {
		ani = this.transform.GetComponent<UI2DSpriteAnimation>();
		spr = this.transform.GetComponent<UI2DSprite>();
	}
	
	public void ShowAnimation(){
	
		Debug.Log(".....Show");
		// The components are fetched again here in case this runs before Start.
		if(ani==null){
			ani = this.transform.GetComponent<UI2DSpriteAnimation>();
		}
		ani.enabled = true;
		if(spr == null){
			spr = this.transform.GetComponent<UI2DSprite>();
		}
		spr.alpha = 1;
		Invoke("HideAnimation",1);
		
	}
	
	public void HideAnimation(){
	
		Debug.Log(".....Hide");
		ani.enabled = false;
		spr.alpha = 0;
	}
}
