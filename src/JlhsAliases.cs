// The Jlhs names for types that are the red-ten game's under another name: the same members, the same rules.
global using JlhsCardConstant = TelnenexCardConstant;
global using JlhsRoleModelInScenes = TelnenexRoleModelInScenes;
global using JlhsRoleModelList = TelnenexRoleModelList;
global using EnumJlhsBidCardType = EnumTelnenexBidCardType;
global using EnumJlhsCardPoint = EnumTelnenexCardPoint;
global using JlhsRoleStateEnum = TelnenexRoleStateEnum;
global using JlhsRoleSeatIDEnum = TelnenexRoleSeatIDEnum;
global using JlhsRoleBubbleRectEnum = TelnenexRoleBubbleRectEnum;

/// <summary>
/// 揪亮红十的资源与红十相同
/// </summary>
public class JlhsResource : TelnenexResource
{
}

/// <summary>
/// 一张牌：id = 花色 * 100 + 点数
/// </summary>
public class JlhsCardData : TelnenexCardData
{
	public JlhsCardData(int id) : base(id)
	{
	}
}

/// <summary>
/// 结算数据，格式与红十相同
/// </summary>
public class JlhsCheckOutData : TelnenexCheckOutData
{
	public JlhsCheckOutData(string checkOurData, TelnenexGameConfigData GameConfigData) : base(checkOurData, GameConfigData)
	{
	}
}

/// <summary>
/// 揪亮红十的数据模型。Its config is the Jlhs one, under both names.
/// </summary>
public class JlhsGameModel : TelnenexGameModel
{
	public new JlhsGameConfigData GaneCinfigData;

	public JlhsGameModel()
	{
		base.GaneCinfigData = GaneCinfigData = new JlhsGameConfigData();
	}
}

/// <summary>
/// 牌型。The values equal EnumTelnenexCardCategory's where the type is the red-ten game's, since the
/// shared card-type checks compare them; SingleRenTen (a single red ten) has none and is compared as a single.
/// </summary>
public enum EnumJlhsCardType
{
	NoCardType = 0,
	SingleCard = 1,
	Pair = 2,
	Dragon = 3,
	DoubleDragon = 4,
	Cannon = 5,
	Boom = 7,
	DoubleRedTen = 8,
	SingleRenTen = 12
}
