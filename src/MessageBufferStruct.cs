/*
 * Holds one queued dialog message: its text, type, optional link, mask mode, style names and
 * callbacks. Equality and hashing use only Msg and MsgType, so the dialog queues skip a second
 * message with the same text and type. Ordering uses InputDate, so sorting a queue puts the oldest
 * message first.
 */
using System;

public class MessageBufferStruct : IComparable<MessageBufferStruct>
{
    public MessageBufferStruct()
    {
        // Stamped when the object is constructed, so the sort order follows when the message was
        // created, not when it was queued.
        InputDate = DateTime.Now;
    }
    public DateTime InputDate;

    public bool IsUrlLink = false;
    /// <summary>
    /// Number of "__" pairs drawn under a link in MessageDialog; for example, 5 gives ten
    /// underscores.
    /// </summary>
    public int UnderLineCounts = 0;

    public string Msg = String.Empty;

    public string UrlAddress = string.Empty;

    /// <summary>
    /// 0-未显示遮罩；1-非模式遮罩；2-模式遮罩
    /// </summary>
    public int ZheZhao = 0;

    public MsgDialogType MsgType;
    public string style = "friend_InfoBG";

    public string jinbibuzu_style = "chongzhiBtn";

    public string prize_btn = "prize_btn";

    public string prize_bg = "prize_bg";

    public string bt_confirm = "bt_confirm";

    public string datingtishi_bg = "datingjinbibuzutishi_bg";

    public string datingtishi_btn = "datingjinbibuzutishi_btn";

    public string datingtishi_close = "datingtishi_close";

    public MessageDialog.QuestionMsgConfirmDelegate MsgOKCallback;

    public MessageDialog.QuestionMsgConfirmDelegate MsgOKCallback1;

    public MessageDialog.QuestionMsgConfirmDelegate MsgOKCallback2;

    public MessageDialog.QuestionMsgConfirmDelegate MsgOKCallback3;

    public MessageDialog.QuestionMsgCancelDelegate MsgEscCallBack;
    #region Euqals/GetHashCode/ToString
    public override bool Equals(object obj)
    {
        if (!(obj is MessageBufferStruct))
        {
            return false;
        }

        MessageBufferStruct newMsg = (MessageBufferStruct)obj;

        // Relies on the other message's Msg being non-null, since Equals is called on it.
        return newMsg.Msg.Equals(this.Msg) && newMsg.MsgType == this.MsgType;
    }

    public override int GetHashCode()
    {
        // Combines the same two fields that Equals compares, so equal messages always get equal
        // hashes.
        return Msg.GetHashCode() ^ MsgType.GetHashCode();
    }

    public override string ToString()
    {
        return InputDate.ToString("yyyy-MM-dd HH:mm:ss") + " > " + Msg;
    }
    #endregion

    public int CompareTo(MessageBufferStruct other)
    {
        // An earlier InputDate sorts first; other must not be null.
        return this.InputDate.CompareTo(other.InputDate);
    }
}
