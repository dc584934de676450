/// <summary>
/// 选择角色框中的一个角色
/// </summary>
public class TelnenexRoleModelInRoleVO
{
	public int RoleId;
	/// <summary>
	/// IsSelected starts false; the constructor sets only RoleId.
	/// </summary>
	public bool IsSelected;

	public TelnenexRoleModelInRoleVO(int roleId)
	{
		RoleId = roleId;
	}
}
