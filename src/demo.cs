/*
 * When the scene starts, makes one copy of the prefab at the position of sprite ori, under the
 * same parent, and copies ori's width, height, position and scale onto it.
 */
using UnityEngine;

public class demo : MonoBehaviour {
	
	public UISprite ori;
	public GameObject  prefab ;
	// Use this for initialization
	void Start () {
		GameObject tep=(GameObject)Instantiate (prefab , ori.transform.position, Quaternion.identity) ;
		tep.transform.parent=ori.transform.parent;
		// This assumes the prefab has a UISprite; without one, GetComponent returns null and this
		// line throws.
		tep.GetComponent<UISprite>().width =ori.GetComponent<UISprite>().width;
		tep.GetComponent<UISprite>().height =ori.GetComponent<UISprite>().height;
		tep.transform.position =ori.transform.position;
		tep.transform.localScale = ori.transform.localScale;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
