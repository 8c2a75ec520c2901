// The hub: the MenuShop scene and the prefabs its buttons open, as Unity's scene and prefab files
// would hold them.
using UnityEngine;
using static Build;

static class MenuShop
{
	/// <summary>
	/// btnSkill takes index 0 and btnItem index 4. Each button's IndexController index is its place
	/// in this array.
	/// </summary>
	public static readonly string[] lower = { "BtnSkill", "BtnMission", "BtnPotion", "BtnShop", "BtnItem", "BtnCostume", "BtnJewel" };

	public static void Register()
	{
		Engine.scenes["MenuShop"] = Scene;
		Resources.builders["MenuShop/1"] = Missions;
		Resources.builders["MenuShop/SystemGift"] = Gift;
		Resources.builders["MenuShop/SystemVIP"] = () => Special("SystemVIP", 6);
		Resources.builders["Tutorial"] = Tutorial;
		Resources.builders["Notifice"] = () =>
		{
			var g = Obj("Notifice");
			g.AddComponent<tk2dSlicedSprite>();
			Fill(g.AddComponent<NotificeController>());
			return g;
		};
	}

	static void Scene()
	{
		var g = Obj("MenuShop");
		var m = g.AddComponent<MenuShopController>();
		Add<Camera>("Main Camera").gameObject.AddComponent<CameraMenuShopController>();
		var maps = Many(5, i =>
		{
			// The target is set after creation so OnclickMySeft reaches the MapController on the
			// map itself. Maps sit 2 units apart, from Map0 at x 0 to Map4 at x 8.
			var map = Button<MapController>("Map" + i, g.transform, null, "OnclickMySeft");
			map.GetComponent<tk2dUIItem>().sendMessageTarget = map.gameObject;
			map.idMap = i;
			map.transform.localPosition = new Vector3(i * 2f, 0, 0);
			return Fill(map);
		});
		// The endless button sends its message to Map0's object, not to the menu.
		Button("MapEndless", g.transform, maps[0].gameObject, "OnclickMapEndLess");
		// The boss marker is a child of the last map.
		Add<MapBossController>("BossMarker", maps[4].transform);
		m.Map1 = maps[0].transform;
		m.posEffect = System.Array.ConvertAll(maps, x => x.transform);
		var buttons = Many(lower.Length, i =>
		{
			var b = Button<IndexController>(lower[i], g.transform, g, "OnclickBtnLower");
			b.index = i;
			return b.transform;
		});
		m.btnSkill = buttons[0];
		m.btnItem = buttons[4];
		m.btnBag = Button("BtnBag", g.transform, g, "OnclickBag").transform;
		foreach (var msg in new[] { "OnclickAddCoin", "OnclickAddDiamond", "Onclickback", "OnclickRate", "OnClickRank" })
			Button(msg.Substring(7), g.transform, g, msg);
		m.btnVIP = Button("VIP", g.transform, g, "OnclickVIP").gameObject;
		m.Gift = Obj("GiftBox", g.transform);
		m.gift = Button("Gift", m.Gift.transform, g, "OnclickGift").gameObject;
		m.pointRed = Obj("pointRed", g.transform);
		m.pointRed.AddComponent<tk2dSprite>();
		m.pointRed.AddComponent<PointRed>();
		// The bag is built before Fill(m), so Fill keeps it and does not make a blank "bag" child.
		m.bag = Bag.Make(m);
		Fill(m);
	}

	static Object Missions()
	{
		var g = Obj("Missions");
		// Achievements has 33 missions and no prefix. Daily has 35, and its buttons are named
		// DailyMission and DailyReceive.
		Panel(Add<MissionSystemController>("Achievements", g.transform), "", 33);
		Panel(Add<MissionDailyController>("Daily", g.transform), "Daily", 35);
		return g;
	}

	// A missions panel: one button a mission (IndexController), its name, received mark and red
	// dot, the receive button, the reward icons and texts.
	static void Panel<T>(T c, string prefix, int n) where T : MonoBehaviour
	{
		var g = c.gameObject;
		var buttons = Many(n, i =>
		{
			var b = Button<IndexController>(prefix + "Mission", g.transform, g, "OnclickMission");
			b.index = i;
			return b.gameObject;
		});
		// Fields are set by name at run time because T is only known to be a MonoBehaviour. A
		// missing field raises a binder error there, not at compile time.
		dynamic d = c;
		d.btnMission = buttons;
		d.textMeshNameAllMission = Many(n, i => Add<tk2dTextMesh>("Name", buttons[i].transform));
		d.received = Many(n, i => Obj("received", buttons[i].transform));
		d.pointRed = Many(n, i => Obj("pointRed", buttons[i].transform));
		d.btnReceive = Button(prefix + "Receive", g.transform, g, "OnclickReceive").gameObject;
		d.BonusItem = Many(3, i => Obj("BonusItem" + i, g.transform));
		// The casts are needed because elements read back through dynamic have no static type.
		d.spriteItem = Many(3, i => ((GameObject)d.BonusItem[i]).AddComponent<tk2dSprite>());
		d.textMeshNumberbonus = Many(3, i => Add<tk2dTextMesh>("Number" + i, ((GameObject)d.BonusItem[i]).transform));
		Fill(c);
	}

	static Object Gift()
	{
		var g = Obj("SystemGift");
		var s = g.AddComponent<SystemGiftController>();
		Fill(s);
		// board is not set above, so it comes from Fill; the buttons can only be added after it.
		Button("OK", s.board.transform, g, "OnClickOK");
		Button("NO", s.board.transform, g, "OnclickNO");
		return g;
	}

	// A pack board (ShopSpecialController) with its buy button; the VIP board can also restore and close.
	public static GameObject Special(string name, int type)
	{
		var g = Obj(name);
		var s = g.AddComponent<ShopSpecialController>();
		s.typeBoard = type;
		Fill(s);
		Button("Buy", s.board.transform, g, "OnclickBuy");
		// Boards below type 6 get only Buy. The VIP board, type 6, also gets Restore and Close.
		if (type < 6) return g;
		Button("Restore", s.board.transform, g, "RestorePurrchase");
		Button("Close", s.board.transform, g, "OnclickClose");
		return g;
	}

	static Object Tutorial()
	{
		var g = Obj("Tutorial");
		// The Hand button's BoxCollider is handed to the tutorial as _box.
		g.AddComponent<TutorialController>()._box = Button("Hand", g.transform, g, "OnclickHandtutorial").GetComponent<BoxCollider>();
		return g;
	}
}
