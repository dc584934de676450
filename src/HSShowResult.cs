/*
 * Shows queued messages in a dialog panel whose visibility is the UIPanel alpha. ShowResultPanel
 * hides all button containers and makes the panel visible. While it is visible, Update takes the
 * front entry from the shared GlobalClass.MsgBox.MessageBuffer, sets its text, and turns on the
 * containers that match its type. The OK and Cancel handlers run that message's callback and hide
 * the panel again.
 */
using UnityEngine;

public class HSShowResult : MonoBehaviour {

    public GameObject quedingContainer;
    public GameObject zailianjieContainer;
    public GameObject tongyiContainer;
    public GameObject jinruContainer;
    public GameObject exitContainer;
    /// <summary>
    /// The message taken most recently, whose callbacks the click handlers run.
    /// </summary>
    MessageBufferStruct msg;

    // Use this for initialization
    void Start () {
	}

    /// <summary>
    /// 显示
    /// </summary>
    public void ShowResultPanel()
    {
        HideAll();
        this.GetComponent<UIPanel>().alpha = 1;
    }

	// Update is called once per frame
	void Update () {
        // A hidden panel leaves the buffer untouched, so messages wait until ShowResultPanel is
        // called.
        if (this.GetComponent<UIPanel>().alpha == 0)
        {
            return;
        }

        if (GlobalClass.MsgBox.MessageBuffer.Count == 0)
        {
            return;
        }

        // Nothing here stops Update from running again while the panel is visible, so each frame
        // takes the next buffered message, replaces msg and the text, and switches on more
        // containers. Those containers stay on until the next ShowResultPanel call.
        msg = (MessageBufferStruct)GlobalClass.MsgBox.MessageBuffer[0];
        GlobalClass.MsgBox.MessageBuffer.RemoveAt(0);

        transform.Find("ResultBG/msgLabel").GetComponent<UILabel>().text = msg.Msg;

        switch (msg.MsgType)
        {
            case MsgDialogType.Alert:
                quedingContainer.SetActive(true);
                break;
            case MsgDialogType.Infomation:
                quedingContainer.SetActive(true);
                break;
            case MsgDialogType.Jieyaceshi:
                quedingContainer.SetActive(true);
                break;
            case MsgDialogType.JinBiBuZu:
                quedingContainer.SetActive(true);
                break;
            case MsgDialogType.MatchTip:
                quedingContainer.SetActive(true);
                break;
            case MsgDialogType.Prize:
                quedingContainer.SetActive(true);
                break;
            // For questions, the ZheZhao value picks the button set; a value that matches none of
            // these shows no container.
            case MsgDialogType.Question:
                //根据不同的zhezhao值进行显示不同的容器
                if (msg.ZheZhao == (int)ZheZhaoType.OK)
                {
                    quedingContainer.SetActive(true);
                }
                else if (msg.ZheZhao == (int)ZheZhaoType.ZhanlaiLianjie)
                {
                    zailianjieContainer.SetActive(true);
                }
                else if (msg.ZheZhao == (int)ZheZhaoType.BiSaiTongYi || msg.ZheZhao == (int)ZheZhaoType.LianLuoJackPot)
                {
                    tongyiContainer.SetActive(true);
                }
                else if (msg.ZheZhao == (int)ZheZhaoType.JinRuBiSai)
                {
                    jinruContainer.SetActive(true);
                }
                else if (msg.ZheZhao == (int)ZheZhaoType.TuichuBiSai)
                {
                    exitContainer.SetActive(true);
                }
                break;
        }
	}

    public void OnClick_OK()
    {
        // The callback runs before the panel is hidden. When the message text equals one fixed
        // string, a payment web page is opened as well.
        if (msg.MsgOKCallback != null)
        {
            msg.MsgOKCallback();
        }
        this.GetComponent<UIPanel>().alpha = 0;
        if (msg.Msg == "对不起，您的账户余额不足")
        {
            //跳转到网页
            Application.OpenURL("http://pay.example/pay/paydefault.aspx");
        }
    }

    public void OnClick_Cancel()
    {
        if (msg.MsgEscCallBack != null)
        {
            msg.MsgEscCallBack();
        }
        this.GetComponent<UIPanel>().alpha = 0;
    }

    /// <summary>
    /// Called only from ShowResultPanel, so containers turned on by Update stay on until the panel
    /// is shown again.
    /// </summary>
    private void HideAll()
    {
        quedingContainer.SetActive(false);
        zailianjieContainer.SetActive(false);
        tongyiContainer.SetActive(false);
        jinruContainer.SetActive(false);
        exitContainer.SetActive(false);
    }

   
}
