//   通知中心事件/消息分发管理类。

public delegate void NotificationDelegate(Notification notific);

/// <summary>
/// Values are implicit from 0, so inserting a member renumbers every later one; listeners cast them
/// to uint, as UIMachine does for NMT_Update_Battle.
/// </summary>
public enum NotificationMsgType
{
	//货币更新
	NMT_Update_Currency = 0,

	//飞机属性更新
	NMT_Update_Exp,

	//商城更新
	NMT_Update_ShopPlane,

	//背包更新
	NMT_Update_PackAttr,
	NMT_Update_PackItem,

	//出战更新
	NMT_Update_Battle,

	//玩家昵称改变
	NMT_Update_PlayerName,

	//更新气泡
	NMT_Update_EmailSuperscript,
	NMT_Update_LandDaySuperscript,
	NMT_Update_ShopSuperscript,
	NMT_Update_SupplySuperscript,
	NMT_Update_CareerSuperscript,
	NMT_Update_HangerSuperscript,
	NMT_Update_AchSuperscript,
	NMT_Update_TaskSuperscript,
}
