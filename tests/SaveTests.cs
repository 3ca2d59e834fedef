/*
 * Checks the save's life cycle in the running game. A first start writes the save folder and opens
 * the name dialog, and values saved in one boot are read back by the next. A changed stored day
 * resets the daily state, and config lookups return the rows the screens need.
 */
using System;
using System.IO;
using Xunit;

/// <summary>Jobs 1 to 3: the start, the save across a restart, the new day.</summary>
public class SaveTests : GameTest
{
	[Fact]
	public void FirstStartCreatesTheSaveWithTheStarterPlaneAndOpensHome()
	{
		Boot();
		Assert.Equal(14, Directory.GetFiles(Path.Combine(SaveRoot, "Save")).Length);
		Assert.Equal(10100, Save.GetGameOtherData().NowPlaneID);
		Assert.True(Save.GetPlaneItemDataWithID(10100).IsBuy);
		Assert.NotNull(Go("DialogCanvas/SetNameDilalog(Clone)"));
	}

	[Fact]
	public void ChangesAreReadBackByTheNextStart()
	{
		Boot();
		Save.AddSpecialPropAndSave(10000, 25);
		Save.GetGameOtherData().PlayerName = "Ace";
		Save.GetGameOtherData().MusicStutas = false;
		Save.SaveGameOtherData();
		Boot(keepSave: true);
		Assert.Equal(25, Save.GetSpecialPropDataWithID(10000).Count);
		Assert.Equal("Ace", Save.GetGameOtherData().PlayerName);
		Assert.False(Save.GetGameOtherData().MusicStutas);
	}

	[Fact]
	public void ADateChangeResetsTheDailyState()
	{
		Boot();
		Save.GetLand7Day().IsReward = true;
		Save.AddTaskValueAndSave(10090, 5);
		Save.ResetDailyTaskAndSave(10053, true);
		Save.ResetDailyTaskBoxAndSave(1, true);
		// DayOfYear % 365 + 1 never equals today: day 40 gives 41, day 365 wraps to 1 and day 366
		// gives 2, so the game sees a new day.
		Save.GetGameOtherData().Day = DateTime.Now.DayOfYear % 365 + 1;
		Run(1.5f);
		Assert.False(Save.GetLand7Day().IsReward);
		Assert.Equal(0, Save.GetTaskValueWithID(10090).Times);
		Assert.False(Save.GetDailyTaskItemWithID(10053).IsRward);
		Assert.False(Save.GetDailyTaskBoxWithIndex(1).IsReward);
		// Restarting confirms the reset was written and the stored day now matches today.
		Boot(keepSave: true);
		Assert.Equal(DateTime.Now.DayOfYear, Save.GetGameOtherData().Day);
		Assert.Equal(0, Save.GetTaskValueWithID(10090).Times);
	}

	[Fact]
	public void ConfigLookupsFindTheRowsTheScreensUse()
	{
		Boot();
		ConfigData config = ConfigData.GetInstance();
		Assert.Equal("fj01", config.GetShopPlaneItemDataWithID(10100).Icon);
		foreach (var task in config.GetDailyTaskList())
			Assert.NotEqual(0, config.GetGotoIDWithName(task.Goto));
		Assert.NotEmpty(config.GetEmailData());
	}
}
