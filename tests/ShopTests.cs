/*
 * Opens the shop scene from a fresh state, with 20000 coins and 100100100 diamonds, and checks
 * each tab's purchases. Open sets the tutorial step, loads MenuShop, optionally taps one lower tab
 * and waits before returning the menu controller. Most tests buy once with enough currency, then
 * cut the balance and check that a second buy changes nothing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	static MenuShopController Open(string lower)
	{
		Play.Start();
		GameManager.Tutorial = 6;
		Play.Load("MenuShop");
		if (lower != null) Play.Tap(lower);
		Play.Wait(0.3f);
		return Play.Get<MenuShopController>();
	}

	[Fact]
	public void ASkillIsBoughtForCoinsAndRefusedWithout()
	{
		// Button 2 raises boy skill slot 1 to level 1; with no coins the girl's skill stays at 0
		// and, a frame later, the coin text loses its green channel.
		var menu = Open("BtnSkill");
		Play.Tap("BuyBoySkill", 2);
		Assert.Equal(1, GameManager.levelSkillBoy[1]);
		Assert.True(GameManager.totalCoin < 20000);
		Play.Tap("GirlTab");
		GameManager.totalCoin = 0;
		Play.Tap("BuyGirlSkill", 1);
		Assert.Equal(0, GameManager.levelSkillGirl[0]);
		Play.Wait(0.1f);
		Assert.Equal(0f, menu.textMeshcoin.color.g);
		Play.Tap("Close");
		Play.Wait(0.3f);
		Assert.Null(Play.Get<SkillController>());
	}

	[Fact]
	public void PotionsAreBoughtForCoinsOrDiamondsAndThePercentIsSet()
	{
		Open("BtnPotion");
		Play.Tap("BuyPotion", 1);
		Play.Tap("BuyPotion", 8);
		// Buttons 1 and 8 together spend 450 coins and 150 diamonds, leaving 1600 health and
		// 301000 mana potions.
		Assert.Equal((1600, 301000, 19550, 100100100 - 150), (GameManager.totalbottleHealth, GameManager.totalbottleMana, GameManager.totalCoin, GameManager.totalDiamon));
		GameManager.totalCoin = 0;
		Play.Tap("BuyPotion", 2);
		// With no coins button 2 buys nothing, so mana stays at 301000.
		Assert.Equal(1000 + 300000, GameManager.totalbottleMana);
		// A scroll value of 0.35 is stored as 35 percent and shown a frame later.
		Assert.True(GameHost.Send("Scroll", "set_Value", new[] { 0.35f }));
		Assert.Equal(35f, GameManager.percentRecover);
		Play.Wait(0.05f);
		Assert.Contains("text textMeshPercent: 35%", GameHost.Look());
	}

	[Fact]
	public void TheHostsSendReachesNoPurchasesReward()
	{
		Open("BtnShop");
		// Both commands come back refused and add no pet or item.
		Assert.StartsWith("refused", GameHost.Execute("send Pack3 AddPet 0"));
		Assert.StartsWith("refused", GameHost.Execute("send Pack0 AddItemToList 0 5 0"));
		Play.Wait(0.1f);
		Assert.Empty(DataController.PetBags);
		Assert.Empty(DataController.ItemBags);
	}

	[Fact]
	public void DiamondsExchangeForCoinsAndAreRefusedWithout()
	{
		Open("AddCoin");
		Play.Tap("BuyCoin", 1);
		// One exchange turns 50 diamonds into 40000 more coins, and mission slot 6 holds 60000;
		// with 10 diamonds the next changes nothing.
		Assert.Equal((60000, 100100050), (GameManager.totalCoin, GameManager.totalDiamon));
		Assert.Equal(60000, GameManager.progressMision[6]);
		Play.Wait(0.05f);
		Assert.NotNull(Play.Get<DialogSuccessController>());
		Play.Tap("Ok");
		GameManager.totalDiamon = 10;
		Play.Tap("BuyCoin", 1);
		Assert.Equal((60000, 10), (GameManager.totalCoin, GameManager.totalDiamon));
	}

	[Fact]
	public void PacksAndDiamondsAreDeclinedByTheStore()
	{
		Open("AddDiamond");
		Assert.True(Play.Find("DiamondsBoard").activeSelf);
		Play.Tap("BuyDiamond", 4);
		Play.Tap("Packs");
		for (int i = 1; i <= 6; i++) Play.Tap("Buy", i);
		Play.Wait(0.1f);
		// No diamond or pack button changes currency or bags.
		Assert.Equal((20000, 100100100), (GameManager.totalCoin, GameManager.totalDiamon));
		Assert.Empty(DataController.ItemBags);
		Assert.Empty(DataController.PetBags);
	}

	[Fact]
	public void TheRefreshShopKeepsItsOffersSellsThemAndRefreshesForCoins()
	{
		Open("BtnItem");
		var offers = DataController.ItemRefresh.ToList();
		// At the starting level there are four offers, all below level 2, kept across closing and
		// reopening.
		Assert.Equal(4, offers.Count);
		Assert.All(offers, o => Assert.True(o.levelID < 2));
		Play.Tap("Close");
		Play.Wait(0.3f);
		Play.Tap("BtnItem");
		Play.Wait(0.3f);
		Assert.Equal(offers, DataController.ItemRefresh);
		Play.Tap("BuyOffer");
		Assert.Equal(20000 - offers[0].Information.priceBuy, GameManager.totalCoin);
		Assert.Equal(offers[0].Information.name, DataController.ItemBags.Single().Information.name);
		GameManager.totalCoin = 20000;
		// A refresh costs 20000 coins: from 20000 it leaves 0 and draws new offers; at 0 it keeps
		// them, and the next purchase is refused.
		Play.Tap("Refresh");
		Assert.Equal(0, GameManager.totalCoin);
		Assert.NotSame(offers[0], DataController.ItemRefresh[0]);
		var kept = DataController.ItemRefresh[0];
		Play.Tap("Refresh");
		Assert.Same(kept, DataController.ItemRefresh[0]);
		Play.Tap("BuyOffer");
		Assert.Single(DataController.ItemBags);
	}

	[Fact]
	public void HighLevelOffersCostDiamonds()
	{
		Play.Start();
		GameManager.Tutorial = 6;
		GameManager.lvBoy = 85;
		Play.Load("MenuShop");
		Play.Tap("BtnItem");
		Play.Wait(0.3f);
		var offer = DataController.ItemRefresh[0];
		// At boy level 85 the first offer is level 4 or more and costs diamonds; with 100 diamonds
		// a second purchase is refused.
		Assert.True(offer.levelID >= 4);
		Play.Tap("BuyOffer");
		Assert.Equal((20000, 100100100 - offer.Information.priceBuy), (GameManager.totalCoin, GameManager.totalDiamon));
		GameManager.totalDiamon = 100;
		Play.Tap("BuyOffer");
		Assert.Single(DataController.ItemBags);
	}

	[Fact]
	public void AJewelIsSocketedIntoTheFirstFreeSocketAndRefusedOtherwise()
	{
		var menu = Open(null);
		menu.AddItemToList(0, 0, 0);
		var info = DataController.ItemBags[0].Information;
		// The item gets one socket and is equipped in boy slot 0, with two kind-2 jewels in stock.
		info.countBoxJewel = 1;
		GameManager.indexItemBoy[0] = DataController.ItemBags[0].ItemID;
		GameManager.JewelCraft[2] = 2;
		Play.Tap("BtnJewel");
		Play.Wait(0.05f);
		Play.Tap("Jewel");
		// Crafting before choosing the item gives notice type 0; after ItemCraft the jewel fills
		// jewel1, stock drops to 1 and boy attack becomes 161.
		Play.Tap("Craft");
		Assert.Equal(0, Play.Get<NotificeController>().type);
		Play.Tap("ItemCraft");
		Play.Tap("Jewel");
		Play.Tap("Craft");
		Assert.Equal((2, 1), (info.jewel1, GameManager.JewelCraft[2]));
		Assert.Equal(GameManager.AtkPhyBoy, 120 + 40 + 1);
		Play.Wait(0.05f);
		// No free socket is left, so jewel2 stays -1, stock stays 1 and the notice is type 1.
		Play.Tap("Jewel");
		Play.Tap("Craft");
		Assert.Equal((-1, 1), (info.jewel2, GameManager.JewelCraft[2]));
		Assert.Equal(1, Engine.AllObjects().Last(g => g.GetComponent<NotificeController>() != null).GetComponent<NotificeController>().type);
	}

	[Fact]
	public void JewelsAreSoldUnsocketedForDiamondsAndIncreaseGemsUsed()
	{
		var menu = Open(null);
		menu.AddItemToList(0, 0, 0);
		var info = DataController.ItemBags[0].Information;
		info.countBoxJewel = 1;
		info.jewel1 = 5;
		GameManager.indexItemBoy[0] = DataController.ItemBags[0].ItemID;
		GameManager.JewelCraft[1] = 3;
		GameManager.numberJewelIncrease[4] = 3;
		Play.Tap("BtnJewel");
		Play.Wait(0.05f);
		Play.Tap("Jewel");
		Play.Tap("SellJewel");
		// Selling the stack of three kind-1 jewels adds 2700 coins and empties it.
		Assert.Equal((22700, 0), (GameManager.totalCoin, GameManager.JewelCraft[1]));
		Play.Tap("ItemCraft");
		Play.Wait(0.05f);
		Play.Tap("JewelEquiped");
		Play.Tap("Unsocket");
		Assert.Equal((-1, 100100090), (info.jewel1, GameManager.totalDiamon));
		Play.Wait(0.05f);
		Play.Tap("JewelIncrease");
		Assert.DoesNotContain("textMeshpriceSell", GameHost.Look());
		Play.Tap("Next");
		Play.Tap("NextBackBoyGirl");
		// Use on the girl's side takes kind 4 from 3 to 1, giving the girl 2 while the boy keeps
		// 0.
		Play.Tap("Use");
		Assert.Equal((2, 0, 1), (GameManager.IJewelGirl[4], GameManager.IJewelBoy[4], GameManager.numberJewelIncrease[4]));
		Play.Tap("Close");
		Play.Wait(0.05f);
		Assert.Null(Play.Get<BagJewelController>());
	}

	[Fact]
	public void ACostumeIsExchangedForSlenderOrCandy()
	{
		Open("BtnCostume");
		Play.Tap("Exchange", 1);
		Assert.Empty(DataController.ItemBags);
		GameManager.numberCandy = 100;
		// Exchange 1 adds nothing; with 100 candy, Exchange 4 gives a level 1 costume of item type
		// 5 for character type 1 and spends all 100.
		Play.Tap("Exchange", 4);
		var costume = DataController.ItemBags.Single();
		Assert.Equal((5, 1, 1, 0), (costume.typeOfItem, costume.levelID, costume.typeCha, GameManager.numberCandy));
		Play.Wait(0.05f);
		Assert.Contains("text textMeshCandy: 0", GameHost.Look());
		Play.Tap("Close");
		Play.Wait(0.3f);
		Assert.Null(Play.Get<ChangeCharacterController>());
	}
}
