/*
 * Checks the start-up path and the home screen: boot, the name dialog, settings, Escape handling,
 * going offline, currency labels, free gems, the seven-day reward, music and the dialog openers.
 * Each test boots through GameTest on a wiped save unless keepSave is passed, then taps UI by path
 * and reads labels, toggles, audio sources and save values. Named stores a name, the guide flag
 * and the seven-day reward flag, saves them and boots again with keepSave, so the test starts at
 * home as a returning player. Several tests boot again mid-test with keepSave to check that a
 * saved value is read back at start-up.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 1, 4-10, 22, 37, 39: the start, the home screen, its dialogs, sound.</summary>
public class HomeTests : GameTest
{
	const string Name = "DialogCanvas/SetNameDilalog(Clone)";

	static void Tap(string path)
	{
		Call(path, "OnPointerClick");
	}

	/// <summary>
	/// GameObject.Find sees only active objects, so a hidden dialog counts as closed.
	/// </summary>
	static bool Open(string dialog)
	{
		return GameObject.Find("DialogCanvas/" + dialog + "(Clone)") != null;
	}

	/// <summary>
	/// A count of 1 shows that an object surviving scene loads, such as AudioController or
	/// Platform, was not duplicated.
	/// </summary>
	static int Roots(string name)
	{
		return System.Array.FindAll(SceneManager.GetActiveScene().GetRootGameObjects(), g => g.name == name).Length;
	}

	static string Txt(string path)
	{
		return C<Text>(path).text;
	}

	static void Named(bool guideOver = true)
	{
		Boot();
		Save.GetGameOtherData().PlayerName = "Ace";
		Save.GetGameOtherData().GuideOver = guideOver;
		Save.GetLand7Day().IsReward = guideOver;
		// Both records are written to disk before the second Boot, which keeps the save; otherwise
		// these values would be lost with the reset singletons.
		Save.SaveGameOtherData();
		Save.SaveLand7DayData();
		Boot(keepSave: true);
	}

	[Fact]
	public void StartKeepsAudioAndPlatformAndOpensHome()
	{
		Boot();
		Assert.Equal("HomeScene", SceneManager.GetActiveScene().name);
		Assert.NotNull(AudioController.GetInstance());
		Go("Platform").GetComponent<Platform>();
		Go("Canvas").GetComponent<HomeScene>();
		Assert.Equal(1, Roots("AudioController"));
	}

	[Fact]
	public void HomeStartUpFollowsTheSave()
	{
		Boot();
		AudioSource music = AudioController.GetInstance().BGMAudioSource;
		Assert.True(music.isPlaying);
		Assert.Equal("Menu", music.clip.name);
		Assert.True(Open("SetNameDilalog"));
		Assert.False(Open("GuideDialog"));
		Assert.Equal("fj01(Clone)", Go("Canvas/Machine/Plane").transform.GetChild(0).name);
		Assert.Equal(Superscript.GetShopSuperscript(), GameObject.Find("Canvas/GameObject (3)/DownToolsBar/ShopBtn/Flag") != null);
		Assert.Equal(Superscript.GetHangerSuperscript(), GameObject.Find("Canvas/GameObject (3)/DownToolsBar/HangarBtn/Flag") != null);
		Assert.NotNull(Go("Canvas/FristPayBtn"));
		// After 11 s the free-gems timer reads 00:00:00.
		Run(11f);
		Assert.Equal("00:00:00", Txt("Canvas/FreeGemsBtn/FreeTime"));
		Named();
		// A saved FristPay of 2 hides FristPayBtn after the next boot.
		Save.GetGameOtherData().FristPay = 2;
		Save.SaveGameOtherData();
		Boot(keepSave: true);
		Assert.Null(GameObject.Find("Canvas/FristPayBtn"));
		Assert.False(Open("SetNameDilalog"));
		Assert.False(Open("Land7Day"));
		Named(false);
		Assert.True(Open("GuideDialog"));
		// No exception was raised across all the boots above.
		Assert.Empty(Host.Exceptions);
	}

	[Fact]
	public void UIFitKeepsTheDesignScaleOnADesignSizedScreen()
	{
		Boot();
		Assert.Equal(1f, new GameObject("Fit").AddComponent<UIFit>().transform.localScale.x);
	}

	[Fact]
	public void SetNameIgnoresEmptyRefusesShieldedAndSavesGood()
	{
		Boot();
		// OK with an empty name leaves the dialog open.
		Tap(Name + "/OkBtn");
		Assert.True(Open("SetNameDilalog"));
		// A name containing a refused word shows Tips and stores nothing.
		C<InputField>(Name + "/InputName").text = "Sam admin";
		Tap(Name + "/OkBtn");
		Assert.NotNull(Go(Name + "/Tips"));
		Assert.Null(Save.GetGameOtherData().PlayerName);
		C<InputField>(Name + "/InputName").text = "Ace";
		Tap(Name + "/OkBtn");
		Assert.Equal("Ace", Save.GetGameOtherData().PlayerName);
		Assert.Equal("Ace", Txt("Canvas/PlayerAttr/Name"));
		Assert.False(Open("SetNameDilalog"));
		Assert.True(Open("GuideDialog"));
	}

	[Fact]
	public void SettingsSaveTheSwitchesAndLogoutReturnsToLand()
	{
		Named();
		Tap("Canvas/OptionsBtn");
		// At home the settings dialog has no QuitBtn.
		Assert.Null(GameObject.Find("DialogCanvas/Setting(Clone)/QuitBtn"));
		// Switching Music off saves false at once and mutes the BGM source. The saved JSON file is
		// checked after logout.
		C<Toggle>("DialogCanvas/Setting(Clone)/Music").isOn = false;
		Assert.False(Save.GetGameOtherData().MusicStutas);
		Assert.Equal(0f, AudioController.GetInstance().BGMAudioSource.volume);
		Tap("DialogCanvas/Setting(Clone)/LogoutBtn");
		Assert.Equal("HomeScene", SceneManager.GetActiveScene().name);
		Assert.Equal(1, Roots("Platform"));
		Assert.Contains("\"MusicStutas\":false", System.IO.File.ReadAllText(SaveRoot + "/Save/GameOther.json"));
	}

	[Fact]
	public void EscapeClosesTheNewestDialogOrOpensSettings()
	{
		Boot();
		// With the name dialog open, Escape does not open Settings; once named, Escape opens
		// Settings and a second press closes it.
		Host.PressKey(KeyCode.Escape);
		Run(0.1f);
		Assert.True(Open("SetNameDilalog"));
		Assert.False(Open("Setting"));
		Named();
		Host.PressKey(KeyCode.Escape);
		Run(0.1f);
		Assert.True(Open("Setting"));
		Host.PressKey(KeyCode.Escape);
		Run(0.1f);
		Assert.False(Open("Setting"));
		var log = new System.IO.StringWriter();
		Host.Reset();
		Host.Log = log;
		Host.LoadSceneNow("LandScene");
		Host.PressKey(KeyCode.Escape);
		Host.Step();
		// The console is restored before asserting, so a failing check does not leave Host.Log
		// pointing at the StringWriter.
		Host.Log = System.Console.Out;
		Assert.Contains("Back()", log.ToString());
	}

	[Fact]
	public void OfflineOpensNetTipsOnceAndOkReloads()
	{
		Named();
		// After 1 s offline exactly one NetTips is open. OK reloads home, and the tips open again
		// because the connection is still down.
		Host.InternetReachable = false;
		Run(1f);
		Transform canvas = Go("DialogCanvas").transform;
		int tips = 0;
		for (int i = 0; i < canvas.childCount; i++)
			if (canvas.GetChild(i).name == "NetTips(Clone)") tips++;
		Assert.Equal(1, tips);
		Tap("DialogCanvas/NetTips(Clone)/OkBtn");
		Assert.Equal("HomeScene", SceneManager.GetActiveScene().name);
		Assert.True(Open("NetTips"));
	}

	[Fact]
	public void CurrencyBarAndPlayerPanelFollowTheSave()
	{
		Named();
		// Currency labels update straight after AddSpecialPropAndSave, without a reload.
		Save.AddSpecialPropAndSave(10001, 123);
		Save.AddSpecialPropAndSave(10002, 7);
		Assert.Equal("123", Txt("Canvas/CurrencyTools/Gold"));
		Assert.Equal("7", Txt("Canvas/CurrencyTools/Badge"));
		Assert.Equal("Ace", Txt("Canvas/PlayerAttr/Name"));
		int exp = Save.GetSpecialPropDataWithID(10003).Count;
		Assert.Equal(ConfigData.GetInstance().GetNowLevel(exp).ToString(), Txt("Canvas/PlayerAttr/Level"));
		Assert.Equal(ConfigData.GetInstance().GetBadgeDataWithStar(0).Name, Txt("Canvas/PlayerAttr/BadgeName"));
	}

	[Fact]
	public void FreeGemsVideoAddsTenGemsOnce()
	{
		Named();
		// The 11 s wait matches the timer reaching 00:00:00 in HomeStartUpFollowsTheSave.
		Run(11f);
		Tap("Canvas/FreeGemsBtn");
		Run(1f);
		Assert.Equal(10, Save.GetSpecialPropDataWithID(10000).Count);
		Assert.Equal("X10", Txt("DialogCanvas/PayResult(Clone)/Content/Count"));
		// The cooldown saved after claiming is 170-180, and a second tap inside it adds nothing.
		Assert.InRange(Save.GetFreeGemsTime(), 170, 180);
		Tap("Canvas/FreeGemsBtn");
		Run(1f);
		Assert.Equal(10, Save.GetSpecialPropDataWithID(10000).Count);
		// PayResult closes on its own within a few seconds.
		Run(3f);
		Assert.False(Open("PayResult"));
	}

	[Fact]
	public void SevenDayClaimStoresTheRewardAndClearsTheBadge()
	{
		// Named(false) leaves the seven-day reward pending, so Day1 shows the today sprite.
		Named(false);
		Tap("Canvas/GameObject (3)/DownToolsBar/Land7DayBtn");
		Assert.Equal("day_bar_today", C<Image>("DialogCanvas/Land7Day(Clone)/Image/Days/Day1").sprite.name);
		Land7DayCD cd = ConfigData.GetInstance().GetLand7DayWithDay(1);
		Tap("DialogCanvas/Land7Day(Clone)/Image/RewardBtn");
		Assert.Equal(cd.Count, Save.GetSpecialPropDataWithID(cd.ObjectID).Count);
		// Claiming stores day 1's reward, moves to day 2, marks Day1 claimed, disables the button
		// and removes the badge.
		Assert.Equal(2, Save.GetLand7Day().Day);
		Assert.NotNull(Go("DialogCanvas/Land7Day(Clone)/Image/Days/Day1/Claimed"));
		Assert.False(C<Button>("DialogCanvas/Land7Day(Clone)/Image/RewardBtn").interactable);
		Assert.Null(GameObject.Find("Canvas/GameObject (3)/DownToolsBar/Land7DayBtn/Flag"));
	}

	[Fact]
	public void MusicFollowsTheSavedSwitchAndEverySoundHasAClip()
	{
		Named();
		Save.GetGameOtherData().MusicStutas = false;
		Save.SaveGameOtherData();
		Boot(keepSave: true);
		// A saved music switch of false mutes only the BGM source; sound effects stay at volume 1.
		Assert.Equal(0f, AudioController.GetInstance().BGMAudioSource.volume);
		Assert.Equal(1f, AudioController.GetInstance().SoundAudioSource.volume);
		List<string> names = AudioController.GetInstance().AudioClipList.ConvertAll(c => c.name);
		foreach (string s in new[] { "Menu", "Game", "Button", "CloseBtn", "RewardBtn", "UIShop", "killed", "Guide0", "9" })
			Assert.Contains(s, names);
	}

	[Fact]
	public void DialogOpenersSetTheirArgumentAndTheRewardDialogStores()
	{
		Named();
		UILayer.ShowPromptDialog(10000);
		Run(0.1f);
		Assert.Equal("Not enough " + ConfigData.GetInstance().GetObjectItemDataWithID(10000).Name, Txt("DialogCanvas/PromptDialog(Clone)/Name"));
		// Opening the reward dialog credits its items: 5 of 10000, and plane 10101 marked bought.
		UILayer.ShowRewardDialog(new List<ObjectData> { new ObjectData { ObjectID = 10000, Count = 5 }, new ObjectData { ObjectID = 10101, Count = 1 } });
		Run(0.1f);
		Assert.Equal(5, Save.GetSpecialPropDataWithID(10000).Count);
		Assert.True(Save.GetPlaneItemDataWithID(10101).IsBuy);
		Assert.Equal(2, Go("DialogCanvas/RewardDialog(Clone)/Image/Content").transform.childCount);
		// The quit and guide dialogs can be open at the same time.
		UILayer.ShowQuitGameDialog();
		UILayer.ShowGuideDialog();
		Run(0.1f);
		Assert.True(Open("UIQuitGame") && Open("GuideDialog"));
	}
}
