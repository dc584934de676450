/*
 * Shows a message in a chat bubble and hides it again: ShowChat sets the text and makes the sprite
 * visible, then a coroutine hides it 2.5 seconds later.
 */
using UnityEngine;
using System.Collections;


public class HSShowBubbleChat : MonoBehaviour
{
    void Start()
    {
    }

    public void ShowChat(string msg)
    {
        transform.GetChild(0).GetComponent<UILabel>().text = msg;
        transform.GetComponent<UISprite>().alpha = 1f;
        StartCoroutine(Hide());
    }
    IEnumerator Hide()
    {
        yield return new WaitForSeconds(2.5f);
        transform.GetComponent<UISprite>().alpha = 0f;
    }
}
