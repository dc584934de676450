/*
 * Shows one cell of a sprite-sheet texture on this object's material by setting the texture's
 * scale and offset, with four columns across and imageBlockRows rows down. Start computes the
 * tiling and the first offset. Setting CurrentButton or CurrentRowIndex redraws at once, and
 * relies on Start having set tiling first.
 */
using UnityEngine;

public class ButtonRender : MonoBehaviour {

	public int imageBlockRows = 1;
	[HideInInspector]
	public int CurrentRowIndex {
		set {
			currentRowIndex = value;
			// For example, row 1 with imageBlockRows 2 gives offsetY 0.5.
			offsetY = (float)currentRowIndex/imageBlockRows;
			RenderBtn(new Vector2(currentButton*tiling.x, offsetY));
		}
	}
	public int currentRowIndex = 0;
	[HideInInspector]
	public int CurrentButton {
		set {
			currentButton = value;
			RenderBtn(new Vector2(currentButton*tiling.x, offsetY));
		}
	}
	public int currentButton = 0;
	private Vector2 tiling;
	private float offsetY;
	public float OffsetY {
		get {
			return offsetY;		
		}	
	}

	public void RenderBtn(Vector2 offset){
		GetComponent<Renderer>().material.SetTextureScale("_MainTex", tiling);
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex",offset);
	}

	void Start () { 
		if(gameObject == null) return; // weird sometimes, very very weird
		// The width of 0.25 selects one of four columns, so button 2 starts at x 0.5.
		tiling = new Vector2(0.25f, 1f/imageBlockRows);
		offsetY = (float)currentRowIndex/imageBlockRows;
		RenderBtn(new Vector2(currentButton*tiling.x, offsetY));
	}

	public void RenderBtn(){

		RenderBtn (new Vector2(currentButton*tiling.x, offsetY));
	}
}
