/// <summary>
/// 场景中一个方位上的角色数据
/// </summary>
public class TelnenexRoleModelInScenes
{
	//0-4，-1为没有角色
	public int RoleId = -1;
	/// <summary>
	/// A new seat starts at level 1 with no seat; its direction comes from the constructor.
	/// </summary>
	public int Level = 1;
	public int CurrectExp;
	public TelnenexRoleSeatIDEnum Seat = TelnenexRoleSeatIDEnum.NoSeat;
	public DeskDircetion SeatDirection;
	public TelnenexRoleStateEnum CurrectStatus;
	public bool CanDingPai;
	public bool HasDingPai;
	public bool CanSurrender;
	public bool HasSurrender;
	public bool IsTuoGuan;
	public int CountOverTime;

	private int totalExp;

	public TelnenexRoleModelInScenes(DeskDircetion seatDirection)
	{
		SeatDirection = seatDirection;
	}

	public int TotalExp
	{
		get { return totalExp; }
	}

	/// <summary>
	/// Copies user.Experience into TotalExp; CurrectExp and Level are left as they are.
	/// </summary>
	public void Update(UserInfo user)
	{
		totalExp = user.Experience;
	}
}
