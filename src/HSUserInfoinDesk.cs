/*
 * Holds a desk's info, its number and four user slots.
 */
using UnityEngine;


public class HSUserInfoinDesk : MonoBehaviour
{
    public ClientDeskInfo deskinfo;

    public int deskNum = 0;
    public UserInfo[] userInfo = new UserInfo[4];
}
