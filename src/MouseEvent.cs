/*
 * Turns Unity's mouse callbacks on this object's collider into C# events that pass the GameObject.
 * MouseState is set while the pointer is over the object and cleared on exit. Update uses it to
 * raise MouseRightClick only when the right button goes down over the object.
 */
using UnityEngine;

public class MouseEvent : MonoBehaviour 
{
    public event EventHandler MouseOver;
    public event EventHandler MouseDown;
    public event EventHandler MouseExit;
    public event EventHandler MouseEnter;
    public event EventHandler MouseUp;
    public event EventHandler MouseRightClick;

    bool MouseState = false;

	void Update () 
    {

        // Mouse1 is the right button; the OnMouse callbacks do not report it, so Update polls for
        // it.
        if (Input.GetKeyDown(KeyCode.Mouse1) && MouseState)
        {
            if (MouseRightClick != null)
            {
                MouseRightClick(this.gameObject);
            }
        }
	}
    public void OnMouseEnter()
    {
        print("fewfewf");
        if (MouseEnter != null)
        {
            MouseEnter(this.gameObject);
        }
    }
    public void OnMouseOver()
    {
        // Set on every frame the pointer stays over the object, not only when it enters.
        MouseState = true;
        if (MouseOver != null)
        {
            MouseOver(this.gameObject);
        }
    }

    public void OnMouseExit()
    {
        MouseState = false;
        if (MouseExit != null)
        {
            MouseExit(this.gameObject);
        }
    }

    public void OnMouseDown()
    {
        print("down");
        if (MouseDown != null)
        {
            MouseDown(this.gameObject);
        }
    }

    public void OnMouseUp()
    {
        print("up");
        if (MouseUp != null)
        {
            MouseUp(this.gameObject);
        }
    }
	
	public delegate void EventHandler(GameObject e); 
}
