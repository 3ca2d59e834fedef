/*
 * Drives the shop, hangar, plane, upgrade and pack screens through their click handlers, then
 * checks the resulting currencies, fragments, ownership, task counters and dialogs. Each test
 * boots a fresh game, seeds items with the helpers below and calls handlers on objects found by
 * hierarchy path. Where a screen updates later, the test runs the game for a short time. In these
 * asserts 10000 is gems, 10001 gold and 10002 medals.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 11 to 17: shop, gems, first pay, hangar, plane view and purchase, upgrade, pack.</summary>
public class ShopTests : GameTest
{
	const string D = "DialogCanvas/", Shop = D + "Shop(Clone)/Table/", Prompt = D + "PromptDialog(Clone)";
	const string Buy = D + "BuyPlaneDailog(Clone)/", Up = D + "PlaneUp(Clone)/", Pack = D + "Pack(Clone)/";

	static int Has(int id) => Save.GetSpecialPropDataWithID(id).Count;
	static string Txt(string path) => C<Text>(path).text;
	static bool Open(string path) => GameObject.Find(path) != null;
	static void Give(int id, int n) => Save.AddSpecialPropAndSave(id, n);

	/// <summary>
	/// The tenth of a second lets the tab's page appear before the test looks it up.
	/// </summary>
	static void Tab(string tab)
	{
		C<Toggle>(Shop + "Tabs/" + tab).isOn = true;
		Run(0.1f);
	}

	[Fact]
	public void Job11_BuyingGemsGoesToBillingWhichAnswersUnpaid()
	{
		Boot();
		Call("Canvas", "ClickShopBtn");
		Assert.True(C<Toggle>(Shop + "Tabs/Gems").isOn);
		Assert.Equal(6, Go(Shop + "Pages/GemsPage(Clone)/Content").transform.childCount);
		// Billing answers unpaid, so no gems arrive; only the local pay result with the pack's own
		// code credits its count, sets first-pay to 1 and opens the result dialog.
		Call(Shop + "Pages/GemsPage(Clone)/Content/1", "ClickBuyBtn");
		Run(1);
		Assert.Equal(0, Has(10000));
		Assert.False(Open(D + "PayResult(Clone)"));
		ShopGemsItemCD gems = ConfigData.GetInstance().GetShopGemsItemDataWithID(1);
		Platform.LocalPayResult(gems.Code);
		Run(0.1f);
		Assert.Equal(gems.Count, Has(10000));
		Assert.Equal(1, Save.GetGameOtherData().FristPay);
		Assert.True(Open(D + "PayResult(Clone)"));
	}

	[Fact]
	public void Job12_FirstPayGiftOpensShopThenPaysOnceThenGreys()
	{
		Boot();
		// Unpaid, the gift's button routes to the Gems tab. At first-pay 1 it grants 100 gems, 200
		// gold and plane 10113 and sets first-pay to 2, which survives a restart and greys the
		// button.
		Call("Canvas", "ClickFristPayBtn");
		Call(D + "FristPay(Clone)", "ClickGetBtn");
		Assert.True(C<Toggle>(Shop + "Tabs/Gems").isOn);
		Save.GetGameOtherData().FristPay = 1;
		Call("Canvas", "ClickFristPayBtn");
		Call(D + "FristPay(Clone)", "ClickGetBtn");
		Assert.Equal(100, Has(10000));
		Assert.Equal(200, Has(10001));
		Assert.True(Save.GetPlaneItemDataWithID(10113).IsBuy);
		Assert.Equal(2, Save.GetGameOtherData().FristPay);
		Boot(keepSave: true);
		Assert.Equal(2, Save.GetGameOtherData().FristPay);
		Call("Canvas", "ClickFristPayBtn");
		Assert.False(C<Button>(D + "FristPay(Clone)/GetBtn").interactable);
	}

	[Fact]
	public void Job13_ShopClearsBadgeSellsHotDealsAndListsPlanes()
	{
		Boot();
		Assert.True(Save.GetGameOtherData().ShopFlag);
		Call("Canvas", "ClickShopBtn");
		Assert.False(Save.GetGameOtherData().ShopFlag);
		Tab("Hot");
		string deal = Shop + "Pages/HotPage(Clone)/Content/HotTitle(Clone)/Items/HotItem(Clone)";
		// With no gems the deal only prompts; with 15 it takes 10, grants 1000 gold and adds 10 to
		// task 10092.
		Call(deal, "ClickedBuyBtn");
		Assert.True(Open(Prompt));
		Assert.Equal(0, Has(10001));
		Give(10000, 15);
		Call(deal, "ClickedBuyBtn");
		Assert.Equal(5, Has(10000));
		Assert.Equal(1000, Has(10001));
		Assert.Equal(10, Save.GetTaskValueWithID(10092).Times);
		// Marking 10104 bought in the save shows Owned on row index 4 and not on row 5.
		Save.GetPlaneItemDataWithID(10104).IsBuy = true;
		Tab("Plane");
		Transform rows = Go(Shop + "Pages/PlanePage(Clone)/Content").transform;
		Assert.Equal(ConfigData.GetInstance().GetShopPlaneItemData().Count, rows.childCount);
		Assert.True(rows.GetChild(4).Find("BuyBtn/Owned").gameObject.activeSelf);
		Assert.False(rows.GetChild(5).Find("BuyBtn/Owned").gameObject.activeSelf);
		Call(Shop + "Pages/PlanePage(Clone)", "UpdateGradeList", "S");
		Assert.Equal("Dragonfire", Txt(Shop + "Pages/PlanePage(Clone)/Content/PlaneItem(Clone)/Name"));
	}

	[Fact]
	public void Job13_LuckyDrawSpinsOnceOrFiveTimes()
	{
		// Seeding Unity's random generator makes the draws repeatable.
		Random.InitState(1);
		Boot();
		Give(10002, 60);
		Give(10000, 270);
		Call("Canvas", "ClickShopBtn");
		Tab("Draw");
		string page = Shop + "Pages/DrawPage(Clone)";
		// One spin takes 60 medals and grants 5 of item 10006; running for 12 seconds lets the
		// reward dialog show its one item.
		Call(page, "ClickedOnlyBtn");
		Assert.Equal(0, Has(10002));
		Assert.Equal(5, Has(10006));
		Assert.Equal(1, Save.GetTaskValueWithID(10100).Times);
		Run(12);
		Assert.Equal(1, Go(D + "RewardDialog(Clone)/Image/Content").transform.childCount);
		Call(D + "RewardDialog(Clone)", "ClickOKBtn");
		// The gem-mode button spends all 270 gems for five rewards, 25 of item 10007 in all.
		C<Toggle>(page + "/Modes/GemTab").isOn = true;
		Call(page, "ClickedTenBtn");
		Assert.Equal(0, Has(10000));
		Assert.Equal(25, Has(10007));
		Assert.Equal("25", Txt(page + "/Gem/Luck"));
		Assert.Equal(5, Go(D + "RewardDialog(Clone)/Image/Content").transform.childCount);
	}

	[Fact]
	public void Job14_HangarRowsFilterAndOpenViewOrUpgrade()
	{
		Boot();
		// Four fragments of 10200 read 4/10 on the first row, the owned starter, whose click opens
		// its upgrade dialog.
		Save.AddPackItem(10200, 4);
		Call("Canvas", "ClickHangarBtn");
		string row = D + "Hangar(Clone)/Content/PlaneItem(Clone)/";
		Assert.Equal(14, Go(D + "Hangar(Clone)/Content").transform.childCount);
		Assert.Equal("4/10", Txt(row + "PicCount"));
		Assert.True(Open(row + "LookBtn"));
		Call(row.TrimEnd('/'), "ClickItemBtn");
		Assert.Equal(10100, C<UIPlaneUp>(Up.TrimEnd('/')).PlaneID);
		// Under grade B the first row is the unowned Stinger, whose click opens the plane view
		// priced 800.
		Call(D + "Hangar(Clone)", "UpdateGradeList", "B");
		Assert.Equal("Stinger", Txt(row + "Name"));
		Assert.True(Open(row + "BuyBtn"));
		Call(row.TrimEnd('/'), "ClickItemBtn");
		Assert.Equal("Stinger", Txt(D + "ShowPlane(Clone)/Name"));
		Assert.Equal("800", Txt(D + "ShowPlane(Clone)/Price/Price1"));
	}

	[Fact]
	public void Job15_BuyAPlaneWithFragmentsPlusCurrency()
	{
		Boot();
		// Holding 15 of 40 fragments leaves 25 missing, which is 5000 gold at 200 each. With no
		// gold the buy only prompts; with 5000 it spends all the gold and all the fragments.
		Save.AddPackItem(10204, 15);
		UILayer.ShowPlaneDialog(10104);
		Run(0.1f);
		Call(D + "ShowPlane(Clone)", "ClickBuyBtn");
		Assert.Equal("15/40", Txt(Buy + "Fragment"));
		Call(Buy + "Btns/BuyBtn(Clone)", "ClickBtn");
		Assert.True(Open(Prompt));
		Assert.Equal(15, Save.GetPackItemWithID(10204).ObjectAttr.Count);
		Give(10001, 5000);
		Call(Buy + "Btns/BuyBtn(Clone)", "ClickBtn");
		Assert.True(Save.GetPlaneItemDataWithID(10104).IsBuy);
		Assert.Equal(0, Has(10001));
		Assert.Equal(0, Save.GetPackItemWithID(10204).ObjectAttr.Count);
		Assert.False(Open(D + "ShowPlane(Clone)"));
		Assert.Equal(10104, C<UIPlaneUp>(Up.TrimEnd('/')).PlaneID);
	}

	[Fact]
	public void Job15_EnoughFragmentsBuyWithoutCurrency()
	{
		Boot();
		// With 40 fragments the shown price is 0, and the buy succeeds on a save with no currency.
		Save.AddPackItem(10205, 40);
		UILayer.ShowBuyPlaneDialog(10105);
		Run(0.1f);
		Assert.Equal("0", Txt(Buy + "Price0/NowPrice"));
		Call(Buy + "Btns/BuyBtn(Clone)", "ClickBtn");
		Assert.True(Save.GetPlaneItemDataWithID(10105).IsBuy);
		Assert.Equal(0, Save.GetPackItemWithID(10205).ObjectAttr.Count);
	}

	[Fact]
	public void Job16_UpgradeAndChooseTheBattlePlane()
	{
		Boot();
		// The first upgrade costs 200 gold: with none it prompts and stays at grade 1; with 200 it
		// reaches grade 2 and spends it all.
		Call("Canvas", "ClickLevelUpPlaneBtn");
		Assert.Equal("200", Txt(Up + "Cost/Items/CostItem(Clone)/Count"));
		Call(Up.TrimEnd('/'), "ClickLevelUpBtn");
		Assert.True(Open(Prompt));
		Assert.Equal(1, Save.GetPlaneItemDataWithID(10100).Grade);
		Give(10001, 200);
		Call(Up.TrimEnd('/'), "ClickLevelUpBtn");
		PlaneSD plane = Save.GetPlaneItemDataWithID(10100);
		Assert.Equal(2, plane.Grade);
		// The save entry's first attribute rises to 160 while the config row keeps 150.
		Assert.Equal(160, plane.Attr[0]);
		Assert.Equal(150, ConfigData.GetInstance().GetShopPlaneItemDataWithID(10100).Attr[0]);
		Assert.Equal(0, Has(10001));
		Assert.Equal(1, Save.GetTaskValueWithID(10110).Times);
		Assert.Equal("2", Txt(Up + "Level"));
		Assert.Equal("400", Txt(Up + "Cost/Items/CostItem(Clone)/Count"));
		Assert.True(Open(Up + "BattleBtn/InBattle"));
		// Choosing Stinger for battle makes it the current plane and places its fj05 model on the
		// home canvas.
		Save.AddPlane(10104);
		Call(Up.TrimEnd('/'), "ClickedNext");
		Assert.Equal("Stinger", Txt(Up + "Name"));
		Call(Up.TrimEnd('/'), "ClickBattleBtn");
		Assert.Equal(10104, Save.GetGameOtherData().NowPlaneID);
		Assert.True(Open("Canvas/Machine/Plane/fj05(Clone)"));
	}

	[Fact]
	public void ArrowsGoToTheNextAndPreviousOwnedPlane()
	{
		Boot();
		// The owned order is 10100, Swift 10101, Stinger 10104, and Swift at grade 7 costs three
		// items.
		Save.AddPlane(10101);
		Save.AddPlane(10104);
		Save.GetPlaneItemDataWithID(10101).Grade = 7;
		Call("Canvas", "ClickLevelUpPlaneBtn");
		Call(Up.TrimEnd('/'), "ClickedNext");
		Assert.Equal("Swift", Txt(Up + "Name"));
		Assert.Equal(3, Go(Up + "Cost/Items").GetComponentsInChildren<UIImgText>().Length);
		// Two Previous steps from Swift pass the starter and land on Stinger, so the order wraps
		// around.
		Call(Up.TrimEnd('/'), "ClickedPreviousBtn");
		Call(Up.TrimEnd('/'), "ClickedPreviousBtn");
		Assert.Equal("Stinger", Txt(Up + "Name"));
		Assert.Single(Go(Up + "Cost/Items").GetComponentsInChildren<UIImgText>());
	}

	[Fact]
	public void Job17_PackTabsDetailBarSellAndClose()
	{
		Boot();
		Save.AddPackItem(10200, 5);
		Save.AddPackItem(10201, 3);
		Save.GetPackItemWithID(10201).IsNew = false;
		Call("Canvas", "ClickPackBtn");
		string all = Pack + "Table/Pages/PageAll(Clone)/Content/";
		Assert.Equal("Sparrow Fragment", Txt(Pack + "AttrBar/Name"));
		C<Toggle>(Pack + "Table/Tabs/New").isOn = true;
		Run(0.1f);
		Assert.Equal(1, Go(Pack + "Table/Pages/PageNew(Clone)/Content").transform.childCount);
		C<Toggle>(Pack + "Table/Tabs/All").isOn = true;
		C<Toggle>(all + "10201").isOn = true;
		Run(0.1f);
		Assert.Equal("Swift Fragment", Txt(Pack + "AttrBar/Name"));
		// The minus step takes the amount from the 3 held to 2, which pays 100 gold and leaves 1.
		Call(Pack + "AttrBar", "ClickedSlodBtn");
		Call(D + "SoldDialog(Clone)", "ClickedSubBtn");
		Call(D + "SoldDialog(Clone)", "ClickedOKBtn");
		Assert.Equal(100, Has(10001));
		Assert.Equal("1", Txt(Pack + "AttrBar/Count"));
		Assert.Equal("1", Txt(all + "10201/Count"));
		Call(Pack.TrimEnd('/'), "ClickBackBtn");
		Assert.False(Save.GetPackItemWithID(10200).IsNew);
	}

	[Fact]
	public void PriceIsTwentyGemsOrTwoHundredGoldPerMissingFragment()
	{
		// 25 missing fragments cost 500 gems or 5000 gold, that is 20 or 200 each; medals give 0.
		Assert.Equal(500, CurrencyTranslations.GetFragmentToCurrency(25, 10000));
		Assert.Equal(5000, CurrencyTranslations.GetFragmentToCurrency(25, 10001));
		Assert.Equal(0, CurrencyTranslations.GetFragmentToCurrency(25, 10002));
		Boot();
		Save.AddPackItem(10208, 45);
		UILayer.ShowBuyPlaneDialog(10108);
		Run(0.1f);
		// 1200 less 300 is 900, which at 20 gems per fragment is the 45 fragments held.
		Assert.Equal("1200", Txt(Buy + "Price0/Price"));
		Assert.Equal("300", Txt(Buy + "Price0/NowPrice"));
	}

	[Fact]
	public void ShortCurrencySpendsNothing()
	{
		Boot();
		Give(10002, 59);
		Call("Canvas", "ClickShopBtn");
		Tab("Draw");
		// 59 medals is one short of a spin, so nothing is spent, granted or counted.
		Call(Shop + "Pages/DrawPage(Clone)", "ClickedOnlyBtn");
		Assert.Equal("Not enough Medals", Txt(Prompt + "/Name"));
		Assert.Equal(59, Has(10002));
		Assert.Equal(0, Has(10006));
		Assert.Equal(0, Save.GetTaskValueWithID(10100).Times);
	}

	[Fact]
	public void UpgradeCostIsTheNextLevelsRow()
	{
		Boot();
		Save.GetPlaneItemDataWithID(10100).Grade = 3;
		UILayer.ShowPlaneUpDialog(10100);
		Run(0.1f);
		// At grade 3 the cost items must match, in order, the Consume counts of the level table's
		// level 4 row.
		var rows = IOHelper.ReadConfigData<List<PlaneUpDataCD>>("Data/PlaneUpData_10100");
		var next = rows.Find(r => r.Level == 4).Consume;
		Transform cost = Go(Up + "Cost/Items").transform;
		Assert.Equal(next.Count, cost.childCount);
		for (int i = 0; i < next.Count; i++)
			Assert.Equal(next[i].Count.ToString(), cost.GetChild(i).GetComponent<UIImgText>()._Text.text);
		// A grade equal to the table's row count is the top level, which shows the max-grade mark.
		Save.GetPlaneItemDataWithID(10100).Grade = rows.Count;
		UILayer.ShowPlaneUpDialog(10100);
		Run(0.1f);
		Assert.True(Open(D + "PlaneUp(Clone)/MaxGrade"));
	}

	[Fact]
	public void SellingNItemsPaysSoldPriceTimesN()
	{
		Boot();
		Save.AddPackItem(10204, 6);
		UILayer.ShowSoldDialog(10204);
		Run(0.1f);
		string sold = D + "SoldDialog(Clone)";
		// The amount starts at all 6 held and Add cannot pass it. The asserts fit Min setting 1
		// and the two Adds reaching 3, which sells for 300 gold and leaves 3.
		Assert.Equal("6", Txt(sold + "/Count"));
		Call(sold, "ClickedAddBtn");
		Assert.Equal("6", Txt(sold + "/Count"));
		Call(sold, "ClickedMinBtn");
		Call(sold, "ClickedAddBtn");
		Call(sold, "ClickedAddBtn");
		Call(sold, "ClickedOKBtn");
		Assert.Equal(300, Has(10001));
		Assert.Equal(3, Save.GetPackItemWithID(10204).ObjectAttr.Count);
	}
}
