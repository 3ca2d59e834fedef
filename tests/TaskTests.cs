/*
 * Checks the daily tasks, chests, achievements, career, mail, supply boxes and leaderboard. The
 * tests tap pointer-click handlers, then read saved counters and shown text. Each boots a fresh
 * game and seeds the save where needed, and all but the leaderboard test end by asserting that the
 * host recorded no exceptions.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 18-21, 23, 24: daily tasks, achievements, career, mail, supply boxes, leaderboard.</summary>
public class TaskTests : GameTest
{
	const string Bar = "Canvas/GameObject (3)/DownToolsBar/", DT = "DialogCanvas/DailyTasks(Clone)/", Rows = DT + "Image/Scroll View/Viewport/Content", Row = Rows + "/DailyTaskItem(Clone)/";

	static void Tap(string path)
	{
		Call(path, "OnPointerClick");
	}

	static bool On(string path)
	{
		return GameObject.Find(path) != null;
	}

	static string Txt(string path)
	{
		return C<Text>(path).text;
	}

	static int Prop(int id)
	{
		return Save.GetSpecialPropDataWithID(id).Count;
	}

	static ConfigData Cfg
	{
		get { return ConfigData.GetInstance(); }
	}

	[Fact]
	public void DailyTasksSortClaimOnceAndGoTo()
	{
		Boot();
		// The list has one row per config task, led by Daily Check-in and PVE Practice, and the
		// third row reads 0/2.
		Save.AddTaskValueAndSave(10053, 3);
		Tap(Bar + "DailyTasksBtn");
		Transform rows = Go(Rows).transform;
		System.Func<int, string> title = i => rows.GetChild(i).Find("Title").GetComponent<Text>().text;
		int n = Cfg.GetDailyTaskList().Count;
		Assert.Equal(n, rows.childCount);
		Assert.Equal("Daily Check-in", title(0));
		Assert.Equal("PVE Practice", title(1));
		Assert.Equal("0/2", rows.GetChild(2).Find("Value").GetComponent<Text>().text);
		int gold = Prop(10001);
		// Claiming the top row pays 200 gold and marks task 10000. It also moves that row to the
		// bottom with its done tips, bringing PVE Practice up.
		Tap(Row + "GotoBtn/GetBtn");
		Assert.Equal(gold + 200, Prop(10001));
		Assert.True(Save.GetDailyTaskItemWithID(10000).IsRward);
		Assert.Equal("PVE Practice", title(0));
		Assert.Equal("Daily Check-in", title(n - 1));
		Assert.True(rows.GetChild(n - 1).Find("OverTips").gameObject.activeSelf);
		// The second claim pays 300 more gold and 40 of item 10004; task 10001 and the Today text
		// also show 40.
		Tap(Row + "GotoBtn/GetBtn");
		Assert.Equal(gold + 500, Prop(10001));
		Assert.Equal(40, Prop(10004));
		Assert.Equal(40, Save.GetTaskValueWithID(10001).Times);
		Assert.Equal("40", Txt(DT + "Today"));
		// With nothing left to claim the top row has no get button, and the bar flag follows the
		// superscript check. The go-to on Team Up, now on top, opens the PVP dialog.
		Assert.False(On(Row + "GotoBtn/GetBtn"));
		Assert.Equal(Superscript.GetTaskSuperscript(), On(Bar + "DailyTasksBtn/Flag"));
		Assert.Equal("Team Up", title(0));
		Tap(Row + "GotoBtn");
		Assert.True(On("DialogCanvas/PVP(Clone)"));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void ChestsOpenAtTheirThresholdsOnce()
	{
		Boot();
		// 65 of item 10004 and 500 on task 10001 ready Box0 and Box1 but not Box2. They also light
		// WeekBox0 but not WeekBox1.
		Save.AddSpecialPropAndSave(10004, 65);
		Save.GetTaskValueWithID(10001).Times = 500;
		Save.SaveTaskData();
		Tap(Bar + "DailyTasksBtn");
		Assert.True(On(DT + "Boxes/Box0/Image") && On(DT + "Boxes/Box1/Image"));
		Assert.False(On(DT + "Boxes/Box2/Image"));
		Assert.True(On(DT + "WeekBox0/Light"));
		Assert.False(On(DT + "WeekBox1/Light"));
		// Tapping the unready chests sets no reward on box indexes 3 or 7.
		Tap(DT + "Boxes/Box2/BoxBtn");
		Tap(DT + "WeekBox1");
		Assert.False(Save.GetDailyTaskBoxWithIndex(3).IsReward || Save.GetDailyTaskBoxWithIndex(7).IsReward);
		int gold = Prop(10001), gems = Prop(10000);
		// Two taps on Box0 pay 300 gold once and set box index 1; WeekBox0 pays 50 gems and goes
		// dark.
		Tap(DT + "Boxes/Box0/BoxBtn");
		Tap(DT + "Boxes/Box0/BoxBtn");
		Assert.Equal(gold + 300, Prop(10001));
		Assert.True(Save.GetDailyTaskBoxWithIndex(1).IsReward);
		Assert.False(On(DT + "Boxes/Box0/Image"));
		Tap(DT + "WeekBox0");
		Assert.Equal(gems + 50, Prop(10000));
		Assert.False(On(DT + "WeekBox0/Light"));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void AchievementGradeFromExpClaimOnceFiltersAndDetails()
	{
		Boot();
		// Exp 0 and 29 give grade 1, 30 gives 2 and 100 gives 4, the grade shown after adding 100
		// exp.
		Assert.Equal(new[] { 1, 1, 2, 4 }, new[] { Cfg.GetAchLevel(0), Cfg.GetAchLevel(29), Cfg.GetAchLevel(30), Cfg.GetAchLevel(100) });
		Save.AddSpecialPropAndSave(10005, 100);
		// Achievement 107 gets three completion times and 108 only its first, which the list and
		// detail rows read back.
		Save.GetAchDataWithID(107).StrTime = new[] { "2026-12-01", "2026-12-02", "2026-12-03" };
		Save.GetAchDataWithID(108).StrTime = new[] { "2026-12-05", null, null };
		Tap(Bar + "AchsBtn");
		const string A = "DialogCanvas/Ach(Clone)/";
		Assert.Equal("4", Txt(A + "Grade"));
		Assert.Equal("5/36", Txt(A + "ExpText"));
		Assert.Equal("2", Txt(A + "RewardLevel"));
		Transform list = Go(A + "List").transform;
		int n = Cfg.GetAchData().Count, gold = Prop(10001);
		// The first claim pays 300 gold at reward level 2. The three taps together pay 650,
		// leaving level 4 shown, the button greyed and the bar flag off.
		Tap(A + "RewardBtn");
		Assert.Equal(gold + 300, Prop(10001));
		Assert.True(Save.GetAchRewardDataWithLevel(2).IsReward);
		Tap(A + "RewardBtn");
		Assert.Equal("4", Txt(A + "RewardLevel"));
		Assert.False(C<Button>(A + "RewardBtn").interactable);
		Tap(A + "RewardBtn");
		Assert.Equal(gold + 650, Prop(10001));
		Assert.False(On(Bar + "AchsBtn/Flag"));
		Assert.Equal(n, list.childCount);
		Assert.Equal("2026-12-03", list.GetChild(6).Find("Time").GetComponent<Text>().text);
		// Choosing NoGet turns All off, hides row 6 and keeps row 7; choosing All brings row 6
		// back.
		C<Toggle>(A + "Filter/NoGet").isOn = true;
		Assert.False(C<Toggle>(A + "Filter/All").isOn);
		Assert.False(list.GetChild(6).gameObject.activeSelf);
		Assert.True(list.GetChild(7).gameObject.activeSelf);
		C<Toggle>(A + "Filter/All").isOn = true;
		Assert.True(list.GetChild(6).gameObject.activeSelf);
		list.GetChild(7).GetComponent<UIAchItem>().ClickItemBtn();
		Run(0.1f);
		Assert.Equal("2026-12-05", Txt("DialogCanvas/AchXQDialog(Clone)/Rows/Row0/Time"));
		Assert.True(On("DialogCanvas/AchXQDialog(Clone)/Rows/Row1/NotDone"));
		Assert.Equal(string.Format(Cfg.GetAchDataWithID(108).Content, 3), Txt("DialogCanvas/AchXQDialog(Clone)/Rows/Row1/Content"));
		Tap(A + "LookRewardBtn");
		Assert.Equal(Cfg.GetAchGradeData().Count - 1, Go("DialogCanvas/AchReward(Clone)/List").transform.childCount);
		Assert.True(On("DialogCanvas/AchReward(Clone)/List/Row(Clone)/Claimed"));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void CareerMarksLevelClaimsMainAndDailyTasks()
	{
		Boot();
		// Of the 30 level marks L1 is flagged and L2 is not, and L2's level text is white.
		Save.AddTaskValueAndSave(10053, 2);
		Tap(Bar + "CareerBtn");
		const string K = "DialogCanvas/Career(Clone)/";
		Assert.Equal(30, Go(K + "Levels").transform.childCount);
		Assert.True(On(K + "Levels/L1/_Flag"));
		Assert.False(On(K + "Levels/L2/_Flag"));
		Assert.Equal(Color.white, C<Text>(K + "Levels/L2/T/Lv").color);
		Assert.Equal("Reach player level 1", Txt(K + "MainTask/Title"));
		int gold = Prop(10001), badge = Prop(10002);
		// Claiming the level 1 main task pays 300 gold and 12 medals, raises the level to 2 and
		// brings up the level 2 task.
		Tap(K + "MainTask/GetBtn");
		Assert.Equal(gold + 300, Prop(10001));
		Assert.Equal(badge + 12, Prop(10002));
		Assert.Equal(2, Save.GetCareerData().Level);
		Assert.Equal("Reach player level 2", Txt(K + "MainTask/Title"));
		CareerDataCD row = Cfg.GetCareerDataWithLevel(Save.GetCareerData().TaskID);
		Tap(K + "DayTask1/GetBtn");
		Assert.Equal(gold + 300 + row.Reward1[0].Count, Prop(10001));
		Assert.True(Save.GetCareerData().IsRewardSecond[0]);
		Assert.True(On(K + "DayTask1/Claimed"));
		Assert.False(On(K + "DayTask1/GetBtn"));
		Tap(K + "DayTask2/GotoBtn");
		Assert.True(On("DialogCanvas/PVP(Clone)"));
		// At level 4 with 300 of item 10003 the main task shows three rewards, and after a claim
		// the next task shows two.
		Save.GetCareerData().Level = 4;
		Save.AddSpecialPropAndSave(10003, 300);
		Tap(K + "MainTask/GetBtn");
		Assert.Equal(3, Go(K + "MainTask/Rewards").GetComponentsInChildren<UIRewardItem>().Length);
		Tap(K + "MainTask/GetBtn");
		Assert.Equal(2, Go(K + "MainTask/Rewards").GetComponentsInChildren<UIRewardItem>().Length);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void MailTabsListByFlagClaimOnceAndQuickDelete()
	{
		Boot();
		Tap(Bar + "EmailBtn");
		const string E = "DialogCanvas/Email(Clone)/";
		// The first page lists the config mails with flag 1.
		int flag1 = Cfg.GetEmailData().FindAll(m => m.flag == 1).Count;
		Transform list = Go(E + "Pages/Page1(Clone)/List").transform;
		Assert.Equal(flag1, list.childCount);
		Assert.True(On(E + "Tabs/Tab0/Flag"));
		// Opening the second row sets mail 2 to status 1. Its reward, tapped twice, pays 20 gems
		// once and clears the row flag.
		list.GetChild(1).GetComponent<UIEmailItem>().ClickEmailItem();
		Run(0.1f);
		Assert.Equal(1, Save.GetEmailItemData(2).Stutas);
		int gems = Prop(10000);
		Tap("DialogCanvas/EmailContent(Clone)/RewardBtn");
		Tap("DialogCanvas/EmailContent(Clone)/RewardBtn");
		Assert.Equal(gems + 20, Prop(10000));
		Assert.True(Save.GetEmailItemData(2).Reward);
		Assert.False(list.GetChild(1).Find("Flag").gameObject.activeSelf);
		Tap("DialogCanvas/EmailContent(Clone)/CloseBtn");
		C<Toggle>(E + "Tabs/Tab1").isOn = true;
		Run(0.1f);
		Assert.False(list.gameObject.activeInHierarchy);
		Assert.Equal(Cfg.GetEmailData().Count - flag1, Go(E + "Pages/Page2(Clone)/List").transform.childCount);
		// Quick delete sets mails 2 and 3 to status 3, leaves mail 1 at 0 and removes one row from
		// each page.
		Tap(E + "QuickDelBtn");
		Assert.Equal(3, Save.GetEmailItemData(2).Stutas);
		Assert.Equal(3, Save.GetEmailItemData(3).Stutas);
		Assert.Equal(0, Save.GetEmailItemData(1).Stutas);
		Assert.Equal(1, list.childCount);
		Assert.Equal(Cfg.GetEmailData().Count - flag1 - 1, Go(E + "Pages/Page2(Clone)/List").transform.childCount);
		gems = Prop(10000);
		int medals = Prop(10002);
		// Two quick claims pay 50 gems and 130 medals once, claim mail 4 and set mail 1 to status
		// 2. After a restart the first page keeps one row.
		Tap(E + "QuickGetBtn");
		Tap(E + "QuickGetBtn");
		Assert.Equal(gems + 50, Prop(10000));
		Assert.Equal(medals + 130, Prop(10002));
		Assert.True(Save.GetEmailItemData(4).Reward);
		Assert.Equal(2, Save.GetEmailItemData(1).Stutas);
		Boot(true);
		Tap(Bar + "EmailBtn");
		Assert.Equal(1, Go(E + "Pages/Page1(Clone)/List").transform.childCount);
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void SupplyBoxEarnedCountsDownQuickOpensAndGivesItsGrade()
	{
		Boot();
		// The private supply grant on UIResult is invoked by reflection on a fresh component: mode
		// 0 grants no box, and mode 6 does.
		var result = new GameObject("R").AddComponent<UIResult>();
		MethodInfo grant = typeof(UIResult).GetMethod("ShowSupplyRewardDialog", BindingFlags.Instance | BindingFlags.NonPublic);
		GameManange.GetInstance().CurGameMode.Mode = 0;
		grant.Invoke(result, null);
		Assert.False(On("DialogCanvas/SupplyReward(Clone)"));
		GameManange.GetInstance().CurGameMode.Mode = 6;
		grant.Invoke(result, null);
		Run(0.1f);
		SupplyBoxDataSD box = Save.GetSupplyBoxDataWithID(0);
		SupplyBoxDataCD cd = Cfg.GetSupplyBoxDataWithGrade(box.BoxGrade);
		Assert.Equal(1, box.Stutas);
		// Ticks are 100-nanosecond units, so dividing by 10,000,000 gives seconds. The box's end
		// time must lie between its base time less 2 and its base time from now.
		Assert.InRange(box.TimeCount - System.DateTime.Now.Ticks / 10000000, cd.BaseTime - 2, cd.BaseTime);
		Assert.True(On("DialogCanvas/SupplyReward(Clone)/Icon"));
		Tap(Bar + "SupplyBtn");
		const string S = "DialogCanvas/Supply(Clone)/Boxes/";
		Assert.True(On(S + "Box0/Icon/" + cd.PrefabName + "(Clone)"));
		Assert.True(On(S + "Box1/GotoBtn"));
		Assert.Equal(cd.Price.ToString(), Txt(S + "Box0/QuickBtn/Price"));
		string t0 = Txt(S + "Box0/TimeBar/Time");
		Run(3f);
		Assert.NotEqual(t0, Txt(S + "Box0/TimeBar/Time"));
		// Quick open prompts with no gems. With 100 gems it takes the box price, and after a
		// second the box is at status 2 with the bar flag on.
		Tap(S + "Box0/QuickBtn");
		Assert.True(On("DialogCanvas/PromptDialog(Clone)"));
		Save.AddSpecialPropAndSave(10000, 100);
		Tap(S + "Box0/QuickBtn");
		Run(1.1f);
		Assert.Equal(100 - cd.Price, Prop(10000));
		Assert.Equal(2, box.Stutas);
		Assert.True(On(Bar + "SupplyBtn/Flag"));
		// Opening pays one of the grade's reward counts, resets box 0 to status 0, clears the flag
		// and counts once on tasks 10103 and 10104.
		Tap(S + "Box0/OpenBtn");
		string got = Txt("DialogCanvas/RewardDialog(Clone)/Image/Content/RewardItem(Clone)/Count");
		Assert.Contains(cd.Reward, r => r.Count.ToString() == got);
		Assert.Equal(0, box.Stutas);
		Assert.False(On(Bar + "SupplyBtn/Flag"));
		Assert.Equal(1, Save.GetTaskValueWithID(10103).Times);
		Assert.Equal(1, Save.GetTaskValueWithID(10104).Times);
		Assert.True(On(S + "Box0/GotoBtn"));
		// Box 1 is forced to a 3-second countdown, so after 5 seconds its open button shows; the
		// earlier go-to tap has opened PVP.
		SupplyBoxDataSD next = Save.GetSupplyBoxDataWithID(1);
		next.Stutas = 1;
		next.MaxTimeStep = 3;
		next.TimeCount = System.DateTime.Now.Ticks / 10000000 + 3;
		Tap(S + "Box0/GotoBtn");
		Tap("DialogCanvas/Supply(Clone)/BackBtn");
		Tap(Bar + "SupplyBtn");
		Assert.True(On(S + "Box1/QuickBtn"));
		Run(5f);
		Assert.True(On(S + "Box1/OpenBtn"));
		Assert.True(On("DialogCanvas/PVP(Clone)"));
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void LeaderboardOpensOnItsFirstPageAndCloses()
	{
		// Tab0 opens with page 0, Tab1 swaps to page 1, and back closes the dialog.
		Boot();
		Tap(Bar + "RankBtn");
		const string R = "DialogCanvas/Rank(Clone)/";
		Assert.True(On(R + "Pages/Page0(Clone)"));
		Assert.True(C<Toggle>(R + "Tabs/Tab0").isOn);
		C<Toggle>(R + "Tabs/Tab1").isOn = true;
		Assert.True(On(R + "Pages/Page1(Clone)"));
		Assert.False(On(R + "Pages/Page0(Clone)"));
		Tap(R + "BackBtn");
		Assert.False(On("DialogCanvas/Rank(Clone)"));
	}
}
