/// <summary>
/// A desk of the room as the client shows it; UserList holds one entry per seat, null when empty.
/// </summary>
public class ClientDeskInfo
{
	public int DeskID;
	public UserInfo[] UserList;
	public int deskStatus;
	public int deskPwd;
	public bool guiBin;
	public bool bJiabei;
	public int moneylimi;
	public int userCount;

	public ClientDeskInfo(int userCount)
	{
		UserList = new UserInfo[userCount];
	}
}
