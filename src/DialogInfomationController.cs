/*
 * Shows the detail dialog for one bag item and carries out the player's actions on it. GetInfo
 * loads the item by id and copies its base stats, per-level increments, gem sockets and costs into
 * fields. It then colours the labels and fills the sprite, buttons, stat rows and gem sockets. The
 * equip, unequip, sell, upgrade and socket-purchase handlers change the shared counters in
 * GameManager and the list in DataController.ItemBags, write results back to Items.Information,
 * notify systemBag, and close the dialog by moving it away. Call GetInfo before any handler,
 * because the handlers rely on the fields it fills.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
/// <summary>
/// typeClick and numberinList are read here but never assigned here, so whatever opens the dialog
/// must set them before calling GetInfo.
/// </summary>
public class DialogInfomationController : MonoBehaviour {
	public int isUse;
	private int idInUse;
	/// <summary>
	/// 0 shows Equip and the sell panel. Any other value shows Unequip, and after an upgrade it
	/// refreshes an ItemInUse icon instead of an InfoItemController icon.
	/// </summary>
	public int typeClick;
	public int ItemID;
	/// <summary>
	/// Used as an index for the title colour (cases 0–5), the sprite name tables, the jewel sprite
	/// names and the per-level jewel stock arrays in GameManager.
	/// </summary>
	public int levelID;
	public int typeOfItem;
	/// <summary>
	/// 0 is shown as "Boy" and any other value as "Girl". It must match isB for equipping to
	/// succeed.
	/// </summary>
	public int typeCha;
	public float hp;
	public int atkPhy;
	public int armorPhy;
	public float crit;
	public int mana;
	public int atkmagic;
	public int armormagic;
	public int dodge;
	public int priceSell;
	private int priceUpgrade;
	private int coinCost;
	public int levelWear;
	public int levelUpgrade;
	/// <summary>
	/// Number of unlocked gem sockets, from 0 to 4. OnclickBuyBoxJewel raises it by one at a time
	/// and stops at 4.
	/// </summary>
	private int numberBoxJewel;
	/// <summary>
	/// jewel1 to jewel4 each hold an index into nameJewel for one socket, or -1 when that socket is
	/// empty.
	/// </summary>
	private int jewel1;
	private int jewel2;
	private int jewel3;
	private int jewel4;
	/// <summary>
	/// Jewels needed for the next upgrade, indexed by the current levelUpgrade. For example,
	/// upgrading from level 3 costs 3 jewels. There are 12 entries, so any index from 0 to 11 can
	/// be read.
	/// </summary>
	private int[] priceJewelUP = {2,2,2,3,3,4,4,5,5,6,4,5};
	/// <summary>
	/// Gem sprite names, picked by the values in jewel1 to jewel4.
	/// </summary>
	private string[] nameJewel = {
		"gem_0",
		"gem_1",
		"gem_2",
		"gem_3",
		"gem_4",
		"gem_5",
		"gem_6",
		"gem_7",
		"gem_8"
	};
	/// <summary>
	/// Upgrade jewel sprite for levels below 10, picked by levelID. nameJewelLastUP below is used
	/// only when levelUpgrade is exactly 10.
	/// </summary>
	private string[] nameJewelUP = {
		"JewelUP1",
		"JewelUP2",
		"JewelUP3",
		"JewelUP4",
		"JewelUP5",
		"JewelUP6"

	};

	private string[] nameJewelLastUP = {
		"JewelLastUP1",
		"JewelLastUP2",
		"JewelLastUP3",
		"JewelLastUP4",
		"JewelLastUP5",
		"JewelLastUP6"
	};

	//INFO TRUST
	private float crrhp;
	/// <summary>
	/// crrhp and these crr fields are the amounts added to each stat on every normal upgrade. They
	/// come from the item's current* values, not from Information.
	/// </summary>
	private int crratkPhy;
	private int crrarmorPhy;
	private float crrcrit;
	private int crrmana;
	private int crratkmagic;
	private int crrarmormagic;
	private int crrdodge;
	public int numberinList;
	/// <summary>
	/// Base sell price. The shown price and the payout are both this value multiplied by
	/// levelUpgrade.
	/// </summary>
	private int priceSellTrust;
	private ItemController Items;
	public BagController systemBag;
	public MenuShopController menuShopCon;
	public tk2dSprite spriteItem;
	public tk2dSprite boxItem;
	public tk2dSprite spriteCoinAndDiamond;
	public tk2dTextMesh[] textMeshInfo;
	public tk2dTextMesh[] textMeshInfoTrust;
	public tk2dTextMesh textMeshlevelWear;
	public tk2dTextMesh textMeshLevelUpgrade;
	public tk2dTextMesh textMeshName;
	public tk2dTextMesh textMeshPriceSell;
	public tk2dTextMesh textMeshPriceJewelUP;
	public tk2dTextMesh textMeshpriceUpgrade;
	public tk2dTextMesh textMeshCountJewelUP;
	public tk2dTextMesh textMeshBoyGirl;
	public tk2dTextMesh textMeshTitlename;
	public tk2dSprite spriteJewelUP;
	public tk2dSprite spriteJewelCountUP;
	public GameObject[] boxJewels;
	public GameObject IconItem;
	public GameObject BtnEquip;
	public GameObject BtnUnequip;
	public GameObject btnUpgrade;
	public GameObject systemSell;
	public GameObject jewel;
	public GameObject Max;
	public GameObject systemUp;
	/// <summary>
	/// Tutorial pointer created by GetInfo during tutorial steps 2 and 3, and destroyed at the end
	/// of OnclickEquip.
	/// </summary>
	private GameObject tu;
	public GameObject BtnOpenBox;
	public bool isB;
	/// <summary>
	/// References to the looping colour pulses, kept so each pulse can be killed before a new one
	/// starts on the same text mesh.
	/// </summary>
	private Tween tweenBoyGirl;
	private Tween tweenLevelWear;
	/// <summary>
	/// Fills every field from the item found by id, sets the label colours and pulses, and then
	/// draws the dialog. SetText reads priceSellTrust and Items.Information.name, so the copying
	/// has to finish first.
	/// </summary>
	public void GetInfo(int id) {
		Items = DataController.GetListItemByID(id);
		ItemID = Items.ItemID;
		isUse = Items.isUse;
		levelID = Items.levelID;
		typeOfItem = Items.typeOfItem;
		typeCha = Items.typeCha;
		hp = Items.Information.hp;
		atkPhy = Items.Information.attackphy;
		armorPhy = Items.Information.armorphy;
		crit = Items.Information.crit;
		mana = Items.Information.mana;
		atkmagic = Items.Information.attackmagic;
		armormagic = Items.Information.armormagic;
		dodge = Items.Information.dodge;
		priceSell = Items.Information.priceSell;
		levelWear = Items.Information.levelWear;
		numberBoxJewel = Items.Information.countBoxJewel;
		levelUpgrade = Items.Information.levelUpgrade;
		jewel1 = Items.Information.jewel1;
		jewel2 = Items.Information.jewel2;
		jewel3 = Items.Information.jewel3;
		jewel4 = Items.Information.jewel4;
		priceUpgrade = Items.Information.priceUpgrade;
        coinCost = Items.Information.coinCost;
		//INFO TRUST
		priceSellTrust = priceSell;
		crrhp = Items.currentHP;
		crratkPhy = Items.currentAtkPhy;
		crrarmorPhy = Items.currentArmorPhy;
		crrcrit = Items.currentCrit;
		crrmana = Items.currentMana;
		crratkmagic = Items.currentAtkmagic;
		crrarmormagic = Items.currentArmormagic;
		crrdodge = Items.currentDodge;
		// isB records which character the bag is showing. It decides whether lvBoy or lvGirl is
		// compared with levelWear and which typeCha counts as a match.
		isB = systemBag.isBoy;
		// Title colour follows levelID 0 to 5. Any other value keeps whatever colour the mesh
		// already had.
		switch (levelID) {
		case 0:
			{
				textMeshTitlename.color = new Color(1f,1f,1f,1f);
				break;
			}
			case 1:
			{
				textMeshTitlename.color = new Color(0.48f, 1f, 0.43f,1f);
				break;
			}
			case 2:
			{
				textMeshTitlename.color = new Color(0f, 0.95f, 1f,1f);
				break;
			}
			case 3:
			{
				textMeshTitlename.color = new Color(1f,1f,0,1f);
				break;
			}
			case 4:
			{
				textMeshTitlename.color = new Color(1f,0,1f,1f);
				break;
			}
			case 5: 
			{
				textMeshTitlename.color = new Color(1f,0,0,1f);
				break;
			}
		}
		// When the item fits the shown character, the gender label stays a steady dark red. When
		// it does not fit, the label pulses. The required-level label works the same way. Every
		// branch kills the old tween first so that loops never pile up.
		if (isB) {
            if (typeCha == 0)
            {
                if (tweenBoyGirl != null)
                {
                    tweenBoyGirl.Kill(false);
                }
				textMeshBoyGirl.color = new Color(0.54f,0f,0f,1f);
            }
            else
            {
                if (tweenBoyGirl != null)
                {
                    tweenBoyGirl.Kill(false);
                }
                displaytextMeshBoyGirl();
            }
		
			if (GameManager.lvBoy >= levelWear) {
                if (tweenLevelWear != null)
                {
                    tweenLevelWear.Kill(false);
                }
				textMeshlevelWear.color = new Color(0.54f,0f,0f,1f);
			} else {
                if (tweenLevelWear != null)
                {
                    tweenLevelWear.Kill(false);
                }
                displaytextMeshLevelWear();
            }
		} else {
            if (typeCha == 0)
            {
                if (tweenBoyGirl != null)
                {
                    tweenBoyGirl.Kill(false);
                }
                displaytextMeshBoyGirl();
            }
            else
            {
                if (tweenBoyGirl != null)
                {
                    tweenBoyGirl.Kill(false);
                }
                textMeshBoyGirl.color = new Color(0.54f, 0f, 0f, 1f);
            }
			if (GameManager.lvGirl >= levelWear) {
                if (tweenLevelWear != null)
                {
                    tweenLevelWear.Kill(false);
                }
				textMeshlevelWear.color = new Color(0.54f,0f,0f,1f);
			} else {
                if (tweenLevelWear != null)
                {
                    tweenLevelWear.Kill(false);
                }
                displaytextMeshLevelWear();
            }
		}
		SetImage();
		SetButton();
		SetText();
		SetJewel();
		// Tutorial step 2 points at Equip and step 3 points at Upgrade. The pointer gets the
		// button's x and y and a z of -5, and its target is this dialog.
		if (GameManager.Tutorial == 2) {
			tu = Instantiate(Resources.Load("Tutorial")) as GameObject;
			tu.transform.parent = this.transform;
			tu.transform.position = new Vector3(BtnEquip.transform.position.x, BtnEquip.transform.position.y,-5);
			tu.GetComponent<TutorialController>()._target = this.gameObject;
		} else if (GameManager.Tutorial == 3) {
			tu = Instantiate(Resources.Load("Tutorial")) as GameObject;
			tu.transform.parent = this.transform;
			tu.transform.position = new Vector3(btnUpgrade.transform.position.x, btnUpgrade.transform.position.y,-5);
			tu.GetComponent<TutorialController>()._target = this.gameObject;
		}
	}
	/// <summary>
	/// A levelUpgrade above 10 means the item is at its maximum level, 11. The upgrade button is
	/// then hidden, "Max" is shown, and Equip and Unequip move to the centre. Otherwise the buttons
	/// sit side by side at x = ±1.2.
	/// </summary>
	private void SetButton() {
		if (typeClick == 0) {
			BtnEquip.SetActive(true);
			BtnUnequip.SetActive(false);
			systemSell.SetActive(true);
		} else {
			BtnEquip.SetActive(false);
			BtnUnequip.SetActive(true);
			systemSell.SetActive(false);
		}
		if (levelUpgrade > 10) {
			btnUpgrade.SetActive(false);
			Max.SetActive(true);
			systemUp.SetActive(false);
			BtnEquip.transform.localPosition =  new Vector3(0, -.5f,0);
			BtnUnequip.transform.localPosition =  new Vector3(0, -.5f,0);
		} else {
			btnUpgrade.SetActive(true);
			systemUp.SetActive(true);
			Max.SetActive(false);
			btnUpgrade.transform.localPosition =  new Vector3(1.2f, -.5f,0);
			BtnEquip.transform.localPosition =  new Vector3(-1.2f, -.5f,0);
			BtnUnequip.transform.localPosition =  new Vector3(-1.2f, -.5f,0);
		}
	}
	/// <summary>
	/// Destroys the first child of each socket before adding new gems, so calling this again does
	/// not stack gems. Sockets at or beyond numberBoxJewel are hidden, but a gem is still created
	/// inside any socket whose jewel value is not -1.
	/// </summary>
	private void SetJewel() {
		for (int i = 0; i < 4; i++) {
			if (boxJewels[i].transform.childCount > 0) {
				Destroy(boxJewels[i].transform.GetChild(0).gameObject);
			}

			if (i < numberBoxJewel) {
				boxJewels[i].SetActive(true);
			} else {
				boxJewels[i].SetActive(false);
			}
		}
		if (jewel1 != -1) {
			GameObject gem = Instantiate(jewel, boxJewels[0].transform.position, Quaternion.identity) as GameObject;
			gem.GetComponent<tk2dSprite>().SetSprite(nameJewel[jewel1]);
			gem.transform.parent = boxJewels[0].transform;
		}
		if (jewel2 != -1) {
			GameObject gem = Instantiate(jewel, boxJewels[1].transform.position, Quaternion.identity) as GameObject;
			gem.GetComponent<tk2dSprite>().SetSprite(nameJewel[jewel2]);
			gem.transform.parent = boxJewels[1].transform;
		}
		if (jewel3 != -1) {
			GameObject gem = Instantiate(jewel, boxJewels[2].transform.position, Quaternion.identity) as GameObject;
			gem.GetComponent<tk2dSprite>().SetSprite(nameJewel[jewel3]);
			gem.transform.parent = boxJewels[2].transform;
		}
		if (jewel4 != -1) {
			GameObject gem = Instantiate(jewel, boxJewels[3].transform.position, Quaternion.identity) as GameObject;
			gem.GetComponent<tk2dSprite>().SetSprite(nameJewel[jewel4]);
			gem.transform.parent = boxJewels[3].transform;
		}
		// The buy-socket button stays visible until all four sockets are unlocked.
		if (numberBoxJewel < 4) {
			BtnOpenBox.SetActive(true);
		} else {
			BtnOpenBox.SetActive(false);
		}
	}
	/// <summary>
	/// Chooses how many stat rows to show and what they say from typeOfItem. Types 0 to 5 show 2,
	/// 4, 4, 5, 5 and 6 rows. Only textMeshInfo rows are turned on or off.
	/// </summary>
	private void SetText() {
		switch (typeOfItem)
		{
		case 0:
			{
				ShowTextMesh(2);
				textMeshInfo[0].text = "Ph Atk:";
				textMeshInfo[1].text = "Magic Atk:";
				textMeshInfoTrust[0].text = atkPhy + "";
				textMeshInfoTrust[1].text = atkmagic + "";
				break;
			}
		case 1:
			{
				ShowTextMesh(4);
				textMeshInfo[0].text = "Health:";
				textMeshInfo[1].text = "Mana:";
				textMeshInfo[2].text = "Ph Def:";
				textMeshInfo[3].text = "Magic Def:";
				textMeshInfoTrust[0].text = hp + "";
				textMeshInfoTrust[1].text = mana + "";
				textMeshInfoTrust[2].text = armorPhy + "";
				textMeshInfoTrust[3].text = armormagic + "";
				break;
			}
		case 2:
			{
				ShowTextMesh(4);
				textMeshInfo[0].text = "Ph Atk:";
				textMeshInfo[1].text = "Magic Atk:";
				textMeshInfo[2].text = "Ph Def:";
				textMeshInfo[3].text = "Magic Def:";
				textMeshInfoTrust[0].text = atkPhy + "";
				textMeshInfoTrust[1].text = atkmagic + "";
				textMeshInfoTrust[2].text = armorPhy + "";
				textMeshInfoTrust[3].text = armormagic + "";
				break;
			}
		case 3:
			{
				ShowTextMesh(5);
				textMeshInfo[0].text = "Health:";
				textMeshInfo[1].text = "Mana:";
				textMeshInfo[2].text = "Ph Atk:";
				textMeshInfo[3].text = "Magic Atk:";
				textMeshInfo[4].text = "Crit:";
				textMeshInfoTrust[0].text = hp + "";
				textMeshInfoTrust[1].text = mana + "";
				textMeshInfoTrust[2].text = atkPhy + "";
				textMeshInfoTrust[3].text = atkmagic + "";
				textMeshInfoTrust[4].text = crit + "";
				break;
			}
		case 4:
			{
				ShowTextMesh(5);
				textMeshInfo[0].text = "Health:";
				textMeshInfo[1].text = "Mana:";
				textMeshInfo[2].text = "Ph Atk:";
				textMeshInfo[3].text = "Magic Atk:";
				textMeshInfo[4].text = "Dodge:";
				textMeshInfoTrust[0].text = hp + "";
				textMeshInfoTrust[1].text = mana + "";
				textMeshInfoTrust[2].text = atkPhy + "";
				textMeshInfoTrust[3].text = atkmagic + "";
				textMeshInfoTrust[4].text = dodge + "";
				break;
			}
		case 5:
			{
				ShowTextMesh(6);
				textMeshInfo[0].text = "Health:";
				textMeshInfo[1].text = "Mana:";
				textMeshInfo[2].text = "Ph Atk:";
				textMeshInfo[3].text = "Ph Def:";
				textMeshInfo[4].text = "Crit:";
				textMeshInfo[5].text = "Magic Def:";
				textMeshInfoTrust[0].text = hp + "";
				textMeshInfoTrust[1].text = mana + "";
				textMeshInfoTrust[2].text = atkPhy + "";
				textMeshInfoTrust[3].text = armorPhy + "";
				textMeshInfoTrust[4].text = crit + "";
				textMeshInfoTrust[5].text = armormagic + "";
				break;
			}
		}
		if (typeCha == 0) {
			textMeshBoyGirl.text = "Boy";
		} else {
			textMeshBoyGirl.text = "Girl";
		}
		textMeshBoyGirl.Commit ();
		textMeshlevelWear.text = "Required level: " + levelWear;
		textMeshlevelWear.Commit ();
		textMeshPriceSell.text = priceSell + "";
		textMeshPriceSell.Commit ();
		textMeshName.text = Items.Information.name;
		textMeshName.Commit ();
		textMeshTitlename.text = Items.Information.name;
		textMeshTitlename.Commit ();
		// Level 11 shows "Max" and a frame that depends on levelID: eqBox_4 below levelID 5,
		// otherwise eqBox_3.
		if (levelUpgrade < 11) {
			
			textMeshLevelUpgrade.text = "Lv." + levelUpgrade;
			boxItem.SetSprite ("ui_actorScene_imgUI_eqBox_0");
		} else {
			textMeshLevelUpgrade.text = "Max";
			if (levelID < 5) {
				boxItem.SetSprite("ui_actorScene_imgUI_eqBox_4");
			} else {
				boxItem.SetSprite("ui_actorScene_imgUI_eqBox_3");
			}
		}
		textMeshLevelUpgrade.Commit ();
		// Replaces the price written a few lines earlier. For example, a base of 100 at level 3
		// shows 300, and level 0 shows 0.
		textMeshPriceSell.text = (priceSellTrust*levelUpgrade)+"";
		textMeshPriceSell.Commit ();
		// Type 5 uses fixed costs of 20 slender (levelID 0) or 20 candy, plus 10 diamonds. All
		// other types cost coins plus jewels for their level.
		if(typeOfItem != 5) {
			textMeshpriceUpgrade.text = "x " + priceUpgrade;
			textMeshpriceUpgrade.Commit ();
			textMeshPriceJewelUP.text = "x " + priceJewelUP [levelUpgrade];
			textMeshPriceJewelUP.Commit ();
			// Below level 10 the normal upgrade jewels are shown, and at exactly 10 the
			// last-upgrade jewels. At 11 neither branch runs, so these sprites keep their earlier
			// content.
			if (levelUpgrade < 10) {
				spriteJewelUP.SetSprite (nameJewelUP [levelID]);
				spriteJewelCountUP.SetSprite (nameJewelUP [levelID]);
				textMeshCountJewelUP.text = "x " + GameManager.numberJewelUP [levelID];
			} else if (levelUpgrade == 10) {
				spriteJewelUP.SetSprite (nameJewelLastUP [levelID]);
				spriteJewelCountUP.SetSprite (nameJewelLastUP [levelID]);
				textMeshCountJewelUP.text = "x " + GameManager.numberJewelUPMax [levelID];
			}
			textMeshCountJewelUP.Commit ();
			spriteCoinAndDiamond.SetSprite ("coin");
		} else {
			textMeshPriceJewelUP.text = "x 20";
			textMeshPriceJewelUP.Commit ();
			textMeshpriceUpgrade.text = "x 10";
			textMeshpriceUpgrade.Commit ();
			if (levelID == 0) {
				spriteJewelUP.SetSprite ("slender");
				spriteJewelCountUP.SetSprite ("slender");
				textMeshCountJewelUP.text = "x " + GameManager.numberSlender;
			}else {
				spriteJewelUP.SetSprite ("candy");
				spriteJewelCountUP.SetSprite ("candy");
				textMeshCountJewelUP.text = "x " + GameManager.numberCandy;
			}
			textMeshCountJewelUP.Commit ();
			spriteCoinAndDiamond.SetSprite ("diamond");
		}
	}
	/// <summary>
	/// Turns on the first count info rows and turns off the rest. With a count of 4, rows 0 to 3
	/// are visible.
	/// </summary>
	private void ShowTextMesh(int count) {
		for (int i = 0; i < textMeshInfo.Length; i++) {
			if(i < count) {
				textMeshInfo [i].gameObject.SetActive(true);
			}else {
				textMeshInfo [i].gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Picks the sprite table by character (typeCha 0 or other) and item type, then indexes it with
	/// levelID. A typeOfItem outside 0 to 5 leaves the sprite unchanged.
	/// </summary>
	public void SetImage() {
		if (typeCha == 0) {
			switch (typeOfItem) {
			case 0:
			{
				spriteItem.SetSprite(GameManager.namespriteWeaponBoy[levelID]);
				break;
			}
			case 1:
			{
				spriteItem.SetSprite(GameManager.namespriteHeadBoy[levelID]);
				break;
			}
			case 2:
			{
				spriteItem.SetSprite(GameManager.namespriteArmorBoy[levelID]);
				break;
			}
			case 3:
			{
				spriteItem.SetSprite(GameManager.namespriteRingBoy[levelID]);
				break;
			}
			case 4:
			{
				spriteItem.SetSprite(GameManager.namespriteNecklaceBoy[levelID]);
				break;
			}
			case 5:
			{
				spriteItem.SetSprite(GameManager.namespriteTTBoy[levelID]);
				break;
			}
			}
		} else {
			switch (typeOfItem) {
			case 0:
			{
				spriteItem.SetSprite(GameManager.namespriteWeaponGirl[levelID]);
				break;
			}
			case 1:
			{
				spriteItem.SetSprite(GameManager.namespriteHeadGirl[levelID]);
				break;
			}
			case 2:
			{
				spriteItem.SetSprite(GameManager.namespriteArmorGirl[levelID]);
				break;
			}
			case 3:
			{
				spriteItem.SetSprite(GameManager.namespriteRingGirl[levelID]);
				break;
			}
			case 4:
			{
				spriteItem.SetSprite(GameManager.namespriteNecklaceGirl[levelID]);
				break;
			}
			case 5:
			{
				spriteItem.SetSprite(GameManager.namespriteTTGirl[levelID]);
				break;
			}
			}
		}
    }
	/// <summary>
	/// Closes the dialog by moving it to (0, 10, -1). The object stays active.
	/// </summary>
	private void OnTap() {
		AudioController.Instance.SoundButtonAll();
		transform.position = new Vector3 (0, 10, -1);
	}
	/// <summary>
	/// Each extra socket costs 50 diamonds, up to 4 sockets. The new count is written back to
	/// Items.Information and the sockets are rebuilt. If the player lacks diamonds, only the sound
	/// plays.
	/// </summary>
	private void OnclickBuyBoxJewel() {
		AudioController.Instance.SoundButtonAll();
		if(numberBoxJewel < 4 && GameManager.totalDiamon >= 50) {
			GameManager.totalDiamon -= 50;
			numberBoxJewel ++;
			Items.Information.countBoxJewel = numberBoxJewel;
			SetJewel();
		}
	}
	/// <summary>
	/// Equips only when the shown character's level is at least levelWear and typeCha matches that
	/// character.
	/// </summary>
	public void OnclickEquip() {
		AudioController.Instance.SoundButtonAll();
		if (isB) {
			if (GameManager.lvBoy >= levelWear && typeCha == 0) {
				// An entry of -1 in indexItemBoy or indexItemGirl for this slot means nothing is
				// worn there. Otherwise the worn id goes to CheckIsUse before the new item is
				// created in its place.
				if (GameManager.indexItemBoy [typeOfItem] == -1) {
					DataController.ItemBags[numberinList].isUse = 1;
					Destroy(IconItem);
					systemBag.InstanceItem(ItemID);
				} else {
					idInUse = GameManager.indexItemBoy[typeOfItem];
					DataController.ItemBags[numberinList].isUse = 1;
					Destroy(IconItem);
					systemBag.CheckIsUse(idInUse);
					systemBag.InstanceItem(ItemID);
				}
				systemBag.AfterWearItem();
				OnTap();
			} else if (GameManager.lvBoy < levelWear) {
                tweenLevelWear.Kill(false);
                displaytextMeshLevelWear();
				StartCoroutine (ChangeColortext ());
 			} else {
                tweenBoyGirl.Kill(false);
                displaytextMeshBoyGirl();
                StartCoroutine (ChangeColortextBoyGirl ());
			}
		} else {
			if (GameManager.lvGirl >= levelWear && typeCha == 1) {
				if (GameManager.indexItemGirl [typeOfItem] == -1) {
					DataController.ItemBags[numberinList].isUse = 1;
					Destroy(IconItem);
					systemBag.InstanceItem(ItemID);
				} else {
					idInUse = GameManager.indexItemGirl[typeOfItem];
					DataController.ItemBags[numberinList].isUse = 1;
					Destroy(IconItem);
					systemBag.CheckIsUse(idInUse);
					systemBag.InstanceItem(ItemID);
				}
				systemBag.AfterWearItem();
				OnTap();
			} else if (GameManager.lvGirl < levelWear) {
                tweenLevelWear.Kill(false);
                displaytextMeshLevelWear();
				StartCoroutine (ChangeColortext ());
			} else {
                tweenBoyGirl.Kill(false);
                displaytextMeshBoyGirl();
                StartCoroutine (ChangeColortextBoyGirl ());
			}
		}
		// These tutorial steps run whether or not the equip succeeded.
		if (GameManager.Tutorial == 3) {
			systemBag.tutorialGirl();
		} else if (GameManager.Tutorial == 4) {
			systemBag.tutorialCloseBag();
		}
		if (tu != null) {
			Destroy(tu);
		}
	}
	/// <summary>
	/// Hands the item id and slot type to the bag, removes this icon, and closes the dialog.
	/// </summary>
	private void OnclickUnEquip()
	{
		AudioController.Instance.SoundButtonAll();
		systemBag.InstanceItemClose(ItemID, typeOfItem);
		Destroy(IconItem);
		systemBag.AfterWearItem();
		OnTap();
	}
	/// <summary>
	/// Pays out the same amount SetText shows (priceSellTrust × levelUpgrade). It then removes this
	/// exact item object from ItemBags and asks the bag to re-sort.
	/// </summary>
	private void OnclickSell() {
		AudioController.Instance.SoundButtonAll();
		GameManager.totalCoin += priceSellTrust * levelUpgrade;
		DataController.ItemBags.Remove(Items);
		Destroy(IconItem);
		systemBag.SortLayer();
		OnTap();
	}
	/// <summary>
	/// Both jewel branches check coins first. A player short on both coins and jewels sees only the
	/// coin warning. Below level 10 the jewels come from numberJewelUP[levelID], and from level 10
	/// upward from numberJewelUPMax[levelID].
	/// </summary>
	public void OnclickUpgradeItem() {
		AudioController.Instance.SoundButtonAll();

		if (typeOfItem != 5) {
			if (levelUpgrade < 10) {
				if (GameManager.totalCoin >= priceUpgrade && GameManager.numberJewelUP [levelID] >= priceJewelUP [levelUpgrade]) {
					
					GameManager.totalCoin -= priceUpgrade;
					GameManager.numberJewelUP [levelID] -= priceJewelUP [levelUpgrade];
					SetUpgrade();
				}  else if (GameManager.totalCoin < priceUpgrade) {
					menuShopCon.ChangeColortextCoin();
				} else if (GameManager.numberJewelUP [levelID] < priceJewelUP [levelUpgrade]) {
					StartCoroutine (ChangeColortextJewel ());
				}
			}else {
				if (GameManager.totalCoin >= priceUpgrade && GameManager.numberJewelUPMax [levelID] >= priceJewelUP [levelUpgrade]) {
					
					GameManager.totalCoin -= priceUpgrade;
					GameManager.numberJewelUPMax [levelID] -= priceJewelUP [levelUpgrade];
					SetUpgrade();
				}  else if (GameManager.totalCoin < priceUpgrade) {
					menuShopCon.ChangeColortextCoin();
				} else if (GameManager.numberJewelUPMax [levelID] < priceJewelUP [levelUpgrade]) {
					StartCoroutine (ChangeColortextJewel ());
				}
			}
		} else {
			// Type 5 can be upgraded while below level 11. Each step costs 10 diamonds and 20
			// slender or candy. A shortage of diamonds is reported before a shortage of slender or
			// candy.
			if (levelUpgrade < 11) {
				if (levelID == 0) {
					if (GameManager.numberSlender >= 20 && GameManager.totalDiamon >= 10) {
						GameManager.totalDiamon -= 10;
						GameManager.numberSlender -= 20;
						SetUpgrade();
					} else if (GameManager.totalDiamon < 10) {
						menuShopCon.ChangeColortextDiamond();
					}else if (GameManager.numberSlender < 20) {
						StartCoroutine (ChangeColortextJewel ());
					}
				} else {
					if (GameManager.numberCandy >= 20 && GameManager.totalDiamon >= 10) {
						GameManager.totalDiamon -= 10;
						GameManager.numberCandy -= 20;
						SetUpgrade();
					} else if (GameManager.totalDiamon < 10) {
						menuShopCon.ChangeColortextDiamond();
					} else if (GameManager.numberCandy < 20) {
						StartCoroutine (ChangeColortextJewel ());
					}
				}
			}
		}
		// In tutorial step 4 the pointer moves to the Equip button after an upgrade attempt.
		if (GameManager.Tutorial == 4) {
			tu.transform.position = new Vector3(BtnEquip.transform.position.x, BtnEquip.transform.position.y,-5);
		}
	}
	/// <summary>
	/// Raises the level and sets the next coin price to coinCost + (level − 1) × 500. For example,
	/// with coinCost 1000 and a new level of 3, the price becomes 2000. Levels up to 10 add the
	/// fixed increments, and reaching 11 applies the 20% bonus. The icon that opened the dialog is
	/// then refreshed.
	/// </summary>
	private void SetUpgrade() {
		levelUpgrade ++;
		Items.Information.levelUpgrade = levelUpgrade;
		priceUpgrade = coinCost + (levelUpgrade-1)*500;
		Items.Information.priceUpgrade = coinCost + (levelUpgrade-1)*500;
		// Plays the upgrade effect 0.42 units below the item sprite.
		Instantiate(Resources.Load("MenuShop/EffUpgrade"),spriteItem.gameObject.transform.position-new Vector3(0,.42f,0), Quaternion.identity);
		if(levelUpgrade  < 11) {
			SetIncreaseUpgrade();
		} else {
			SetIncreaseUpgradeMax();
		}
		if(typeClick == 0) {
			IconItem.GetComponent<InfoItemController>().SetDataAgain ();
		}else {
			IconItem.GetComponent<ItemInUse>().SetInfoAgain ();
			systemBag.setTextInfoPlayer();
		}
		SetButton();
		SetText();
	}
	/// <summary>
	/// Flashes the gender label white for 0.2 s and then sets it back to dark red.
	/// </summary>
	IEnumerator ChangeColortextBoyGirl() {
		textMeshBoyGirl.color = new Color(1f,1f,1f,1f);
		yield return new WaitForSeconds(.2f);
		textMeshBoyGirl.color = new Color(0.54f,0f,0f,1f);
	}
	IEnumerator ChangeColortext() {
		textMeshlevelWear.color = new Color(1f,1f,1f,1f);
		yield return new WaitForSeconds(.2f);
		textMeshlevelWear.color = new Color(0.54f,0f,0f,1f);
	}
	/// <summary>
	/// Flashes the jewel count red for 0.25 s when there are not enough jewels, then sets it back
	/// to white.
	/// </summary>
	IEnumerator ChangeColortextJewel() {
		textMeshCountJewelUP.color = new Color(1f,0,0,1f);
		yield return new WaitForSeconds(.25f);
		textMeshCountJewelUP.color = new Color(1f,1f,1f,1f);
	}
	/// <summary>
	/// Starts at dark red. After a 1 s delay it fades to magenta over 1 s and back again, looping
	/// until the tween is killed.
	/// </summary>
	void displaytextMeshBoyGirl() {
		textMeshBoyGirl.color = new Color(0.54f,0f,0f,1f);
		tweenBoyGirl = textMeshBoyGirl
			.DOColor(new Color(1f, 0f, 1f, 1f), 1f)
			.SetEase(Ease.Linear)
			.SetLoops(-1, LoopType.Yoyo)
			.SetDelay(1);
	}
	void displaytextMeshLevelWear() {
		textMeshlevelWear.color = new Color(0.54f,0f,0f,1f);
		tweenLevelWear = textMeshlevelWear
			.DOColor(new Color(1f, 0f, 1f, 1f), 1f)
			.SetEase(Ease.Linear)
			.SetLoops(-1, LoopType.Yoyo)
			.SetDelay(1);
	}
	/// <summary>
	/// Adds one set of increments to each stat and writes the results back. For example, atkPhy 50
	/// with crratkPhy 5 becomes 55.
	/// </summary>
	private void SetIncreaseUpgrade() {
		hp += crrhp;
		atkPhy += crratkPhy;
		armorPhy += crrarmorPhy;
		crit += crrcrit;
		mana += crrmana;
		atkmagic += crratkmagic;
		armormagic += crrarmormagic ;
		dodge += crrdodge;
		Items.Information.hp = hp;
		Items.Information.attackphy = atkPhy;
		Items.Information.armorphy = armorPhy;
		Items.Information.crit = crit;
		Items.Information.mana = mana;
		Items.Information.attackmagic = atkmagic;
		Items.Information.armormagic = armormagic;
		Items.Information.dodge = dodge;
	}
	/// <summary>
	/// Adds 20% to each stat, truncated to a whole number. For example, atkPhy 57 gains 57*20/100 =
	/// 11 and becomes 68. hp 55.5 gains (int)11.1 = 11 and becomes 66.5.
	/// </summary>
	private void SetIncreaseUpgradeMax() {
		hp = hp + (int)(hp*20f/100);
		atkPhy = atkPhy + (atkPhy*20/100);
		armorPhy = armorPhy + (armorPhy*20/100);
		crit = crit + (int)(crit*20f/100);
		mana = mana + (mana*20/100);
		atkmagic = atkmagic + (atkmagic*20/100);
		armormagic = armormagic + (armormagic*20/100) ;
		dodge = dodge + (dodge*20/100);
		Items.Information.hp = hp;
		Items.Information.attackphy = atkPhy;
		Items.Information.armorphy = armorPhy;
		Items.Information.crit = crit;
		Items.Information.mana = mana;
		Items.Information.attackmagic = atkmagic;
		Items.Information.armormagic = armormagic;
		Items.Information.dodge = dodge;
	}
}
