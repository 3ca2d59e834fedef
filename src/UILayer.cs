/*
 * Static helpers that open each popup the same way: find the scene object named DialogCanvas, load
 * a prefab from Resources under UILayerPrefab, instantiate it as a child of that canvas,
 * optionally hand one value to its script, and register it with the canvas through AddDialog. No
 * state is kept, so each call makes a new instance. The isesc flag is true for countdowns, match
 * results and rankings, naming, the guide and the pay result, and false otherwise. GotoDialog
 * turns a numeric target into one of these calls.
 */
using System.Collections.Generic;
using UnityEngine;

public class UILayer
{
    /// <summary>
    /// Delegates to the UIDialogCanvas on the given canvas, which must carry that component or
    /// GetComponent yields null and the call throws; isesc is passed through unchanged.
    /// </summary>
    public static void AddDialog(GameObject canvas, GameObject dialog, bool isesc = false)
    {
        canvas.GetComponent<UIDialogCanvas>().AddDialog(dialog, isesc);
    }

    
    /// <summary>
    ///  显示奖励弹窗
    /// </summary>
    public static void ShowRewardDialog(List<ObjectData> list)
    {
        // GameObject.Find matches only active objects, so with no active DialogCanvas this is null
        // and canvas.transform below throws.
        var canvas = GameObject.Find("DialogCanvas");
        // The path is relative to a Resources folder, without extension; a wrong name gives null
        // and Instantiate then throws.
        var prefab = (GameObject)Resources.Load("UILayerPrefab/RewardDialog");
        // Awake on the clone's scripts runs inside Instantiate, before any value is assigned
        // below, while Start runs later, after the assignment; so passed values are visible in
        // Start, as UIPrompt relies on, but not in Awake.
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        // A prefab without UIRewardDialog makes GetComponent return null and this line throw.
        clone.GetComponent<UIRewardDialog>().SetRewardData(list);
        UILayer.AddDialog(canvas, clone);
    }
    /// <summary>
    /// 显示成就领取弹窗
    /// </summary>
    public static void ShowAchRewardDialog()
    {
        // Opens the achievement claim popup with nothing passed in; the other openers without a
        // parameter follow this same four-step pattern.
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/AchReward");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        UILayer.AddDialog(canvas, clone);
    }
    /// <summary>
    /// 显示成就详情
    /// </summary>
    /// <param name="id"></param>
    public static void ShowAchXQDialog(int id)
    {
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/AchXQDialog");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        // The id is stored on the clone unchecked; whether it exists is left to UIAchXQDialog.
        clone.GetComponent<UIAchXQDialog>().AchTaskID = id;
        UILayer.AddDialog(canvas, clone);
    }
    /// <summary>
    /// 商店弹窗
    /// </summary>
	public static void ShowShopDialog(int index)
    {
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/Shop");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        // index picks the starting shop page; GotoDialog uses 0, 2 and 3.
        clone.GetComponent<UIShop>().SetPageIndex(index);
        UILayer.AddDialog(canvas, clone);
    }

    /// <summary>
    /// PVP 倒计时弹窗
    /// </summary>
    public static void ShowTeamReadyDialog(int value)
    {
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/PVPReady");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        clone.GetComponent<UIPvpReady>().HCount = value;
        // value goes to HCount, and this countdown registers with isesc true.
        UILayer.AddDialog(canvas, clone, true);
    }   

    /// <summary>
    /// 设置弹窗
    /// </summary>
	public static void ShowSetingDialog()
    {
        // The settings, supply, mode, event, career, mail, pack, task, achievement, rank, hangar
        // and first-pay openers pass no data and use isesc false.
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/Setting");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        UILayer.AddDialog(canvas, clone);
    }

    /// <summary>
    /// 补给弹窗
    /// </summary>
    public static void ShowSupplyDialog()
    {
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/Supply");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        UILayer.AddDialog(canvas, clone);
    }



    /// <summary>
    /// PVE 模式
    /// </summary>
    public static void ShowPVEDialog()
    {
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/PVE");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        UILayer.AddDialog(canvas, clone);
    }

    /// <summary>
    /// pvp 模式
    /// </summary>
    public static void ShowPVPDialog()
    {
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/PVP");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        UILayer.AddDialog(canvas, clone);
    }
    /// <summary>
    /// pvr 模式
    /// </summary>
    public static void ShowPVRDialog()
    {
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/PVR");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        UILayer.AddDialog(canvas, clone);
    }
    /// <summary>
    /// 七日狂欢
    /// </summary>
    public static void ShowLand7DayDiaog()
    {
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/Land7Day");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        UILayer.AddDialog(canvas, clone);
    }
    /// <summary>
    /// 生涯
    /// </summary>
    public static void ShowCareerDialog()
    {
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/Career");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        UILayer.AddDialog(canvas, clone);
    }
    /// <summary>
    /// 显示邮箱
    /// </summary>
    public static void ShowEmailDialog()
    {
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/Email");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        UILayer.AddDialog(canvas, clone);
    }

    /// <summary>
    /// Opens one mail's body by handing data to UIEmailContent.ItemData before registration.
    /// </summary>
    public static void ShowEmailContent(EmailItemCD data)
    {
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/EmailContent");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        clone.GetComponent<UIEmailContent>().ItemData = data;
        UILayer.AddDialog(canvas, clone);
    }

    /// <summary>
    /// 显示背包弹窗
    /// </summary>
    public static void ShowPackDialog()
    {
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/Pack");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        UILayer.AddDialog(canvas, clone);
    }

    /// <summary>
    /// 显示每日任务弹窗
    /// </summary>
    public static void ShowDaliyTaskDialog()
    {
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/DailyTasks");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        UILayer.AddDialog(canvas, clone);
    }

    /// <summary>
    /// 显示成就系统
    /// </summary>
    public static void ShowAchsDialog()
    {
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/Ach");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        UILayer.AddDialog(canvas, clone);
    }

    /// <summary>
    /// 打开排行榜
    /// </summary>
    public static void ShowRankDialog()
    {
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/Rank");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        UILayer.AddDialog(canvas, clone);
    }

    /// <summary>
    /// 显示机库弹窗
    /// </summary>
    public static void ShowHangarDialog()
    {
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/Hangar");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        UILayer.AddDialog(canvas, clone);
    }

    /// <summary>
    /// 显示飞机升级弹窗
    /// </summary>
    public static void ShowPlaneUpDialog(int id)
    {
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/PlaneUp");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        // GotoDialog case 3 calls this with the current plane read from SaveData.
        clone.GetComponent<UIPlaneUp>().PlaneID = id;
        UILayer.AddDialog(canvas, clone);
    }

    /// <summary>
    /// 显示首充大礼包
    /// </summary>
    public static void ShowFristPayDialog()
    {
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/FristPay");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        UILayer.AddDialog(canvas, clone);
    }


    /// <summary>
    /// 显示单机结算弹窗
    /// </summary>
    public static void ShowSingleResult(){
        // The three result openers differ only in prefab name, each registering with isesc true.
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/SingleModeResult");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        UILayer.AddDialog(canvas, clone,true);
    }

    /// <summary>
    /// 显示组队结算弹窗
    /// </summary>
    public static void ShowTeamResult(){
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/TeamModeResult");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        UILayer.AddDialog(canvas, clone,true);
    }

    /// <summary>
    /// 显示排位结算弹窗
    /// </summary>
    public static void ShowRankResult(){
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/RankModeResult");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        UILayer.AddDialog(canvas, clone,true);
    }


    /// <summary>
    /// 显示单机排行弹窗
    /// </summary>
    public static void ShowResultSingleRank(){
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/ResultSingleRank");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        UILayer.AddDialog(canvas, clone,true);
    }

	/// <summary>
    /// 显示组队排行弹窗
    /// </summary>
    public static void ShowResultTeamRank(){
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/ResultTeamRank");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        UILayer.AddDialog(canvas, clone,true);
	}

	/// <summary>
    /// 显示设置昵称弹窗
    /// </summary>
	public static void ShowSetNameDialog(){
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/SetNameDilalog");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        UILayer.AddDialog(canvas, clone,true);
	}

    /// <summary>
    /// 显示补给结果
    /// </summary>
    public static void ShowSupplyRewardDialog(int grade)
    {
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/SupplyReward");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        // grade is stored on UISupplyReward; its meaning is defined there.
        clone.GetComponent<UISupplyReward>().Grade = grade;
        UILayer.AddDialog(canvas, clone);
    }

	/// <summary>
    /// 显示出售提示弹窗
    /// </summary>
	public static void ShowSoldDialog(int id){
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/SoldDialog");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        // The item id is set on UISoldDialog without checking it against config.
        clone.GetComponent<UISoldDialog>().ObjectID = id;
        UILayer.AddDialog(canvas, clone);
	}

	/// <summary>
	/// 显示飞机详情弹窗
	/// </summary>
	public static void ShowPlaneDialog(int id){
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/ShowPlane");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        // This and ShowBuyPlaneDialog both set PlaneID, on UIShowPlane and UIBuyPlaneDailog
        // respectively; the id is not validated here.
        clone.GetComponent<UIShowPlane>().PlaneID = id;
        UILayer.AddDialog(canvas, clone);
	}

	/// <summary>
	/// 显示购买飞机弹窗
	/// </summary>
	public static void ShowBuyPlaneDialog(int id){
        var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/BuyPlaneDailog");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        clone.GetComponent<UIBuyPlaneDailog>().PlaneID = id;
        UILayer.AddDialog(canvas, clone);
	}
		
	/// <summary>
	/// 显示添加其他货币界面
	/// </summary>
	public static void ShowPromptDialog(int id){
		var canvas = GameObject.Find("DialogCanvas");
        var prefab = (GameObject)Resources.Load("UILayerPrefab/PromptDialog");
        var clone = GameObject.Instantiate(prefab, canvas.transform);
        // UIPrompt reads ObjectID in its Start, which runs after this assignment; an id with no
        // config entry leaves its label as in the prefab.
        clone.GetComponent<UIPrompt>().ObjectID = id;
        UILayer.AddDialog(canvas, clone);
	}

	/// <summary>
	/// 显示新手引导界面
	/// </summary>
	public static void ShowGuideDialog(){
		var canvas = GameObject.Find("DialogCanvas");
		var prefab = (GameObject)Resources.Load("UILayerPrefab/GuideDialog");
		var clone = GameObject.Instantiate(prefab, canvas.transform);
		// The guide and the game countdown both register with isesc true, like the result screens.
		UILayer.AddDialog(canvas, clone,true);
	}

	/// <summary>
	/// 显示游戏倒数界面
	/// </summary>
	public static void ShowGameReadyDialog(){
        var canvas = GameObject.Find("DialogCanvas");
		var prefab = (GameObject)Resources.Load("UILayerPrefab/GameReady");
		var clone = GameObject.Instantiate(prefab, canvas.transform);
        UILayer.AddDialog(canvas, clone,true);
	}

	/// <summary>
	/// 显示网络错误界面
	/// </summary>
	public static void ShowNetTipsDialog(){
        var canvas = GameObject.Find("DialogCanvas");
		var prefab = (GameObject)Resources.Load("UILayerPrefab/NetTips");
		var clone = GameObject.Instantiate(prefab, canvas.transform);
        // NetTips registers with isesc false; its OK button closes it in LandScene or reloads
        // LandScene from HomeScene and GameScene.
        UILayer.AddDialog(canvas, clone);
	}

	/// <summary>
	/// 显示支付金额界面
	/// </summary>
	public static void ShowPayResultDialog(int count){
        var canvas = GameObject.Find("DialogCanvas");
		var prefab = (GameObject)Resources.Load("UILayerPrefab/PayResult");
		var clone = GameObject.Instantiate(prefab, canvas.transform);
        // Count is write-only on UIPayResult and is not displayed until its ShowCount is called.
        clone.GetComponent<UIPayResult>().Count = count;
        UILayer.AddDialog(canvas, clone,true);
	}

	/// <summary>
	/// 显示游戏内退出界面
	/// </summary>
	public static void ShowQuitGameDialog(){
        var canvas = GameObject.Find("DialogCanvas");
		var prefab = (GameObject)Resources.Load("UILayerPrefab/UIQuitGame");
		var clone = GameObject.Instantiate(prefab, canvas.transform);
        UILayer.AddDialog(canvas, clone);
	}

	/// <summary>
	/// 跳转对应界面
	/// </summary>
	public static void GotoDialog(int index){
		// Mapping: 1 PVP, 2 PVR, 3 plane upgrade for the current plane, 4 and 6 shop page 3, 5
		// hangar, 7 shop page 2, 8 supply, 9 shop page 0, 10 PVE; any other value, including 0,
		// opens nothing.
		switch (index){
		case 1:
			ShowPVPDialog();
			break;
		case 2:
            ShowPVRDialog();
			break;
		case 3:
            // NowPlaneID is read at call time, so the upgrade dialog opens for whichever plane is
            // current then.
            ShowPlaneUpDialog(SaveData.GetInstance().GetGameOtherData().NowPlaneID);
			break;
		case 4:
            ShowShopDialog(3);
			break;
		case 5:
            ShowHangarDialog();
			break;
		case 6:
            // Same target as case 4.
            ShowShopDialog(3);
			break;
		case 7:
            ShowShopDialog(2);
			break;
		case 8:
            ShowSupplyDialog();
			break;
		case 9:
            ShowShopDialog(0);
			break;
		case 10:
            ShowPVEDialog();
			break;
		}
	}

}
