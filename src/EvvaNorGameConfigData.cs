/*
 * Loads a level and experience table from GlobalClass.GameLevelConfig at construction and exposes
 * fixed timer constants through getters. GetLevelAndExp and GetNextExpNeed both index into that
 * table.
 */
using System.Collections.Generic;

using UnityEngine;

public class EvvaNorGameConfigData
{
	private List<ExperienceLevel>		updateLevelExpNeed;
	private const int					selectedRoleTime				=				20;
	private const int					readyTime						=				20;
	private const int					firstBidCardTime				=				10;
	private const int					secondBidCardTime				=				5;
	private const int					dingCardOrSurrenderTime			=				5;
	private const int					outCardsTime					=				10;
	private const int					chaCardTime						=				3;
	private const int					gouCardTime						=				3;
	
	
	#region init
	
	public EvvaNorGameConfigData()
	{
		Init ();
	}
	
	public void Init()
	{
		updateLevelExpNeed							=				GlobalClass.GameLevelConfig["30000003"];
	}
	
	/// <summary>
	/// Finds the first threshold above exp and uses the entry before it. For example, with
	/// thresholds 0, 100 and 250 and exp 150, i=2 gives index 1, so level is entry 1's Level and
	/// currectExp is 150-100=50. Exp below the first threshold makes index -1 and throws, and exp
	/// at or above every threshold leaves both refs unchanged.
	/// </summary>
	public void GetLevelAndExp(int exp, ref int level, ref int currectExp)
	{
		int index				=	0;
		for(int i=0;i<updateLevelExpNeed.Count;i++)
		{
			if(exp<updateLevelExpNeed[i].Experience)
			{
				index			=	i-1;
				level			=	updateLevelExpNeed[index >= 9 ? index - 1 : index].Level;
				currectExp		=	exp-updateLevelExpNeed[index].Experience;
				break;
			}
		}
	}
	
	/// <summary>
	/// Accepts levels 1 to 9 and returns -1 otherwise; the level is used directly as the list
	/// index.
	/// </summary>
	public int GetNextExpNeed(int currectLevel)
	{
		if(currectLevel >9 || currectLevel < 1)
		{
			return -1;
		}
		return updateLevelExpNeed[currectLevel].Experience;
	}
	
	#endregion
	#region getMethod
	
	public List<ExperienceLevel> UpdateLevelExpNeed
	{
		get
		{
			return updateLevelExpNeed;
		}
	}
	
	public int SelectedRoleTime
	{
		get
		{
			return selectedRoleTime;
		}
	}
	
	public int ReadyTime
	{
		get
		{
			return readyTime;
		}
	}
	
	public int FirstBidCardTime
	{
		get
		{
			return firstBidCardTime;
		}
	}
	
	public int SecondBidCardTime
	{
		get
		{
			return secondBidCardTime;
		}
	}
	
	public int OutCardsTime
	{
		get
		{
			return outCardsTime;
		}
	}
	
	public int ChaCardTime
	{
		get
		{
			return chaCardTime;
		}
	}
	
	public int GouCardTime
	{
		get
		{
			return gouCardTime;
		}
	}
	
	public int DingCardOrSurrenderTime
	{
		get
		{
			return dingCardOrSurrenderTime;
		}
	}
	
	#endregion
}
