/*
 * Base for components that can claim a network message before the room's own dispatch.
 */
using UnityEngine;

public class HSMsgHandleExtension : MonoBehaviour {

    public virtual bool Check_MsgHandle(MessageStruct.NetMessageHead head, byte[] body)
    {
        return false;
    }

}
