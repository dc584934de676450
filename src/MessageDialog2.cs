/*
 * A simpler queued message box drawn with a plain GUI.Window; besides a close button, only
 * Question and Prompt messages get their own buttons. Show draws nothing while the queue is empty
 * or while the current player's DeskNumber is above -1. CreateWindow reads the queue head, runs
 * the chosen callback and calls Close to drop it. Unlike MessageDialog, AddToBuffer keeps the
 * current head, and the window can be dragged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MessageDialog2
{
    public MessageDialog2(int _winID)
    {
        WindowID = _winID;

        MessageBuffer = new List<MessageBufferStruct>();
    }

    CommonParent form;

    int WindowID = -1;

    /// <summary>
    /// Centred on the screen size read when the object is built; the window moves only when it is
    /// dragged, because Show stores the returned rect.
    /// </summary>
    Rect MessageDialogRect = new Rect((Screen.width - 335f) / 2f, (Screen.height - 189f) / 2f, 335f, 189f);

    public void Show(int winId)
    {
        // A DeskNumber of 0 or above hides the window, but the messages stay queued.
        if (MessageBuffer.Count <= 0 || GlobalClass.CurrentPlayer.DeskNumber >-1)
        {
            return;
        }

        MessageDialogRect = GUI.Window(winId, MessageDialogRect, CreateWindow, String.Empty, "friend_InfoBG");
    }

    void CreateWindow(int winId)
    {
        MessageBufferStruct msg = MessageBuffer[0];
        // The close button runs no callback for any message type.
        if (GUI.Button(new Rect(307, 17, 16, 16), String.Empty, "bt_close"))
        {
            Close();
            // Returning here stops drawing the rest of a message that has just been removed.
            return;
        }
        GUI.Label(new Rect(25, 67, 32, 32), String.Empty, "icon_" + msg.MsgType.ToString());
        GUI.Label(new Rect(64, 59, 250, 60), msg.Msg);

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
        else if (msg.MsgType == MsgDialogType.Prompt)
        {
            if (GUI.Button(new Rect(114, 147, 74, 27), String.Empty, "bt_confirm"))
            {
                if (msg.MsgOKCallback != null)
                {
                    msg.MsgOKCallback();
                }

                Close();
            }
        }

        // Called last, so the whole window acts as a drag area while the buttons drawn above still
        // take their own clicks.
        GUI.DragWindow();
    }

    /// <summary>
    /// 移除消息，从列表顶部移除
    /// </summary>
    void Close()
    {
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
        // No head removal here, so a new message waits behind the one on screen.
        if (!MessageBuffer.Contains(msg))
        {
            MessageBuffer.Add(msg);
        }

        MessageBuffer.Sort();
    }

    List<MessageBufferStruct> MessageBuffer;
    #region QuestionDialogs
    public delegate void QuestionMsgConfirmDelegate();
    public delegate void QuestionMsgCancelDelegate();
    #endregion
}
