/*
 * Queues messages and, each time Show runs, draws the first one as a modal IMGUI window whose
 * size, background, buttons and callbacks depend on the message type. Show sets the skin and font,
 * applies the screen mask and hands messageDialogHandle to ModalDialog, which calls it inside the
 * window. The handler reads the msg field that Show set, not the list. A button that dismisses a
 * message runs its callback and then Close, which drops the queue head so the next message appears
 * on the next pass. AddToBuffer also drops the head before adding, so a new message replaces the
 * one on screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MessageDialog
{
    public MessageDialog(int _winID)
    {
        WindowID = _winID;

        MessageBuffer = new List<MessageBufferStruct>();
    }

    CommonParent form;

    int WindowID = -1;

    /// <summary>
    /// Default size for ordinary messages; Show resets it by type on every call, so the rect
    /// returned by ModalDialog is replaced on the next pass.
    /// </summary>
    Rect MessageDialogRect = new Rect(344.5f, 289.5f, 335f, 189f);

    /// <summary>
    /// Queue head captured by Show for messageDialogHandle, which runs after Show and reads this
    /// field instead of the list.
    /// </summary>
    MessageBufferStruct msg;

    public void Show()
    {
        // Skin and font are set before the empty check, so they stay in effect for later GUI
        // drawing even when no message is shown.
        GUI.skin = AssetsLoader.LoadingRes.GUIskin["MsgBoxSkin"] as GUISkin;
        GUI.skin.font = AssetsLoader.LoadingRes.Fonts["msyh"] as Font;

        if (MessageBuffer.Count <= 0)
        {
            return;
        }

        // Only the oldest message is drawn; the others wait until Close removes it.
        msg = MessageBuffer[0];

        // Any other ZheZhao value, including 0, draws no mask.
        if (msg.ZheZhao == 1)
        {
            Common.ScrrenMask();
        }
        else if (msg.ZheZhao == 2)
        {
            Common.ScrrenMask(true);
        }

        if (msg.MsgType == MsgDialogType.Prize || msg.MsgType == MsgDialogType.MatchTip)
        {
            // Overwrites the message's own style, so a style set by the caller is lost for these
            // two types.
            msg.style = "peize_window";
            MessageDialogRect = new Rect(340f, 289.5f, 457f, 318f);
        }
        else
        {
            MessageDialogRect = new Rect(344.5f, 289.5f, 335f, 189f);
        }

        // The window gets an empty title and uses the message style as its window style.
        MessageDialogRect = ModalDialog.ShowModalDialog(MessageDialogRect, String.Empty, msg.style, messageDialogHandle);
    }

    void messageDialogHandle(int windowID)
    {
        // Prize and MatchTip draw a full background label first, so the controls drawn later sit
        // on top of it.
        if (msg.MsgType == MsgDialogType.Prize)
        {
            GUI.Label(new Rect(0, 0, 427f, 218f), String.Empty, msg.prize_bg);
        }

        if (msg.MsgType == MsgDialogType.MatchTip)
        {
            GUI.Label(new Rect(0, 0, 427f, 218f), String.Empty, msg.datingtishi_bg);
        }

        // Prize messages get no close button; they can only be dismissed through the prize button
        // below.
        if (msg.MsgType != MsgDialogType.Prize)
        {
            string tempStr = string.Empty;
            Rect tempRect = new Rect();
            if (msg.MsgType == MsgDialogType.MatchTip)
            {
                tempStr = msg.datingtishi_close;
                tempRect = new Rect(397f, 8f, 30f, 30f);
            }
            else
            {
                tempStr = "bt_close";
                tempRect = new Rect(307f, 12f, 16f, 16f);
            }
            // On the close button, Prompt runs the OK callback, Question, MatchTip and Jieyaceshi
            // run the cancel callback, and any other type runs no callback before closing.
            if (GUI.Button(tempRect, string.Empty, tempStr))
            {
                if (msg.MsgType == MsgDialogType.Prompt)
                {
                    if (msg.MsgOKCallback != null)
                    {
                        msg.MsgOKCallback();
                    }
                }
                else if (msg.MsgType == MsgDialogType.Question || msg.MsgType == MsgDialogType.MatchTip || msg.MsgType == MsgDialogType.Jieyaceshi)
                {
                    if (msg.MsgEscCallBack != null)
                    {
                        msg.MsgEscCallBack();
                    }
                }
                Close();
                // Returning here stops drawing the rest of a message that has just been removed
                // from the queue.
                return;
            }
        }

        int tempY = 0;
        // Texts of 20 characters or fewer are moved down 6 pixels; for example, a text label at y
        // 65 moves to 71.
        if (msg.Msg.Length <= 20)
        {
            tempY = 6;
        }

        // The icon style name is built from the type name, so Question gives "icon_Question" and
        // each type needs a matching skin style.
        GUI.Label(new Rect(25, 67, 32, 32), string.Empty, "icon_" + msg.MsgType.ToString());
        // Sets the content colour for every following control in this window, not only the link.
        GUI.contentColor = Color.blue;

        if (msg.IsUrlLink)
        {
            // An invisible button over the same rect as the message text opens UrlAddress when
            // clicked.
            if (GUI.Button(new Rect(64, 65 + tempY, 250, 60), String.Empty, SetGUIStyle.SetFontStyle(14, Color.blue, FontStyle.Normal)))
            {
                LoginSite.JumpUrl(msg.UrlAddress);
            }

            string line = string.Empty;
            // The underline is drawn as a label of underscores laid over the same rect as the
            // text.
            for (int i = 0; i < msg.UnderLineCounts; i++)
            {
                line += "__";
            }
            GUI.Label(new Rect(64, 65 + tempY, 250, 60), line);
        }

        if (msg.MsgType == MsgDialogType.Prize)
        {
            // Prize text is placed further right and lower than other texts, in 13-point bold
            // using the msyh font.
            GUI.Label(new Rect(138, 80 + tempY, 250, 80), msg.Msg, SetGUIStyle.SetFontStyle(13, Color.black, FontStyle.Bold, true, AssetsLoader.LoadingRes.Fonts["msyh"] as Font));
        }
        else
        {
            GUI.Label(new Rect(64, 65 + tempY, 250, 60), msg.Msg);
        }

        // Question shows confirm and cancel buttons; each runs its own callback and then closes
        // the message.
        if (msg.MsgType == MsgDialogType.Question)
        {
            if (GUI.Button(new Rect(90, 147, 74, 27), String.Empty, "bt_confirm"))
            {
                if (msg.MsgOKCallback != null)
                {
                    msg.MsgOKCallback();
                }

                Close();
            }

            if (GUI.Button(new Rect(170, 147, 74, 27), String.Empty, "bt_cancel"))
            {
                if (msg.MsgEscCallBack != null)
                {
                    msg.MsgEscCallBack();
                }

                Close();
            }
        }
        else if (msg.MsgType == MsgDialogType.Jieyaceshi)
        {
            // Each of the three buttons runs its own callback, MsgOKCallback1 to 3; none of them
            // uses MsgOKCallback.
            if (GUI.Button(new Rect(20, 147, 74, 27), "测试一"))
            {
                if (msg.MsgOKCallback1 != null)
                {
                    msg.MsgOKCallback1();
                }

                Close();
            }
            if (GUI.Button(new Rect(120, 147, 74, 27), "测试二"))
            {
                if (msg.MsgOKCallback2 != null)
                {
                    msg.MsgOKCallback2();
                }

                Close();
            }
            if (GUI.Button(new Rect(220, 147, 74, 27), "测试三"))
            {
                if (msg.MsgOKCallback3 != null)
                {
                    msg.MsgOKCallback3();
                }

                Close();
            }
        }
        else if (msg.MsgType == MsgDialogType.Prompt || msg.MsgType == MsgDialogType.JinBiBuZu || msg.MsgType == MsgDialogType.Prize || msg.MsgType == MsgDialogType.MatchTip)
        {
            string style = string.Empty;
            Rect tempBtnLoc = new Rect(126, 143, 94, 37);

            if (msg.MsgType == MsgDialogType.JinBiBuZu)
            {
                style = msg.jinbibuzu_style;
            }
            else if (msg.MsgType == MsgDialogType.Prize)
            {
                style = msg.prize_btn;
                tempBtnLoc = new Rect(131, 195, 156, 48);
            }
            else if (msg.MsgType == MsgDialogType.MatchTip)
            {
                style = msg.datingtishi_btn;
                tempBtnLoc = new Rect(131, 195, 156, 48);
            }
            else
            {
                style = msg.bt_confirm;
                tempBtnLoc = new Rect(131, 147, 74, 27);
            }

            if (GUI.Button(tempBtnLoc, String.Empty, style))
            {
                if (msg.MsgOKCallback != null)
                {
                    msg.MsgOKCallback();
                }

                // After the OK callback, JinBiBuZu also opens the pay centre page, whose URL is
                // the configured index URL with the pay path appended.
                if (msg.MsgType == MsgDialogType.JinBiBuZu)
                {
                    LoginSite.JumpUrl(UrlConfig.Instance.GetNode("URlConfig/IndexUrl") + Config.GetInstance().GetNodeValue("Config/Hall/PayCenterUrl"));
                }

                Close();
            }
        }
    }

    /// <summary>
    /// 移除消息，从列表顶部移除
    /// </summary>
    void Close()
    {
        // The guard makes Close on an empty queue do nothing.
        if (MessageBuffer.Count > 0)
        {
            MessageBuffer.RemoveAt(0);
        }
    }

    /// <summary>
    /// 添加消息到对话框
    /// </summary>
    /// <param name="msg"></param>
    public void AddToBuffer(MessageBufferStruct msg)
    {
        // Removes the current head first, so a new message replaces the one on screen; with queue
        // [A], adding A again removes A and then adds it back.
        Close();

        // A message equal by text and type to one already queued is skipped.
        if (!MessageBuffer.Contains(msg))
        {
            MessageBuffer.Add(msg);
        }

        // Sorting by InputDate puts the oldest message at index 0; List.Sort is not stable, so
        // messages with the same time may swap places.
        MessageBuffer.Sort();
    }

    /// <summary>
    /// Public, so callers can change the queue directly without the duplicate check or the sort.
    /// </summary>
    public List<MessageBufferStruct> MessageBuffer;

    public int MessageCount
    {
        get
        {
            return MessageBuffer.Count;
        }
    }

    #region QuestionDialogs
    /// <summary>
    /// Callback types stored on MessageBufferStruct; both take no arguments and return nothing.
    /// </summary>
    public delegate void QuestionMsgConfirmDelegate();
    public delegate void QuestionMsgCancelDelegate();
    #endregion
}
