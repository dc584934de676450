/*
 * Raises MouseDoubleClick when this object's collider is clicked twice within about 0.3 seconds.
 */
using UnityEngine;
using System.Collections;

public class MouseDoubleClickEvent : MonoBehaviour 
{
    public event EventHandler MouseDoubleClick;
	
	void Start () 
    {
	    
	}
	
	void Update () 
    {
	    
	}
    private int ClickCount = 0;
	void OnMouseDown()
	{
        // Each click starts its own 0.3 s reset; clicks at 0 s and 0.2 s give a count of 2 and
        // fire the event, and then the first reset sets the count to zero at 0.3 s.
        ClickCount++;
		StartCoroutine(ReturnClick());
		if (ClickCount >= 2)
		{
            Debug.Log("MouseDoubleClick");
			if (MouseDoubleClick != null)
			{
				MouseDoubleClick(this.gameObject);
			}
		}
    }
	private IEnumerator ReturnClick()
	{
		yield return new WaitForSeconds(0.3f);
		ClickCount = 0;
	}
	
	public delegate void EventHandler(GameObject e);
}
