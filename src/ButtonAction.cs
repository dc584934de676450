using UnityEngine;


/// <summary>
/// Turns Unity mouse callbacks on this object's collider into delegate calls. Each delegate is
/// optional and is skipped when null.
/// </summary>
public class ButtonAction : MonoBehaviour
{
    /// <summary>
    /// 任意事件
    /// </summary>
    public delegate void BtnEvents();

    /// <summary>
    /// 事件处理函数接口
    /// </summary>

    public BtnEvents OnInit;

    /// <summary>
    /// 正在点击中
    /// </summary>
    public BtnEvents OnClicking;

    /// <summary>
    /// 事件处理函数接口
    /// </summary>
    public BtnEvents OnClicked;
    /// <summary>
    /// 事件处理函数接口
    /// </summary>
    public BtnEvents OnMouseEntered;
    /// <summary>
    /// 事件处理函数接口
    /// </summary>
    public BtnEvents OnMouseExited;

    /// <summary>
    /// This clip is not played anywhere in this class.
    /// </summary>
    public AudioClip ClickingAudio;

    // Use this for initialization
    void Start() { }

    void OnMouseEnter()
    {
        if (this.OnMouseEntered != null)
            this.OnMouseEntered();
    }

    void OnMouseExit()
    {
        if (this.OnMouseExited != null)
            this.OnMouseExited();
    }


    void OnMouseDown()
    {
        if (this.OnClicking != null)
            this.OnClicking();
    }

    /// <summary>
    /// Public, so other code can also raise the click by hand. Unity only sends OnMouseUp when the
    /// mouse is released over the same collider it was pressed on, or anywhere for
    /// OnMouseUpAsButton.
    /// </summary>
    public void OnMouseUp()
    {
        if (this.OnClicked != null)
            this.OnClicked();
        // Logs on every release, even when no handler is attached.
        print("OnMouseUp    " + this.gameObject.name);
    }

}
