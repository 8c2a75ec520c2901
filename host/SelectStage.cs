// Stage selection: the SelectStage scene and its prefabs, as Unity's scene and prefab files would
// hold them.
using Spine.Unity;
using UnityEngine;
using static Build;

/// <summary>
/// Key numbers follow MenuShop's index for each lower board. The dialog key builds the success
/// popup.
/// </summary>
static class SelectStage
{
	public static void Register()
	{
		Engine.scenes["SelectStage"] = Scene;
		Resources.builders["SelectStage/Stage"] = Stage;
		Resources.builders["SelectStage/Battle"] = Battle;
	}

	static void Scene()
	{
		Add<Camera>("Main Camera");
		var panel = Obj("Map");
		var bg = Add<Background>("Background", panel.transform);
		bg.pointMid = Obj("pointMid", panel.transform).transform;
		// BonusMap sends OnclickMapAn to the Background component's object, which is a child of
		// the panel, not to the panel itself.
		Button("BonusMap", panel.transform, bg.gameObject, "OnclickMapAn");
		Obj("Info", null, "Info");
	}

	static Object Stage()
	{
		var s = Button<StageController>("Stage", null, null, "OnclickMySeft");
		// The button is built without a target and then pointed at its own object, so
		// OnclickMySeft reaches the StageController on it.
		s.GetComponent<tk2dUIItem>().sendMessageTarget = s.gameObject;
		s.Sprite = s.GetComponent<tk2dSprite>();
		return Fill(s).gameObject;
	}

	static Object Battle()
	{
		var g = Obj("BattlePreview");
		var b = g.AddComponent<BattleController>();
		Fill(b);
		// btnBattle keeps the Battle button's transform. Both buttons sit on the board but send to
		// the root object.
		b.btnBattle = Button("Battle", b.board.transform, g, "Onclickbattle").transform;
		Button("Close", b.board.transform, g, "OnclickClose");
		b.spriteBonus = Asset("Bonus", x => x.AddComponent<tk2dSprite>());
		return g;
	}
}
