using UnityEngine;

public class HSSetChildDepth : MonoBehaviour {
	
	UISprite sp;
	UISprite parentSp;

	// Use this for initialization
	void Start () {
		sp = this.transform.GetComponent<UISprite>();
		parentSp = this.transform.parent.GetComponent<UISprite>();
	
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame so the sprite stays one layer above its parent even when the parent's
		// depth changes later.
		sp.depth = parentSp.depth+1;
	}
}
