/*
 * Explicitly numbered game enumerations for items, storage and pickups, mail, tasks,
 * first-purchase state and match modes; because each value is written out, reordering members
 * leaves their numbers unchanged.
 */
using UnityEngine;

public enum ObjectType
{
	Object_Type_Null = 0,
	Object_Type_Normal = 1,
	Object_Type_Pack = 2,
}

public enum ObjectsID
{
	/// <summary>
	/// Currency and other special item IDs sit at 10000 and up, with a gap before Objects_CSFD_ID
	/// at 10024.
	/// </summary>
	Objects_Gem_ID = 10000,
	Objects_Gold_ID = 10001,
	Objects_Badge_ID = 10002,
	Objects_Exp_ID = 10003,
	Objects_DayAct_ID = 10004,
	Objects_AchExp_ID = 10005,
	Objects_ScoreLuck_ID = 10006,
	Objects_GemsLuck_ID = 10007,
	Objects_CSFD_ID = 10024,
}

public enum ObjectSaveType
{
	SaveType_SpecialProp = 0,
	SaveType_PackProp = 1,
	SaveType_Plane = 2,
}

/// <summary>
/// The first four are pickups; the rest share names with BulletType members whose values are three
/// lower.
/// </summary>
public enum PropType
{
	PropType_Blood = 0,
	PropType_Energy = 1,
	PropType_Shield = 2,
	PropType_Magnet = 3,
	PropType_Missile = 4,
	PropType_ThreeMissile = 5,
	PropType_LineGun = 6,
	PropType_FiveGun = 7,
	PropType_ElectricBall = 8,
}

public enum EmailType
{
	Email_Type_Sys = 0,			//系统邮件
	Email_Type_Msg = 1,			//消息类型
}

public enum EmailStutas
{
	Email_Stutas_Normal = 0,	//正常未读
	Email_Stutas_Looked = 1,	//已读
	Email_Stutas_Reward = 2,	//已领
	Email_Stutas_Del = 3,		//已删除
}

/// <summary>
/// Ranges group the tasks: 10000s hold the daily ones plus TaskID_Week_WeekAct at 10001, 13000s the
/// all-time counts and 14000s total wins and losses; declaration order does not follow numeric
/// order.
/// </summary>
internal enum TaskID{
	TaskID_Week_WeekAct = 10001,
	TaskID_Day_DayLand = 10000,
	TaskID_Day_One_Kill10Count = 10021,
	TaskID_Day_One_HightKill5Count = 10020,
	TaskID_Day_DLDHight5Count = 10030,
	TaskID_Day_5V5WinCount = 10041,
	TaskID_Day_3V3WinCount = 10051,
	TaskID_Day_TeamCount = 10052,
	TaskID_Day_PVECount = 10053,
	TaskID_Day_One_GameGetProp10Count = 10061,
	TaskID_Day_RankTotalCount = 10071,
	TaskID_Day_RankWinTotalCount = 10072,
	TaskID_Day_ContinuityWin3Count = 10082,
	TaskID_Day_ContinuityWin5Count = 10083,
	TaskID_Day_ContinuityWinCount = 10081,
	TaskID_Day_ContinuityHightWinCount = 10080,
	TaskID_Day_UseGolds = 10090,
	TaskID_Day_UseXunzs = 10091,
	TaskID_Day_UseGems = 10092,	
	TaskID_Day_XunzReward = 10100,
	TaskID_Day_GemsReward = 10101,
	TaskID_Day_BuyFuDang = 10102,
	TaskID_Day_OpenSupply = 10103,
	TaskID_Day_OpenSupplySpeed = 10104,
	TaskID_Day_UpPlaneCount = 10110,
	TaskID_Day_GameUpLevel3 = 10120,
	TaskID_Day_GameUpLevel5 = 10121,
	TaskID_Day_MonthCard = 10130,
	TaskID_Day_WeekCard = 10131,

	TaskID_All_GamePropCount = 13000,
	TaskID_All_GameKillCount = 13001,
	TaskID_All_UpPlaneCount = 13002,
	TaskID_All_RankGameWinCount = 13003,
	TaskID_All_TeamGameWinCount = 13004,
	TaskID_All_DayTaskCount = 13005,
	TaskID_All_GameGodCount = 13006,
	TaskID_All_DLDFristCount = 13007,
	TaskID_All_PlaneCount = 13008,
	TaskID_All_UseGoldCount = 13009,
	TaskID_All_UseGemsCount = 13010,
	TaskID_All_PlayerLevel = 13011,
	TaskID_All_OpenBadgeCount = 13012,


	Task_All_GameWinCount = 14000,
	Task_All_GameFailCount = 14001,

}

/// <summary>
/// UIQuitGame shows ads on quit only while the stored first-pay value equals FristPay_Null.
/// </summary>
public enum FristPayStutas
{
	FristPay_Null = 0,
	FristPay_Payed = 1,
	FristPay_Geted = 2,
}

/// <summary>
/// Values 0 to 2 are the PVE difficulties and 3 to 6 the versus modes.
/// </summary>
internal enum GameModel{
	GameModel_PVE_Simple = 0,		//简单模式
	GameModel_PVE_Normal = 1,		//普通模式
	GameModel_PVE_Hard = 2,			//困难模式
	GameMode_Dld = 3,				//单挑赛
	GameMode_5Vs5 = 4,				//5v5
	GameMode_3Vs3 = 5,				//3v3
	GameMode_RankMatch = 6,			//排位
}
