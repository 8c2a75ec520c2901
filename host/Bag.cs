// The bag of the MenuShop scene: its slots and pages, the dressed hero models, the item and pet
// dialogs and the icon prefabs, as the scene and its prefabs would hold them.
using Spine.Unity;
using UnityEngine;
using static Build;

/// <summary>
/// Builds the MenuShop bag under the menu controller. Make is the entry point, and Hero, Icon,
/// ItemDialog and PetDialog are helpers it calls in order.
/// </summary>
static class Bag
{
	public static GameObject Make(MenuShopController menu)
	{
		// The bag is a child of the menu's transform, and every object made below hangs under it
		// or under one of its children.
		var g = Obj("bag", menu.transform);
		var b = g.AddComponent<BagController>();
		b.MenuShopCon = menu;
		// Array fields are assigned here because Fill only makes single GameObject, Transform and
		// component fields, not arrays. Many(7, …) gives BG_item0 to BG_item6.
		b.BG_item = Many(7, i => Obj("BG_item" + i, g.transform));
		b.BoxRight = Many(20, i => Obj("BoxRight" + i, g.transform));
		// These four are prefabs, not scene children. Only Item gets a tag ("itemNotUse"); the
		// other three pass none, so Icon leaves their tag alone.
		b.Item = Icon<InfoItemController>("Item", "OnclickItem", "itemNotUse");
		b.ItemInUse = Icon<ItemInUse>("ItemInUse", "OnclickMyseft");
		b.Pet = Icon<InfoPetController>("Pet", "OnclickMyseft");
		b.PetInUse = Icon<PetInUse>("PetInUse", "OnclickMyseft");
		// In each paired array (ON marks, OFF buttons, models, Max objects), index 0 is the boy
		// and 1 the girl.
		b.btnBoyandGirlON = Many(2, i => Obj(i == 0 ? "BoyOn" : "GirlOn", g.transform));
		b.btnBoyandGirlOFF = Many(2, i =>
		{
			// Both OFF buttons send the same message to the bag, so the IndexController's index (0
			// or 1) tells which hero was pressed.
			var hero = Button<IndexController>(i == 0 ? "Boy" : "Girl", g.transform, g, "OnclickbtnBoyAndGirl");
			hero.index = i;
			return hero.gameObject;
		});
		b.systemClothes = Obj("systemClothes", g.transform);
		b.systemClothesMax = Obj("systemClothesMax", g.transform);
		// The models are parented under systemClothes, so it has to exist before this line. Each
		// model also gets its index as EquipmentController.type.
		b.BoyandGirl = Many(2, i => Hero(i == 0 ? "BoyModel" : "GirlModel", i, b.systemClothes.transform));
		b.BoyandGirlMax = Many(2, i => Obj(i == 0 ? "BoyMax" : "GirlMax", b.systemClothesMax.transform));
		// These are five sprites, ItemMax0 to ItemMax4, under systemClothesMax.
		b.spriteItemmax = Many(5, i => Add<tk2dSprite>("ItemMax" + i, b.systemClothesMax.transform));
		b.TexhMeshInfoPlayer = Many(8, i => Add<tk2dTextMesh>("Stat" + i, g.transform));
		// btnClose keeps the button's Transform, while checkBox keeps its GameObject, and check is
		// made as a child of that GameObject.
		b.btnClose = Button("CloseBag", g.transform, g, "OnclickClose").transform;
		b.checkBox = Button("Costume", g.transform, g, "OnclickShowTTClothes").gameObject;
		b.check = Obj("check", b.checkBox.transform);
		// The page and MaxClothes buttons are not stored in any field; they only send their
		// messages to the bag object.
		Button("NextPage", g.transform, g, "OnclickBtnNextPage");
		Button("BackPage", g.transform, g, "OnclickBackPage");
		Button("MaxClothes", g.transform, g, "OnclickShowMaxClothes");
		// Fill skips every field that already holds a live object, so it must come after the
		// assignments above and only fills what was left null.
		Fill(b);
		ItemDialog(b, menu);
		PetDialog(b);
		// The bag starts inactive, and because the two dialogs are its children they are hidden
		// with it.
		g.SetActive(false);
		return g;
	}

	// A dressed hero: the skeleton with the skins and slots EquipmentController reads.
	static GameObject Hero(string name, int type, Transform parent)
	{
		// Each model gets its own skeleton data from GamePlay.Hero(): 12 skins, each with
		// attachments in slots 0-30.
		var skeleton = Add<SkeletonAnimation>(name, parent);
		skeleton.skeletonDataAsset = GamePlay.Hero();
		var equip = skeleton.gameObject.AddComponent<EquipmentController>();
		equip.type = type;
		// Nineteen slot names, slot0 to slot18.
		equip.slot = Many(19, i => "slot" + i);
		return skeleton.gameObject;
	}

	// An icon prefab: a button on itself, its picture and its upgrade level (or pet animation).
	static GameObject Icon<T>(string name, string method, string tag = null) where T : MonoBehaviour
	{
		// The tag is set on the prefab's root before Build.Icon adds the button, sprite and script
		// T, and that button's message target is the icon itself.
		return Asset(name, g =>
		{
			if (tag != null) g.tag = tag;
			Build.Icon<T>(g, method);
		});
	}

	static void ItemDialog(BagController bag, MenuShopController menu)
	{
		// The dialog is tagged "Info" and sits ten units above the bag. GameHost treats only
		// objects within 5 units vertically of an active camera as in view, so the dialog lies
		// outside the view of any camera level with the bag.
		var g = Obj("DialogInfomation", bag.transform, "Info");
		g.transform.localPosition = new Vector3(0, 10, -1);
		var d = g.AddComponent<DialogInfomationController>();
		d.systemBag = bag;
		d.menuShopCon = menu;
		d.textMeshInfo = Many(6, i => Add<tk2dTextMesh>("Info" + i, g.transform));
		// Each Value text is a child of the Info text with the same index, so textMeshInfo must
		// already hold its six entries.
		d.textMeshInfoTrust = Many(6, i => Add<tk2dTextMesh>("Value" + i, d.textMeshInfo[i].transform));
		d.boxJewels = Many(4, i => Obj("boxJewel" + i, g.transform));
		d.BtnEquip = Button("Equip", g.transform, g, "OnclickEquip").gameObject;
		d.BtnUnequip = Button("Unequip", g.transform, g, "OnclickUnEquip").gameObject;
		d.btnUpgrade = Button("Upgrade", g.transform, g, "OnclickUpgradeItem").gameObject;
		d.systemSell = Obj("systemSell", g.transform);
		// The Sell button sits inside systemSell, so hiding systemSell hides it as well.
		Button("Sell", d.systemSell.transform, g, "OnclickSell");
		d.BtnOpenBox = Button("OpenBox", g.transform, g, "OnclickBuyBoxJewel").gameObject;
		Button("CloseInfo", g.transform, g, "OnTap");
		// jewel is a prefab that holds only a tk2dSprite.
		d.jewel = Asset("Jewel", j => j.AddComponent<tk2dSprite>());
		Fill(d);
	}

	static void PetDialog(BagController bag)
	{
		// The pet dialog uses the tag "InfoPet" and the same offset as the item dialog.
		var g = Obj("DialogPet", bag.transform, "InfoPet");
		g.transform.localPosition = new Vector3(0, 10, -1);
		var d = g.AddComponent<DialogPetController>();
		d.systemBag = bag;
		d.BtnEquip = Button("EquipPet", g.transform, g, "OnclickEquip").gameObject;
		d.BtnUnequip = Button("UnequipPet", g.transform, g, "OnclickUnEquip").gameObject;
		d.btnUpgrade = Button("Evolve", g.transform, g, "OnclickUpgrade").gameObject;
		d.systemSell = Obj("systemSell", g.transform);
		Button("SellPet", d.systemSell.transform, g, "OnclickSell");
		d.systemAuto = Obj("systemAuto", g.transform);
		Button("Auto", d.systemAuto.transform, g, "OnclickUpAuto");
		d.BagUpgrade = Obj("BagUpgrade", g.transform);
		Button("EvolvePet", d.BagUpgrade.transform, g, "OnclickUpgradePet");
		Button("CloseEvolve", d.BagUpgrade.transform, g, "OnclickCloseBag");
		// The evolve panel and its two buttons start hidden.
		d.BagUpgrade.SetActive(false);
		Button("ClosePet", g.transform, g, "OnTap");
		Fill(d);
	}
}
