/*
 * Plays one of sixteen looping sprite emoticons on this object, then hides it again after three
 * seconds. It needs a UISprite and a UISpriteAnimation on the same GameObject; ShowEmoticon sets
 * both and makes them visible, and the Hide coroutine turns them off later.
 */
using UnityEngine;
using System.Collections;

public class HSShowEmoticon : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    //显示表情
    public void ShowEmoticon(int index)
    {
        Debug.Log("ShowEmoticon : " + index);
        switch (index + 1)
        {
            case 1:
                GetComponent<UISprite>().spriteName = "01_1"; GetComponent<UISpriteAnimation>().namePrefix = "01_";
                break;
            case 2:
                GetComponent<UISprite>().spriteName = "02_1"; GetComponent<UISpriteAnimation>().namePrefix = "02_";
                break;
            case 3:
                GetComponent<UISprite>().spriteName = "03_1"; GetComponent<UISpriteAnimation>().namePrefix = "03_";
                break;
            case 4:
                GetComponent<UISprite>().spriteName = "04_1"; GetComponent<UISpriteAnimation>().namePrefix = "04_";
                break;
            case 5:
                GetComponent<UISprite>().spriteName = "05_1"; GetComponent<UISpriteAnimation>().namePrefix = "05_";
                break;
            case 6:
                GetComponent<UISprite>().spriteName = "06_1"; GetComponent<UISpriteAnimation>().namePrefix = "06_";
                break;
            case 7:
                GetComponent<UISprite>().spriteName = "07_1"; GetComponent<UISpriteAnimation>().namePrefix = "07_";
                break;
            case 8:
                GetComponent<UISprite>().spriteName = "08_1"; GetComponent<UISpriteAnimation>().namePrefix = "08_";
                break;
            case 9:
                GetComponent<UISprite>().spriteName = "09_1"; GetComponent<UISpriteAnimation>().namePrefix = "09_";
                break;
            case 10:
                GetComponent<UISprite>().spriteName = "10_1"; GetComponent<UISpriteAnimation>().namePrefix = "10_";
                break;
            case 11:
                GetComponent<UISprite>().spriteName = "11_1"; GetComponent<UISpriteAnimation>().namePrefix = "11_";
                break;
            case 12:
                GetComponent<UISprite>().spriteName = "12_1"; GetComponent<UISpriteAnimation>().namePrefix = "12_";
                break;
            case 13:
                GetComponent<UISprite>().spriteName = "13_1"; GetComponent<UISpriteAnimation>().namePrefix = "13_";
                break;
            case 14:
                GetComponent<UISprite>().spriteName = "14_1"; GetComponent<UISpriteAnimation>().namePrefix = "14_";
                break;
            case 15:
                GetComponent<UISprite>().spriteName = "15_1"; GetComponent<UISpriteAnimation>().namePrefix = "15_";
                break;
            case 16:
                GetComponent<UISprite>().spriteName = "16_1"; GetComponent<UISpriteAnimation>().namePrefix = "16_";
                break;
        }
        this.GetComponent<UISprite>().alpha = 1;
        this.GetComponent<UISpriteAnimation>().enabled = true;
        // Each call starts its own timer, so an emoticon shown less than three seconds after
        // another one is hidden when the earlier timer ends.
        StartCoroutine(Hide());
    }

    //隐藏档期表情
    IEnumerator Hide()
    {
        yield return new WaitForSeconds(3);
        this.GetComponent<UISprite>().alpha = 0;
        this.GetComponent<UISpriteAnimation>().enabled = false;
    }
}
