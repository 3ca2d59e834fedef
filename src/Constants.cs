/*
 * Game-wide constants: side IDs, score, timing and level limits, names of scene objects looked up
 * by name, and ratios for showing plane stats; since they are const, each use is compiled in as
 * its value.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The last five names match PropType_Missile through PropType_ElectricBall, whose values are each
/// three higher.
/// </summary>
public enum BulletType
{
	Bullet_Type_Normal = 0,
	Bullet_Type_Missile = 1,
	Bullet_Type_ThreeMissile = 2,
	Bullet_Type_LineGun = 3,
	Bullet_Type_FiveGun = 4,
	Bullet_Type_ElectricBall = 5,
}

/*
 * 游戏中的常量
 */
internal static class Constants
{

	public const int Player_Self_ID = 100;
	public const int Player_Friend_ID = 101;
	public const int Player_Enemy_ID = 200;

	public const int BaseOne_Score = 100;	//基础的积分数

	public const int Game_Play_Time = 300;	//游戏中5分钟的时间

	public const int Game_Max_Bullet = 10;	//最大子弹数量

	public const int Max_Missile_Count = 5; //最多5颗导弹

	public const int Game_Base_Max_Exp = 100;		//升级需要的基础经验值

	public const int Game_Max_Level = 15; //等级上限

	//飞机对象名称
	public const string Plane_Object_Name = "Plane";

	//磁铁区域名
	public const string Magnet_Area_Name = "MagnetArea";

	//地图边界
	public const string Map_Wall_Name = "Wall";

	//子弹名称
	public const string Bullet_Object_Name = "Bullet";

	//属性最大值
	public const float Plane_Attr_Value_Max = 1000f;

	//显示飞机速度比例
	public const float PlaneMoveSpeedRatio = 0.005f;
	//显示飞机攻击速度最大值与攻击力的比例
	public const float PlaneAttackValueRatio = 0.5f;
	public const float PlaneAttackSpeedRatio = 0.001f;
	//飞机能量回复率比例
	public const float PlaneEnergySpeedRatio = 1;

}
