/*
 * Drives the shop menu's bag screen through scripted taps, then checks what the player sees and
 * what GameManager and DataController hold afterwards. Each test sets up through Open, which
 * starts a fresh session, sets the tutorial step, loads MenuShop, adds items and pets through
 * MenuShopController, taps BtnBag and waits one short step before fetching the BagController.
 * Stats, Text and It are shared readers and builders. After taps that rebuild pages, heroes or
 * equipment, the tests wait 0.05 seconds before reading.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BagTests
{
	// Enters MenuShop with these items (type, level, hero) and pets in the bag, and opens it.
	static BagController Open(int[][] items, int[] pets = null, int tutorial = 6)
	{
		Play.Start();
		// The step is set before Load, so the scene sees it from its start; the tutorial test
		// below sets 2 itself and follows the hand instead of calling Open.
		GameManager.Tutorial = tutorial;
		Play.Load("MenuShop");
		var menu = Play.Get<MenuShopController>();
		foreach (var i in items) menu.AddItemToList(i[0], i[1], i[2]);
		// A null pets argument becomes an empty array, so the loop simply does nothing.
		foreach (var p in pets ?? new int[0]) menu.AddPet(p);
		Play.Tap("BtnBag");
		// The short wait lets the tap's effects run before the controller is fetched.
		Play.Wait(0.05f);
		return Play.Get<BagController>();
	}

	/// <summary>
	/// Reads the shown text of every TexhMeshInfoPlayer mesh in order; the tests compare these
	/// eight values by position.
	/// </summary>
	static string[] Stats(BagController bag) { return bag.TexhMeshInfoPlayer.Select(t => t.shown).ToArray(); }
	static string Text(string name) { return Play.Find(name).GetComponent<tk2dTextMesh>().shown; }
	/// <summary>
	/// Builds one row in the (type, level, hero) order that Open passes to AddItemToList.
	/// </summary>
	static int[] It(int type, int level, int hero) { return new[] { type, level, hero }; }

	[Fact]
	public void OpeningTheBagFillsThePagesSorted()
	{
		// There are 24 items cycling types 0–4 and heroes 0/1, plus two pets, giving 26 entries;
		// with 20 on page one, page two shows 26 - 20 = 6 filled boxes.
		var items = Enumerable.Range(0, 24).Select(i => It(i % 5, 0, i % 2)).ToArray();
		var bag = Open(items, new[] { 3, 1 });
		var first = bag.BoxRight.Select(b => b.transform.GetChild(0).gameObject).ToArray();
		// Pets come before items and are sorted by type, so pets given as 3, 1 show as 1, 3.
		Assert.Equal(new[] { 1, 3 }, first.Take(2).Select(g => g.GetComponent<InfoPetController>().typePet));
		var types = first.Skip(2).Select(g => g.GetComponent<InfoItemController>().typeOfItem).ToArray();
		Assert.Equal(types.OrderBy(t => t), types);
		Assert.Equal("1 / 2", Text("textMeshpage"));
		// The experience bar's clip starts at -1 and moves right by Exp / maxExp[0]; for example,
		// half the needed experience gives -0.5.
		Assert.Equal(-1f + GameManager.Exp / (float)GameManager.maxExp[0], bag.clipExp.ClipRect.x);
		Play.Tap("NextPage");
		Play.Wait(0.05f);
		Assert.Equal("2 / 2", Text("textMeshpage"));
		Assert.Equal(6, bag.BoxRight.Count(b => b.transform.childCount > 0));
		Play.Tap("BackPage");
		Play.Wait(0.05f);
		Assert.Equal("1 / 2", Text("textMeshpage"));
	}

	[Fact]
	public void PetsPastTheFirstPageOpenTheNextBeforeTheItems()
	{
		// Twenty-five pets overflow the 20 boxes by five, so page two holds the pets from index 20
		// of PetBags and then all three items.
		var bag = Open(new[] { It(0, 0, 0), It(1, 0, 0), It(2, 0, 0) }, Enumerable.Repeat(0, 25).ToArray());
		Play.Tap("NextPage");
		Play.Wait(0.05f);
		var shown = bag.BoxRight.Where(b => b.transform.childCount > 0).Select(b => b.transform.GetChild(0)).ToArray();
		var pets = DataController.PetBags.Skip(20).Select(p => p.petID);
		Assert.Equal(pets, shown.Select(g => g.GetComponent<InfoPetController>()).Where(p => p != null).Select(p => p.PetID).OrderBy(i => i));
		Assert.Equal(3, shown.Count(g => g.GetComponent<InfoItemController>() != null));
	}

	[Fact]
	public void EachHeroShowsItsOwnStats()
	{
		var bag = Open(new int[0][]);
		// These are the boy's base values with nothing worn; after the swap, positions 0, 5 and 6
		// of the girl's row must match HpGirl, AtkMGGirl and DefMGGirl.
		Assert.Equal(new[] { "600", "120", "52", "10", "150", "44", "19", "6" }, Stats(bag));
		Play.Tap("Girl");
		Play.Wait(0.05f);
		Assert.Equal(new[] { "600", "46", "18", "6", "180", "142", "55", "10" }, Stats(bag));
		Assert.Equal((600f, 142, 55), (GameManager.HpGirl, GameManager.AtkMGGirl, GameManager.DefMGGirl));
		Assert.Equal("Lv.1", Text("textMeshLevel"));
	}

	[Fact]
	public void EquippingAddsTheItemToTheStatsAndDressesTheHero()
	{
		var bag = Open(new[] { It(2, 0, 0) });
		// The boy's skeleton is kept so the armor can be checked on him after equipping.
		var model = bag.BoyandGirl[0].GetComponent<Spine.Unity.SkeletonAnimation>().skeleton;
		Play.Tap("Item");
		Assert.Equal("Armor 1", Text("textMeshName"));
		Play.Tap("Equip");
		Play.Wait(0.05f);
		var id = DataController.ItemBags[0].ItemID;
		// Equipping a type-2 item writes the bag item's ID into slot 2 of indexItemBoy and sets
		// wearBoy[2] to 0.
		Assert.Equal((id, 0), (GameManager.indexItemBoy[2], GameManager.wearBoy[2]));
		// Armor 1 lifts the second value from 120 to 160 and the third from 52 to 72, the sixth by
		// 10 and the seventh by 20; the same figures land in AtkPhyBoy and DefPhyBoy.
		Assert.Equal(new[] { "600", "160", "72", "10", "150", "54", "39", "6" }, Stats(bag));
		Assert.Equal((160, 72), (GameManager.AtkPhyBoy, GameManager.DefPhyBoy));
		var worn = new System.Collections.Generic.List<Spine.Attachment>();
		// Slot 22 of the boy's skin must hold exactly one attachment, named skin5/22, while the
		// armor is on.
		model.Skin.FindAttachmentsForSlot(22, worn);
		Assert.Equal("skin5/22", worn.Single().Name);
		Play.Tap("ItemInUse");
		Play.Tap("Unequip");
		Play.Wait(0.05f);
		// Unequipping resets the slot to -1 and restores the base 120.
		Assert.Equal(-1, GameManager.indexItemBoy[2]);
		Assert.Equal("120", Stats(bag)[1]);
	}

	[Fact]
	public void TheWrongHeroOrTooLowALevelCantEquip()
	{
		// The first item is a girl's sword (hero 1) and the second a level-1 sword; neither equip
		// may take effect, and both stay in the bag.
		var bag = Open(new[] { It(0, 0, 1), It(0, 1, 0) });
		Play.Tap("Item", 1);
		Play.Tap("Equip");
		Assert.Equal(-1, GameManager.indexItemBoy[0]);
		Play.Tap("Item", 2);
		Assert.Equal("Sword 2", Text("textMeshName"));
		Play.Tap("Equip");
		Play.Wait(0.05f);
		Assert.Equal(-1, GameManager.indexItemBoy[0]);
		Assert.Equal(2, bag.BoxRight.Count(b => b.transform.childCount > 0));
	}

	[Fact]
	public void SellingGivesTheShownPriceAtEachLevel()
	{
		// Two identical items are used: one is sold as bought, and the other is upgraded first, so
		// the two sell prices can be compared.
		var bag = Open(new[] { It(1, 0, 0), It(1, 0, 0) });
		Play.Tap("Item");
		Play.Tap("Sell");
		Play.Wait(0.05f);
		Assert.Equal(21250, GameManager.totalCoin);
		Play.Tap("Item");
		Play.Tap("Upgrade");
		Play.Wait(0.05f);
		// After one upgrade the shown price is 2500, and selling must add exactly that amount.
		Assert.Equal("2500", Text("textMeshPriceSell"));
		int coins = GameManager.totalCoin;
		Play.Tap("Sell");
		Play.Wait(0.05f);
		Assert.Equal(coins + 2500, GameManager.totalCoin);
		Assert.Empty(DataController.ItemBags);
	}

	[Fact]
	public void UpgradingCostsCoinsAndJewelsAndIsRefusedWithoutThem()
	{
		Open(new[] { It(0, 0, 0) });
		var item = DataController.ItemBags[0];
		Play.Tap("Item");
		Play.Tap("Upgrade");
		// One upgrade lifts levelUpgrade to 2, leaves 19000 coins and uses the only jewel of kind
		// 0, so the next tap is refused with nothing taken.
		Assert.Equal((2, 19000, 0), (item.Information.levelUpgrade, GameManager.totalCoin, GameManager.numberJewelUP[0]));
		Assert.Equal(44, item.Information.attackphy);
		Play.Tap("Upgrade");
		Assert.Equal((2, 19000), (item.Information.levelUpgrade, GameManager.totalCoin));
		// With jewels but only 100 coins the upgrade is still refused, so both costs are required.
		GameManager.numberJewelUP[0] = 10;
		GameManager.totalCoin = 100;
		Play.Tap("Upgrade");
		Assert.Equal(2, item.Information.levelUpgrade);
	}

	[Fact]
	public void AJewelSocketCostsFiftyDiamonds()
	{
		Open(new[] { It(0, 0, 0) });
		var info = DataController.ItemBags[0].Information;
		int boxes = info.countBoxJewel;
		Play.Tap("Item");
		Play.Tap("OpenBox");
		// 100100050 equals the 100100100 diamonds the pet test starts from, less the 50 one socket
		// costs.
		Assert.Equal((boxes + 1, 100100050), (info.countBoxJewel, GameManager.totalDiamon));
		// Forty-nine diamonds is one short of the price, so the next tap must leave the socket
		// count unchanged.
		GameManager.totalDiamon = 49;
		Play.Tap("OpenBox");
		Assert.Equal(boxes + 1, info.countBoxJewel);
	}

	[Fact]
	public void ACostumeUpgradeTakesDiamondsAndSlender()
	{
		// For the type-5 item, the first upgrade is refused without Slender; with 20 the upgrade
		// uses all 20, and the diamonds drop from 100100100 to 100100090.
		Open(new[] { It(5, 0, 0) });
		var info = DataController.ItemBags[0].Information;
		Play.Tap("Item");
		Play.Tap("Upgrade");
		Assert.Equal(1, info.levelUpgrade);
		GameManager.numberSlender = 20;
		Play.Tap("Upgrade");
		Assert.Equal((2, 0, 100100090), (info.levelUpgrade, GameManager.numberSlender, GameManager.totalDiamon));
	}

	[Fact]
	public void AWornPetAddsItsBonusToThatHeroOnly()
	{
		// The worn pet goes into slot 6 of indexItemBoy and lifts the boy's fourth value from 10
		// to 11, while the girl's stays at her base 6.
		var bag = Open(new[] { It(0, 0, 0) }, new[] { 3 });
		Play.Tap("Pet");
		Play.Tap("EquipPet");
		Play.Wait(0.05f);
		Assert.Equal(0, GameManager.indexItemBoy[6]);
		Assert.Equal("11", Stats(bag)[3]);
		Play.Tap("Girl");
		Play.Wait(0.05f);
		Assert.Equal("6", Stats(bag)[3]);
		Play.Tap("Boy");
		Play.Wait(0.05f);
		Play.Tap("PetInUse");
		Play.Tap("UnequipPet");
		Play.Wait(0.05f);
		Assert.Equal(-1, GameManager.indexItemBoy[6]);
		Assert.Equal("10", Stats(bag)[3]);
	}

	[Fact]
	public void PetAndJewelBonusesRaiseTheirOwnStats()
	{
		var bag = Open(new[] { It(4, 0, 0) }, new[] { 1 });
		// With jewels 2, 3 and 4 on a worn type-4 item plus pet 1, the boy's row goes from
		// 600/120/150/10 to 920/161/204/11 in the changed positions.
		DataController.ItemBags[0].Information.jewel1 = 2;
		DataController.ItemBags[0].Information.jewel2 = 3;
		DataController.ItemBags[0].Information.jewel3 = 4;
		Play.Tap("Item");
		Play.Tap("Equip");
		Play.Tap("Pet");
		Play.Tap("EquipPet");
		Play.Wait(0.05f);
		Assert.Equal(new[] { "920", "161", "52", "10", "204", "54", "19", "11" }, Stats(bag));
		Assert.Equal((161, 11, 204), (GameManager.AtkPhyBoy, GameManager.DodgeBoy, GameManager.ManaBoy));
		// A second type-4 item for the girl is made worn by writing its ID into indexItemGirl[4]
		// directly, not through Equip.
		Play.Get<MenuShopController>().AddItemToList(4, 0, 1);
		var girls = DataController.ItemBags.Last().Information;
		(girls.jewel1, girls.jewel2, girls.jewel3, girls.jewel4) = (2, 6, 6, 0);
		GameManager.indexItemGirl[4] = DataController.ItemBags.Last().ItemID;
		Play.Tap("Girl");
		Play.Wait(0.05f);
		// Against her base row, hp rises by 200, the second value by 10, the fifth by 50, the
		// sixth by 41 and the last by 6; the boy's pet adds nothing here.
		Assert.Equal(new[] { "800", "56", "18", "6", "230", "183", "55", "16" }, Stats(bag));
	}

	[Fact]
	public void APetIsSoldEvolvedAndGivenAutoLootForDiamonds()
	{
		// On the type-2 pet, evolving and auto-loot cost 250 diamonds in all and raise levelID and
		// isAuto to 1.
		Open(new int[0][], new[] { 0, 2 });
		var pet = DataController.PetBags.First(p => p.typePet == 2);
		Play.Tap("Pet", 2);
		Play.Tap("Evolve");
		Play.Tap("EvolvePet");
		Play.Tap("Auto");
		Assert.Equal((1, 1, 100100100 - 250), (pet.levelID, pet.isAuto, GameManager.totalDiamon));
		// With 40 diamonds both actions are refused on the other pet, and nothing is spent.
		GameManager.totalDiamon = 40;
		Play.Tap("Pet", 1);
		Play.Tap("Evolve");
		Play.Tap("EvolvePet");
		Play.Tap("Auto");
		Assert.Equal((0, 0, 40), (DataController.PetBags[0].levelID, DataController.PetBags[0].isAuto, GameManager.totalDiamon));
		Play.Tap("CloseEvolve");
		Play.Tap("SellPet");
		Play.Wait(0.05f);
		// Selling the selected pet gives 30000 coins and leaves one pet.
		Assert.Equal((30000, 1), (GameManager.totalCoin, DataController.PetBags.Count));
	}

	[Fact]
	public void TheCostumeToggleMaxClothesAndClose()
	{
		var bag = Open(new[] { It(5, 0, 0) });
		// The costume checkbox stays hidden until a costume is worn; it then shows checked, and
		// tapping Costume clears both the check and isClotheTTBoy.
		Assert.False(bag.checkBox.activeSelf);
		Play.Tap("Item");
		Play.Tap("Equip");
		Play.Wait(0.05f);
		Assert.True(bag.checkBox.activeSelf);
		Assert.True(bag.check.activeSelf);
		Play.Tap("Costume");
		Assert.False(GameManager.isClotheTTBoy);
		Assert.False(bag.check.activeSelf);
		Play.Tap("MaxClothes");
		// MaxClothes moves the max-clothes panel to x 0, and CloseBag then hides the whole bag.
		Assert.Equal(0f, bag.systemClothesMax.transform.localPosition.x);
		Play.Tap("CloseBag");
		Assert.False(bag.gameObject.activeSelf);
	}

	[Fact]
	public void TheTutorialHandLeadsThroughEquipAndUpgrade()
	{
		// The test starts at tutorial step 2 without Open, so the bag is reached only by following
		// the hand.
		Play.Start();
		GameManager.Tutorial = 2;
		Play.Load("MenuShop");
		var menu = Play.Get<MenuShopController>();
		menu.AddItemToList(2, 0, 0);
		menu.AddItemToList(0, 0, 1);
		// Eight hand taps cover the guided run: the boy wears the type-2 item, the girl the type-0
		// item, which is upgraded once, and the tutorial ends at step 4 with the bag closed and
		// the hand over the skill button.
		for (int step = 0; step < 8; step++)
		{
			Play.Tap("Hand");
			Play.Wait(0.05f);
		}
		Assert.Equal(DataController.ItemBags.First(i => i.typeOfItem == 2).ItemID, GameManager.indexItemBoy[2]);
		var staff = DataController.ItemBags.First(i => i.typeOfItem == 0);
		Assert.Equal((staff.ItemID, 2), (GameManager.indexItemGirl[0], staff.Information.levelUpgrade));
		Assert.Equal(4, GameManager.Tutorial);
		Assert.False(Play.Get<MenuShopController>().bag.activeSelf);
		Assert.Equal(menu.btnSkill.position.x, Play.Get<TutorialController>().transform.position.x);
	}
}
