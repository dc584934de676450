/*
 * Holds role data for the four scene seats, keyed 0-3 by desk direction, and for the five
 * selectable roles, ids 0-4; before Init the dictionary is empty and the array holds nulls.
 */
using System.Collections.Generic;

/// <summary>
/// 角色数据：场景中四个方位的角色和选择框中的五个角色
/// </summary>
public class TelnenexRoleModelList
{
	public Dictionary<int, TelnenexRoleModelInScenes> RolesDataInScenes = new Dictionary<int, TelnenexRoleModelInScenes>();
	public TelnenexRoleModelInRoleVO[] RolesDataInRoleSelectFrame = new TelnenexRoleModelInRoleVO[5];

	public void Init()
	{
		for (int i = 0; i < 4; i++)
		{
			RolesDataInScenes[i] = new TelnenexRoleModelInScenes((DeskDircetion)i);
		}
		for (int i = 0; i < 5; i++)
		{
			RolesDataInRoleSelectFrame[i] = new TelnenexRoleModelInRoleVO(i);
		}
	}

	public void Dispose()
	{
		RolesDataInScenes.Clear();
	}
}
