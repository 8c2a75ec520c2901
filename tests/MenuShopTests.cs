/*
 * Covers the MenuShop hub: the totals and missions it computes on entry, map unlocking, camera
 * drag limits, claiming achievements and daily missions, the gift, VIP and tutorial popups, and
 * the hero stat sums. GameManager fields are set between Play.Start and Play.Load, because the
 * scene reads them when it loads. Enter packs that order with tutorial step 6 as the default,
 * which most tests use.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuShopTests
{
	static MenuShopController Enter(int tutorial = 6)
	{
		Play.Start();
		// Set before Load, because the scene reads the step when it loads.
		GameManager.Tutorial = tutorial;
		Play.Load("MenuShop");
		return Play.Get<MenuShopController>();
	}

	[Fact]
	public void EnteringShowsCoinsAndDiamondsAndUpdatesTheMissions()
	{
		Play.Start();
		GameManager.Tutorial = 6;
		GameManager.key_stage = 10;
		GameManager.lvBoy = 3;
		GameManager.totalCoin = 60000;
		Play.Load("MenuShop");
		var look = GameHost.Look();
		Assert.Contains("text textMeshcoin: 60000", look);
		Assert.Contains("text textMeshDiamond: 100100100", look);
		// Entry is what fills mission progress. Entries 0 to 5 take lvBoy (3), entries 6 to 9 take
		// totalCoin (60000), and at key_stage 10 entry 19 is 1 while entry 20 stays 0.
		Assert.Equal(new[] { 3, 3, 3, 3, 3, 3, 60000, 60000, 60000, 60000 }, GameManager.progressMision.Take(10));
		Assert.Equal(1, GameManager.progressMision[19]);
		Assert.Equal(0, GameManager.progressMision[20]);
		Assert.True(Play.Find("pointRed").activeSelf);
	}

	[Fact]
	public void WithNothingToClaimThereIsNoRedDot()
	{
		Enter();
		Assert.False(Play.Find("pointRed").activeSelf);
	}

	[Fact]
	public void OnlyUnlockedMapsCanBeTappedAndOneOpensItsStages()
	{
		Play.Start();
		GameManager.Tutorial = 6;
		GameManager.key_stage = 19;
		Play.Load("MenuShop");
		var look = GameHost.Look();
		// key_stage 19 unlocks only Map0 and Map1. Map2 keeps its Lock sprite and cannot be
		// tapped.
		Assert.Contains("Map0, Map1,", look);
		Assert.DoesNotContain("Map2", look);
		Assert.Equal("Lock", Play.Find("Map2").GetComponent<MapController>().spriteLOCK.spriteName);
		Play.Tap("Map1");
		Assert.Equal(1, GameManager.idMap);
		Play.Wait(0.05f);
		Assert.Equal("SelectStage", Engine.sceneName);
	}

	[Fact]
	public void DraggingPansTheHubCameraWithinItsClamps()
	{
		Enter();
		// Dragging moves the camera against the drag; x is clamped at 0 on the left and 4.1 on the
		// right.
		GameHost.Execute("drag 1 -1");
		Assert.Contains("camera: 2, 0", GameHost.Look());
		GameHost.Execute("drag -3 3");
		Assert.Equal(0f, Camera.main.transform.position.x);
		GameHost.Execute("drag 3 -5");
		Assert.Equal(4.1f, Camera.main.transform.position.x);
		Play.NoError();
	}

	[Fact]
	public void EndlessStartsStageFiftyAndBackReturnsToTheMenu()
	{
		Enter();
		// Endless mode goes through LoadingGamePlay with stage 50.
		Play.Tap("MapEndless");
		Play.Wait(0.05f);
		Assert.Equal(("LoadingGamePlay", 50), (Engine.sceneName, GameManager.stage));
		Enter();
		Play.Tap("back");
		Play.Wait(0.05f);
		Assert.Equal("Menu", Engine.sceneName);
	}

	[Fact]
	public void AReachedAchievementIsClaimedOnce()
	{
		Play.Start();
		GameManager.Tutorial = 6;
		GameManager.totalCoin = 50000;
		Play.Load("MenuShop");
		Play.Tap("BtnMission");
		Play.Wait(0.05f);
		Assert.DoesNotContain("Receive", GameHost.Look());
		// Mission 6 reads 50000/50000 once totalCoin is 50000. Claiming adds 4000 coins and 5
		// diamonds, moves the boy to level 5 with 430 exp, marks receiveMision[6] and hides
		// Receive.
		Play.Tap("Mission", 6);
		Assert.Equal("50000/50000", Play.Find("texteshprogressMission").GetComponent<tk2dTextMesh>().text);
		Play.Tap("Receive");
		Assert.Equal(54000, GameManager.totalCoin);
		Assert.Equal(100100105, GameManager.totalDiamon);
		Assert.Equal((5, 430), (GameManager.lvBoy, GameManager.Exp));
		Assert.Equal(1, GameManager.receiveMision[6]);
		Assert.False(Play.Find("Receive").activeSelf);
		// Mission 7 is not reached at 54000 of 100000, so it shows no Receive button.
		Play.Tap("Mission", 7);
		Assert.False(Play.Find("Receive").activeSelf);
		Assert.Equal("54000/100000", Play.Find("texteshprogressMission").GetComponent<tk2dTextMesh>().text);
	}

	[Fact]
	public void AReachedDailyMissionIsClaimedAndShowsItsProgress()
	{
		Play.Start();
		GameManager.Tutorial = 6;
		GameManager.progressMisionDaily[0] = 20;
		GameManager.progressMisionDaily[1] = 4;
		Play.Load("MenuShop");
		Play.Tap("BtnMission");
		Play.Wait(0.05f);
		// Several objects share this name; the last one is the daily panel's progress text.
		var progress = Engine.AllObjects().Where(g => g.name == "texteshprogressMission").Last().GetComponent<tk2dTextMesh>();
		Assert.Equal("20/20", progress.shown);
		int coins = GameManager.totalCoin;
		// Claiming daily 0 raises coins and marks it received. Daily 1 at 4 of 20 shows its
		// progress and no claim button.
		Play.Tap("DailyReceive");
		Assert.True(GameManager.totalCoin > coins);
		Assert.Equal(1, GameManager.receiveMisionDaily[0]);
		Play.Tap("DailyMission", 1);
		Assert.Equal("4/20", progress.shown);
		Assert.DoesNotContain("DailyReceive", GameHost.Look());
	}

	[Fact]
	public void TheFreeGiftIsGrantedAfterTheVideoAndNoClosesIt()
	{
		Enter();
		int coins = GameManager.totalCoin, diamonds = GameManager.totalDiamon;
		Play.Tap("Gift");
		Play.Wait(0.5f);
		Assert.False(Play.Find("Gift").activeSelf);
		Play.Tap("OK");
		// Which reward OK grants depends on BonusGift: 2500 coins when it is 0, 10 diamonds
		// otherwise.
		Assert.True(GameManager.BonusGift == 0 ? GameManager.totalCoin == coins + 2500 : GameManager.totalDiamon == diamonds + 10);
		Play.Wait(0.1f);
		Assert.Null(Play.Get<SystemGiftController>());
		Enter();
		Play.Tap("Gift");
		Play.Wait(0.5f);
		Play.Tap("NO");
		Play.Wait(0.5f);
		Assert.Null(Play.Get<SystemGiftController>());
	}

	[Fact]
	public void BuyingVipIsDeclinedAndGrantsNothing()
	{
		Enter();
		// Under the default setup the VIP button is inactive, so isVIP is cleared and the scene
		// reloaded before tapping it.
		Assert.False(Play.Find("VIP").activeSelf);
		Play.Start();
		GameManager.Tutorial = 6;
		GameManager.isVIP = false;
		Play.Load("MenuShop");
		int diamonds = GameManager.totalDiamon, coins = GameManager.totalCoin;
		Play.Tap("VIP");
		Play.Wait(0.5f);
		// Buy and Restore leave VIP, coins, diamonds and the bag unchanged.
		Play.Tap("Buy");
		Play.Tap("Restore");
		Play.Wait(0.5f);
		Assert.False(GameManager.isVIP);
		Assert.Equal((diamonds, coins), (GameManager.totalDiamon, GameManager.totalCoin));
		Assert.Empty(DataController.ItemBags);
		Play.Tap("Close");
		Play.Wait(0.5f);
		Assert.Null(Play.Get<ShopSpecialController>());
	}

	[Fact]
	public void RateIsRememberedAndRankAsksTheLeaderboard()
	{
		Enter();
		Play.Tap("Rate");
		Assert.Equal(1, GameManager.rate);
		Play.Tap("Rank");
		// Rank sends this leaderboard id to the active Play Games platform.
		Assert.Equal("YOUR_LEADERBOARD_ID", ((GooglePlayGames.PlayGamesPlatform)Social.Active).shownLeaderboard);
	}

	[Fact]
	public void TheTutorialHandLeadsToTheFirstMap()
	{
		var m = Enter(0);
		var hand = Play.Get<TutorialController>();
		// At step 0 the hand points at Map1, and tapping it opens stage selection for map 0. Step
		// 1 points at the item button, and step 5 points at Map1 again.
		Assert.Equal(m.Map1.position.x, hand.transform.position.x);
		Play.Tap("Hand");
		Play.Wait(0.05f);
		Assert.Equal(("SelectStage", 0), (Engine.sceneName, GameManager.idMap));
		m = Enter(1);
		Assert.Equal(m.btnItem.position.x, Play.Get<TutorialController>().transform.position.x);
		m = Enter(5);
		Assert.Equal(m.Map1.position.x, Play.Get<TutorialController>().transform.position.x);
	}

	[Fact]
	public void EnteringSumsEachHerosOwnItemsJewelsAndPet()
	{
		var menu = Enter();
		menu.AddItemToList(4, 0, 0);
		menu.AddItemToList(3, 5, 1);
		menu.AddPet(3);
		menu.AddPet(1);
		var necklace = DataController.ItemBags[0];
		// Jewel slots on the equipped necklace and the girl's item feed into the sums, along with
		// each hero's pet in slot 6.
		necklace.Information.jewel1 = 2;
		necklace.Information.jewel2 = 3;
		necklace.Information.jewel3 = 4;
		DataController.ItemBags[1].Information.jewel1 = 2;
		GameManager.indexItemBoy[4] = necklace.ItemID;
		GameManager.indexItemGirl[3] = DataController.ItemBags[1].ItemID;
		GameManager.indexItemBoy[6] = DataController.PetBags[0].petID;
		GameManager.indexItemGirl[6] = DataController.PetBags[1].petID;
		Play.Load("MenuShop");
		var expected = (161, 54, 11, 11f, 208, 10, 86f, 4370f, 204);
		Assert.Equal(expected, (GameManager.AtkPhyBoy, GameManager.AtkMGBoy, GameManager.DodgeBoy, GameManager.CritBoy,
			GameManager.AtkPhyGirl, GameManager.DodgeGirl, GameManager.CritGirl, GameManager.HpGirl, GameManager.ManaBoy));
		// Running the stat sum a second time yields the same values, so totals do not build up.
		Play.Get<MenuShopController>().setTextInfoBoyGirl();
		Assert.Equal(expected, (GameManager.AtkPhyBoy, GameManager.AtkMGBoy, GameManager.DodgeBoy, GameManager.CritBoy,
			GameManager.AtkPhyGirl, GameManager.DodgeGirl, GameManager.CritGirl, GameManager.HpGirl, GameManager.ManaBoy));
	}

	[Fact]
	public void TheSecondTutorialStepBuysTheArmorInTheRefreshShop()
	{
		Enter(1);
		// The first hand tap opens the refresh shop, and the second buys the armor (type 2, level
		// 0, boy) and moves the tutorial to step 2. The third closes the shop, and the hand then
		// points at the bag.
		Play.Tap("Hand");
		Play.Wait(0.3f);
		Assert.NotNull(Play.Get<SystemItemRefreshController>());
		Play.Tap("Hand");
		Play.Wait(0.05f);
		Assert.Equal(2, GameManager.Tutorial);
		var armor = DataController.ItemBags.Single();
		Assert.Equal((2, 0, 0), (armor.typeOfItem, armor.levelID, armor.typeCha));
		Play.Tap("Hand");
		Play.Wait(0.3f);
		Assert.Null(Play.Get<SystemItemRefreshController>());
		Assert.Equal(Play.Get<MenuShopController>().btnBag.position.x, Play.Get<TutorialController>().transform.position.x);
	}
}
