/// <summary>
/// A robot player of the EvvaNor game, filled from the server's comma-separated bot line.
/// </summary>
public class BotInfoClass
{
	public int gameUserId;
	public int dbUserId;
	public string name;
	public string nickName;
	public bool sex;
	public int money;
	public int vip;
	public int exp;
	public int winCount;
	public int lostCount;
	public int midCount;
	public int cutCount;
	public int roomId;
	public int siteNum;
	public bool isPlaying;
}
