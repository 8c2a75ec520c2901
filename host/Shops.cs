// The boards MenuShop's lower buttons open (skills, potions, the shop, the refresh shop, the
// costume exchange, the jewel bag) and their popups, as their prefab files would hold them.
using UnityEngine;
using static Build;

static class Shops
{
	public static void Register()
	{
		Resources.builders["MenuShop/0"] = Skills;
		Resources.builders["MenuShop/2"] = Potions;
		Resources.builders["MenuShop/3"] = Shop;
		Resources.builders["MenuShop/4"] = Refresh;
		Resources.builders["MenuShop/5"] = Costumes;
		Resources.builders["MenuShop/6"] = Jewels;
		Resources.builders["MenuShop/DialogSuccess"] = Success;
	}

	/// <summary>
	/// Builds a button that sends method to target and stores index on its IndexController. A row
	/// of same-named buttons with one shared handler is then told apart only by that index.
	/// </summary>
	static IndexController Indexed(string name, Transform parent, GameObject target, string method, int index)
	{
		var b = Button<IndexController>(name, parent, target, method);
		b.index = index;
		return b;
	}

	static Object Skills()
	{
		var g = Obj("Skills");
		var s = g.AddComponent<SkillController>();
		s.board = Obj("board", g.transform);
		// The tab pairs by index, 0 boy and 1 girl: the On object shows the chosen tab, and the
		// OFF object is the clickable tab carrying its index.
		s.btnSkillON = Many(2, i => Obj(i == 0 ? "BoyTabOn" : "GirlTabOn", s.board.transform));
		s.btnSkillOFF = Many(2, i => Indexed(i == 0 ? "BoyTab" : "GirlTab", s.board.transform, g, "OnclickBtnAll", i).gameObject);
		s.systemSkill = Many(2, i => Obj(i == 0 ? "BoySkills" : "GirlSkills", s.board.transform));
		// The board opens on the boy tab. The girl's skill panel and on-tab are hidden, and so is
		// the boy's clickable tab.
		s.systemSkill[1].SetActive(false);
		s.btnSkillOFF[0].SetActive(false);
		s.btnSkillON[1].SetActive(false);
		string[] hero = { "Boy", "Girl" };
		// Both heroes get the same six-row layout under their own panel. h only picks which set of
		// SkillController fields receives the arrays.
		for (int h = 0; h < 2; h++)
		{
			var panel = s.systemSkill[h].transform;
			// The message name differs per hero, e.g. OnclickBuySkillGirl when h is 1. Each of the
			// six buttons carries its row index 0..5, while its text meshes are named with that
			// index, e.g. LevelGirl3.
			var buy = Many(6, i => Indexed("Buy" + hero[h] + "Skill", panel, g, "OnclickBuySkill" + hero[h], i).gameObject);
			var level = Many(6, i => Add<tk2dTextMesh>("Level" + hero[h] + i, panel));
			var progress = Many(6, i => Add<tk2dTextMesh>("Progress" + hero[h] + i, panel));
			var des = Many(6, i => Add<tk2dTextMesh>("Des" + hero[h] + i, panel));
			var name = Many(6, i => Add<tk2dTextMesh>("Name" + hero[h] + i, panel));
			if (h == 0) { s.btnBuySkillBoy = buy; s.textMeshLevelSkillBoy = level; s.textMeshProgressSkillBoy = progress; s.textMeshDesSkillBoy = des; s.textMeshnameSkillBoy = name; }
			else { s.btnBuySkillGirl = buy; s.textMeshLevelSkillGirl = level; s.textMeshProgressSkillGirl = progress; s.textMeshDesSkillGirl = des; s.textMeshnameSkillGirl = name; }
		}
		s.btnClose = Button("Close", s.board.transform, g, "OnclickClose").transform;
		return g;
	}

	static Object Potions()
	{
		var g = Obj("Potions");
		var p = g.AddComponent<ShopHealthManaController>();
		p.board = Obj("board", g.transform);
		// The eight potion buttons are kept in no field. They share one name and handler and
		// differ only by index 0..7.
		for (int i = 0; i < 8; i++) Indexed("BuyPotion", p.board.transform, g, "OnclickBuy", i);
		p.scroll = Add<tk2dUIScrollbar>("Scroll", p.board.transform);
		// When scrolled, the scrollbar sends SettextPercent to the root object that holds the
		// ShopHealthManaController.
		p.scroll.SendMessageTarget = g;
		p.scroll.SendMessageOnScrollMethodName = "SettextPercent";
		Button("Close", p.board.transform, g, "OnclickClose");
		Fill(p);
		return g;
	}

	static Object Shop()
	{
		var g = Obj("Shop");
		var s = g.AddComponent<ShopController>();
		s.board = Obj("board", g.transform);
		string[] tabs = { "Packs", "Coins", "Diamonds" };
		// Three parallel arrays by tab index (0 packs, 1 coins, 2 diamonds). Entries of btnOn,
		// btnOFF and systemShopAll with the same index belong together.
		s.btnOn = Many(3, i => Obj(tabs[i] + "On", s.board.transform));
		s.btnOFF = Many(3, i => Indexed(tabs[i], s.board.transform, g, "OnclickBtnShop", i).gameObject);
		s.systemShopAll = Many(3, i => Obj(tabs[i] + "Board", s.board.transform));
		// MenuShop.Special builds each of the six pack offers with its index, and each offer is
		// then moved under the packs board.
		for (int i = 0; i < 6; i++) MenuShop.Special("Pack" + i, i).transform.parent = s.systemShopAll[0].transform;
		// The coin and diamond boards get their own controllers, each pointing back to the
		// ShopController through shopCon. Their buy buttons send to those controllers rather than
		// to the root.
		var coins = s.systemShopAll[1].AddComponent<ShopChangeCoinController>();
		coins.shopCon = s;
		for (int i = 0; i < 4; i++) Indexed("BuyCoin", s.systemShopAll[1].transform, coins.gameObject, "OnclickBuyCoin", i);
		var diamonds = s.systemShopAll[2].AddComponent<ShopDiamonController>();
		diamonds.shopCon = s;
		for (int i = 0; i < 4; i++) Indexed("BuyDiamond", s.systemShopAll[2].transform, diamonds.gameObject, "OnclickBuyDiamon", i);
		Button("Close", s.board.transform, g, "OnclickClose");
		return g;
	}

	static Object Refresh()
	{
		var g = Obj("RefreshShop");
		var r = g.AddComponent<SystemItemRefreshController>();
		r.board = Obj("board", g.transform);
		// Four offers, each knowing its index and its owner r. Only the first offer's buy button
		// is kept as r.btnBuy.
		r.itemBN = Many(4, i =>
		{
			var offer = Add<ItemRefresh>("Offer" + i, r.board.transform);
			offer.indexBuy = i;
			offer.itemRefresh = r;
			offer.textMeshInfo = Many(6, k => Add<tk2dTextMesh>("Info" + k, offer.transform));
			// Each Value mesh is a child of the Info mesh with the same k, so textMeshInfoTrust[k]
			// pairs with textMeshInfo[k].
			offer.textMeshInfoTrust = Many(6, k => Add<tk2dTextMesh>("Value" + k, offer.textMeshInfo[k].transform));
			var buy = Button("BuyOffer", offer.transform, offer.gameObject, "OnclickBtnBuy");
			if (i == 0) r.btnBuy = buy.transform;
			Fill(offer);
			return offer.gameObject;
		});
		Button("Refresh", r.board.transform, g, "Onclickrefresh");
		r.btnClose = Button("Close", r.board.transform, g, "OnclickClose").transform;
		return g;
	}

	static Object Costumes()
	{
		var g = Obj("Costumes");
		var c = g.AddComponent<ChangeCharacterController>();
		c.board = Obj("board", g.transform);
		// Four exchange buttons, indexed 0..3, all send OnclickChangeCharacter to the root.
		for (int i = 0; i < 4; i++) Indexed("Exchange", c.board.transform, g, "OnclickChangeCharacter", i);
		Button("Close", c.board.transform, g, "OnclickClose");
		Fill(c);
		return g;
	}

	static Object Jewels()
	{
		var g = Obj("JewelBag");
		var b = g.AddComponent<BagJewelController>();
		// Slot holders, named with their index: 12 on the left and 25 on the right.
		b.BoxItemLeft = Many(12, i => Obj("BoxItemLeft" + i, g.transform));
		b.BoxRight = Many(25, i => Obj("BoxRight" + i, g.transform));
		b.ItemCraft = Asset("ItemCraft", i => Icon<ItemCraft>(i, "OnclickMyseft"));
		// Unlike the other four assets, ItemNotCraft gets its ItemCraft through a plain Fill, with
		// no click message wired.
		b.ItemNotCraft = Asset("ItemNotCraft", i => Fill(i.AddComponent<ItemCraft>()));
		b.jewel = Asset("Jewel", i => Icon<JewelController>(i, "OnclickJewel"));
		b.jewelIncrease = Asset("JewelIncrease", i => Icon<JewelIncreaseController>(i, "OnclickJewel"));
		b.jewelEquiped = Asset("JewelEquiped", i => Icon<JewelEquiped>(i, "OnclickJewel"));
		b.BoxItem = Obj("BoxItem", g.transform);
		b.boxJewels = Many(4, i => Obj("boxJewel" + i, g.transform));
		b.Dialog = Obj("Dialog", g.transform);
		var d = b.Dialog.transform;
		b.btnEquip = Button("Craft", d, g, "OnclickCraftJewel").gameObject;
		b.btnUnequip = Button("Unsocket", d, g, "OnclickUneEquip").gameObject;
		b.btnIncrease = Button("Use", d, g, "OnclickIncrease").gameObject;
		b.Sell = Obj("Sell", d);
		b.BtnSell = Button("SellJewel", b.Sell.transform, g, "OnclickSellJewel").gameObject;
		b.Qlt = Obj("Qlt", d);
		// Substring(7) drops the leading "Onclick", so the buttons are named Back, Next and
		// NextBackBoyGirl and send their full method names.
		foreach (var m in new[] { "OnclickBack", "OnclickNext", "OnclickNextBackBoyGirl" }) Button(m.Substring(7), b.Qlt.transform, g, m);
		Button("CloseDialog", d, g, "OnclickCloseDialog");
		// Sets six public fields by reflection, naming each mesh after its field; only
		// textMeshpriceSell goes under Sell, the rest under the dialog. A renamed or non-public
		// field makes GetField return null, and SetValue then throws.
		foreach (var f in new[] { "textMeshNameJewel", "textMeshpriceSell", "textMeshMaxQlt", "textMeshQlt", "textMeshBoyGirl", "textMeshDes" })
			typeof(BagJewelController).GetField(f).SetValue(b, Add<tk2dTextMesh>(f, f == "textMeshpriceSell" ? b.Sell.transform : d));
		b.spriteJewel = Add<tk2dSprite>("spriteJewel", d);
		b.spriteCoinanDiamond = Add<tk2dSprite>("spriteCoinanDiamond", b.Sell.transform);
		// The dialog is hidden only after all its children and fields are in place.
		b.Dialog.SetActive(false);
		// This Close sits on the bag's root, outside the dialog that CloseDialog closes.
		Button("Close", g.transform, g, "OnclickClose");
		return g;
	}

	static Object Success()
	{
		var g = Obj("DialogSuccess");
		Fill(g.AddComponent<DialogSuccessController>());
		Button("Ok", g.transform, g, "OnClickOk");
		return g;
	}
}
