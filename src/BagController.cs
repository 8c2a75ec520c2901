/*
 * Runs the inventory bag screen. It lays out unequipped pets and items from DataController's bag
 * lists into a 20-slot page grid, shows one of two characters' equipped gear in seven slots, and
 * recomputes that character's stats into GameManager. Equip and unequip calls change GameManager's
 * per-slot arrays and the bag entries' isUse flags. AfterWearItem or SortLayer then rebuilds the
 * page and stats. After each bag sort, posList is renumbered to match list indices, because the
 * unequip paths index the bag lists with a PosInList value. The field count is a running slot
 * cursor shared by the layout methods, and isBoy selects which character the equip, unequip and
 * stat paths read and write.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
public class BagController : MonoBehaviour {

	/// <summary>
	/// Equipped-slot containers. Indices 0 to 5 take items by their typeOfItem, and index 6 holds
	/// the pet; placing a new object destroys the slot's current first child.
	/// </summary>
	public GameObject[] BG_item;
	/// <summary>
	/// Bag grid slots. The layout code fills at most 20 of them per page, so the array needs at
	/// least 20 entries.
	/// </summary>
	public GameObject[] BoxRight;
	public GameObject Item;
	public GameObject ItemInUse;
	public GameObject Pet;
	public GameObject PetInUse;
	/// <summary>
	/// Indexed by character, 0 for the boy and 1 for the girl, in step with BoyandGirl and
	/// BoyandGirlMax; Setbtn activates the entries at the chosen index and deactivates the rest.
	/// </summary>
	public GameObject[] btnBoyandGirlON;
	public GameObject[] btnBoyandGirlOFF;
	public GameObject[] BoyandGirl;
	public GameObject[] BoyandGirlMax;
	public GameObject systemClothes;
	public GameObject systemClothesMax;
	/// <summary>
	/// Tutorial pointer instance. Each tutorial method overwrites it, and OnclickClose and tua
	/// destroy it.
	/// </summary>
	private GameObject tu;
	private GameObject itemNotUse;
	public Transform btnClose;
	ItemController itemAll;
	public MenuShopController MenuShopCon;
	public tk2dTextMesh[] TexhMeshInfoPlayer;
	public tk2dTextMesh textMeshLevel;
	public tk2dTextMesh textMeshpage;
	/// <summary>
	/// Selects the character that the equip, unequip, TT-clothes and stat methods work on; Setbtn
	/// sets it and OnEnable resets it to true.
	/// </summary>
	public bool isBoy = true;
	bool isMaxClothes;
	/// <summary>
	/// Integer stat sums, results and percentage bonuses for setTextInfoPlayer, plus paging state.
	/// countPageItem is the 1-based current page, maxPageItem is the page total, and count is the
	/// slot cursor shared by CheckInstanceItem, SortPosition and SapXep.
	/// </summary>
	int attackPhy,
		armorPhy,
		mana,
		attackmagic,
		armormagic,                                                         
		dodge,
		crratkPhy,
		crrarmorPhy,
		crrmana,
		crratkmagic,
		crrarmormagic,
		crrdodge,
		IncreaseatkPhy,
		IncreasearmorPhy,
		Increasemana,
		Increaseatkmagic,
		Increasearmormagic,
		Increasedodge,
		countPageItem,
		maxPageItem,
		count;
	/// <summary>
	/// Float stats: the item hp and crit sums, their computed results, the percentage bonuses for
	/// hp and crit, and the summed lifesteal.
	/// </summary>
	float hp,crit, 
	crrHp,crrCrit,Increasehp,lifeSteal,
	IncreaseCrit;
	public tk2dSprite[] spriteItemmax;
	public tk2dClippedSprite clipExp;
	/// <summary>
	/// Set by SortPosition to count equipped items and pets lying before the current page's
	/// listing, which decides where the listing starts.
	/// </summary>
	int countItemInUse = 0,countPetInUse,countPetNotUse;
	/// <summary>
	/// Jewel codes of the item being summed, refilled for each equipped item; -1 or any code
	/// outside 0 to 8 adds nothing.
	/// </summary>
	int[] ItemJewel ={-1,-1,-1,-1};
	/// <summary>
	/// Sprite names given to spriteItemmax by index when the boy is shown; namespriteGirlMax plays
	/// the same role for the girl.
	/// </summary>
	string[] namespriteBoyMax = {"Sword_7","BHead_7","BArmor_7","BRing_7","BNecklace_7" };
	string[] namespriteGirlMax = { "Staff_7", "GHead_7", "GArmor_7", "GRing_7", "GNecklace_7" };
	InfoPet infoP;
	/// <summary>
	/// Shown only while the current character wears something in slot 5; check inside it mirrors
	/// that character's TT-clothes flag.
	/// </summary>
	public GameObject checkBox;
	public GameObject check;
	/// <summary>
	/// Fills the experience bar by sliding the clip rectangle's x from -1 toward 0 as Exp nears
	/// maxExp for the boy's level; Exp 50 of 200 gives x = -0.75. Only the boy's level and Exp are
	/// read, and at level 100 or above x is set to 0.
	/// </summary>
	void SetExp()
	{
		if (GameManager.lvBoy < 100) {
			// The float cast avoids integer division; maxExp is indexed by lvBoy - 1, so level 1
			// reads entry 0.
			clipExp.ClipRect = new Rect(-1+GameManager.Exp / (float)GameManager.maxExp [GameManager.lvBoy-1], 0, 1, 1);
		} else {
			clipExp.ClipRect = new Rect(0f, 0, 1, 1);
		}
	}
	/// <summary>
	/// Runs each time the bag opens. It sorts the item bag and renumbers posList so each entry's
	/// stored position equals its list index before any slot object reads it. It then resets to the
	/// boy on page 1, lays out the first page, builds the boy's slots and stats through Setbtn,
	/// orders the grid and updates page text and the exp bar.
	/// </summary>
	void OnEnable()
	{
		DataController.ItemBags.Sort (new SortItemBag ());
		for (int i = 0; i < DataController.ItemBags.Count; i++) {
			DataController.ItemBags [i].posList = i;
		}
		isBoy = true;
		countPageItem = 1;
		CheckInstanceItem (0);
		Setbtn (0);
		SapXep ();
		SetTextPage ();
		SetExp ();	
		// At tutorial step 3, a pointer is placed on the girl button.
		if (GameManager.Tutorial == 3) {
			tutorialGirl();
		}
	}
	/// <summary>
	/// Loads the Tutorial prefab from Resources, parents it to the bag and places it over the
	/// girl's off-state button at z -5; the pointer's target is this bag object.
	/// </summary>
	public void tutorialGirl()
	{		 
		tu =  Instantiate (Resources.Load ("Tutorial")) as GameObject;
		tu.transform.parent = transform;
		tu.transform.position = new Vector3 (btnBoyandGirlOFF[1].transform.position.x,btnBoyandGirlOFF[1].transform.position.y,-5);
		tu.GetComponent<TutorialController>()._target = gameObject;
	}	
	/// <summary>
	/// Same as tutorialGirl, but it points at the close button; any earlier tu object is
	/// overwritten, not destroyed.
	/// </summary>
	public void tutorialCloseBag()
	{		
		tu =  Instantiate (Resources.Load ("Tutorial")) as GameObject;
		tu.transform.parent = transform;
		tu.transform.position = new Vector3 (btnClose.position.x,btnClose.position.y,-5);
		tu.GetComponent<TutorialController>()._target = gameObject;
	}
	/// <summary>
	/// Counts unequipped items and pets and derives the page total at 20 per page. Zero or 20
	/// entries give 1 page and 21 give 2, since (0 - 1) / 20 truncates to 0 in integer division.
	/// </summary>
	void SetTextPage()
	{
		int countItem = 0;
		for (int i = 0; i < DataController.ItemBags.Count; i++) {
			if (DataController.ItemBags [i].isUse == 0) {
				countItem++;
			}
		}
		for (int i = 0; i < DataController.PetBags.Count; i++) {
			if (DataController.PetBags [i].isUse == 0) {
				countItem++;
			}
		}
		maxPageItem = ((countItem - 1) / 20) + 1;
		textMeshpage.text =  countPageItem.ToString() + " / " + maxPageItem.ToString();
		textMeshpage.Commit ();
	}				 	
	/// <summary>
	/// Builds the first page of the grid. It clears the shared lists and slot children, then places
	/// unequipped pets first and unequipped items after them in consecutive slots until 20 are
	/// filled. Each object is registered in GameManager.ListPets or ListAllItem for SapXep to sort.
	/// </summary>
	void CheckInstanceItem(int isBoyGirl )
	{
		count = 0;
		GameManager.ListAllItem.Clear ();
		GameManager.ListPets.Clear ();
		for (int j = 0; j < BoxRight.Length; j++) {
			// Unity's Destroy takes effect at the end of the frame, so the old children still
			// exist while the new objects are parented into the same slots.
			if (BoxRight [j].transform.childCount > 0) {
				Destroy (BoxRight [j].transform.GetChild (0).gameObject);
			}
		}
		for (int i = 0; i < DataController.PetBags.Count; i++) {
			if (DataController.PetBags [i].isUse == 0 && count < 20) {
				GameObject PetObject = Instantiate (Pet, BoxRight[count].transform.position, Quaternion.identity) as GameObject;
				PetObject.transform.parent = BoxRight[count].transform;
				PetObject.GetComponent<InfoPetController>().SetData(DataController.PetBags[i].petID);
				PetObject.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
				GameManager.ListPets.Add (PetObject);
				count ++;
			}
		}
		for (int i = 0; i < DataController.ItemBags.Count; i++) {
			if(DataController.ItemBags[i].isUse == 0 && count < 20)
			{
				GameObject ItemObject = Instantiate (Item, BoxRight[count].transform.position, Quaternion.identity) as GameObject;
				ItemObject.transform.parent = BoxRight [count].transform;			
				ItemObject.GetComponent<InfoItemController>().SetData(DataController.ItemBags[i].ItemID);
				ItemObject.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
				GameManager.ListAllItem.Add (ItemObject);
				count ++;
			}
		}
	}
	/// <summary>
	/// Rebuilds the equipped-slot display for character isBoyGirl (0 boy, 1 girl). It clears every
	/// BG_item child and puts each bag pet flagged in use for that character into slot 6. It then
	/// creates an ItemInUse object in slots 0 to 5 for each index entry other than -1.
	/// </summary>
	void CheckInstanceItemUse(int isBoyGirl)
	{
		for (int i = 0; i < BG_item.Length; i++) {
			if (BG_item [i].transform.childCount > 0) {
				Destroy (BG_item[i].transform.GetChild(0).gameObject);
			}
		}
		for (int i = 0; i < DataController.PetBags.Count; i++) {
			if (DataController.PetBags [i].isUse == 1 && DataController.PetBags [i].typeCha == isBoyGirl) {
				GameObject InstancePet = Instantiate (PetInUse) as GameObject;
				InstancePet.GetComponent<PetInUse> ().SetInfo (DataController.PetBags [i].petID);
				InstancePet.transform.parent = BG_item [6].transform;
				InstancePet.transform.position = BG_item [6].transform.position;	
				InstancePet.transform.localScale = new Vector3 (1, 1, 1);
			}
			
		}
		if (isBoyGirl == 0) {
			for (int i = 0; i < 6; i++) {
				if (GameManager.indexItemBoy [i] != -1) {
					GameObject InstanceItem = Instantiate (ItemInUse) as GameObject;
					InstanceItem.GetComponent<ItemInUse> ().SetInfo (GameManager.indexItemBoy [i]);
					InstanceItem.transform.parent = BG_item [i].transform;
					InstanceItem.transform.position = BG_item [i].transform.position;	
					InstanceItem.transform.localScale = new Vector3 (1, 1, 1);
				}
			}
		} else {
			for (int i = 0; i < 6; i++) {
				if (GameManager.indexItemGirl [i] != -1) {
					GameObject InstanceItem = Instantiate (ItemInUse) as GameObject;
					InstanceItem.GetComponent<ItemInUse> ().SetInfo (GameManager.indexItemGirl [i]);
					InstanceItem.transform.parent = BG_item [i].transform;
					InstanceItem.transform.position = BG_item [i].transform.position;	
					InstanceItem.transform.localScale = new Vector3 (1, 1, 1);
				}
			}
		}
	}	
	/// <summary>
	/// Hides the bag. At tutorial step 4, control passes to MenuShopCon.tutorial4, and any leftover
	/// tutorial pointer is destroyed.
	/// </summary>
	public void OnclickClose()
	{
		AudioController.Instance.SoundButtonAll ();
		gameObject.SetActive (false);
		if(GameManager.Tutorial == 4)
		{
			MenuShopCon.tutorial4();
		}
		if (tu != null) {
			Destroy (tu);
		}
	}	
	/// <summary>
	/// Equips item id. SetInfo on a fresh ItemInUse object supplies its slot type, level and list
	/// position, and the new object replaces the slot's current child. The current character's
	/// indexItem, wear and IndexPostInList entries at that slot get id, level and position, and its
	/// EquipmentController redraws.
	/// </summary>
	public void InstanceItem(int id)
	{		
		GameObject InstanceItem = Instantiate (ItemInUse) as GameObject;			
		InstanceItem.GetComponent<ItemInUse> ().SetInfo (id);
		int types = InstanceItem.GetComponent<ItemInUse> ().typeOfItem;
		int levelid = InstanceItem.GetComponent<ItemInUse> ().levelID;
		int posList= InstanceItem.GetComponent<ItemInUse> ().posInList;
		if (BG_item [types].transform.childCount > 0) {
			Destroy (BG_item [types].transform.GetChild (0).gameObject);
		}
		// Position is set before parenting, so the object keeps the slot's world position when
		// attached.
		InstanceItem.transform.position = BG_item [types].transform.position;
		InstanceItem.transform.parent = BG_item [types].transform;
		if (isBoy) {						
			GameManager.indexItemBoy [types] = id;
			GameManager.wearBoy [types] = levelid;
			GameManager.IndexPostInListBoy [types] = posList;
			BoyandGirl [0].GetComponent<EquipmentController> ().ChangeClothesBoy ();
		} else {
			GameManager.indexItemGirl [types] = id;
			GameManager.wearGirl [types] = levelid;
			GameManager.IndexPostInListGirl [types] = posList;
			BoyandGirl [1].GetComponent<EquipmentController> ().ChangeClothesGirl ();
		}
	}		
	/// <summary>
	/// Unequips from slot types. A throwaway InfoItemController object is built only to look up
	/// typeOfItem and PosInList from id. The slot entries become -1, and the bag entry at PosInList
	/// is marked isUse 0 before the helper is destroyed.
	/// </summary>
	public void InstanceItemClose(int id,int types)
	{
		GameObject InstanceItem =  Instantiate (Item) as GameObject;	
		InstanceItem.GetComponent<InfoItemController>().SetData(id);	
		int typecloth = InstanceItem.GetComponent<InfoItemController> ().typeOfItem;
		if (isBoy) {
			GameManager.indexItemBoy [types] = -1;
			GameManager.wearBoy [types] = -1;
			GameManager.IndexPostInListBoy [types] = -1;
			// Removing a type 5 item turns off that character's TT-clothes flag; checkBoxTTClothes
			// runs after wear[5] is already -1, so it hides the checkbox.
			if (typecloth == 5) {
				GameManager.isClotheTTBoy = false;
				checkBoxTTClothes ();
			}
			BoyandGirl [0].GetComponent<EquipmentController> ().ChangeClothesBoy ();
		} else {
			GameManager.indexItemGirl [types] = -1;
			GameManager.wearGirl [types] = -1;
			GameManager.IndexPostInListGirl [types] = -1;
			if (typecloth == 5) {
				GameManager.isClotheTTGirl = false;
				checkBoxTTClothes ();
			}
			BoyandGirl [1].GetComponent<EquipmentController> ().ChangeClothesGirl ();
		}
		DataController.ItemBags [InstanceItem.GetComponent<InfoItemController> ().PosInList].isUse = 0;
		Destroy (InstanceItem);				
	}
	/// <summary>
	/// Marks item id's bag entry as not in use through the same throwaway lookup as
	/// InstanceItemClose, without touching any equipped slot.
	/// </summary>
	public void CheckIsUse(int id)
	{
		GameObject InstanceItem =  Instantiate (Item) as GameObject;	
		InstanceItem.GetComponent<InfoItemController>().SetData(id);	

		DataController.ItemBags [InstanceItem.GetComponent<InfoItemController> ().PosInList].isUse = 0;
		Destroy (InstanceItem);				
	}
	/// <summary>
	/// Equips pet id into slot 6 the same way InstanceItem fills an item slot, storing id, level
	/// and list position in the current character's slot 6 entries; no EquipmentController redraw
	/// happens here.
	/// </summary>
	public void InstancePet(int id)
	{		
		GameObject InstancePet = Instantiate (PetInUse) as GameObject;			
		InstancePet.GetComponent<PetInUse> ().SetInfo (id);
		int levelid = InstancePet.GetComponent<PetInUse> ().levelID;
		int posList = InstancePet.GetComponent<PetInUse> ().PosInList;
		if (BG_item [6].transform.childCount > 0) {
			Destroy (BG_item [6].transform.GetChild (0).gameObject);
		}
		InstancePet.transform.position = BG_item [6].transform.position;
		InstancePet.transform.parent = BG_item [6].transform;
		if (isBoy) {						
			GameManager.indexItemBoy [6] = id;		
			GameManager.wearBoy [6] = levelid;
			GameManager.IndexPostInListBoy [6] = posList;
		} else {
			GameManager.indexItemGirl [6] = id;
			GameManager.IndexPostInListGirl [6] = posList;
			GameManager.wearGirl [6] = levelid;
		}
	}		
	/// <summary>
	/// Unequips the current character's pet. Slot 6's index and wear entries become -1, and the
	/// pet's bag entry, found through a throwaway InfoPetController, is marked isUse 0.
	/// </summary>
	public void InstancePetClose(int id,int types)
	{
		GameObject InstancePet =  Instantiate (Pet) as GameObject;	
		InstancePet.GetComponent<InfoPetController>().SetData(id);	
		if (isBoy) {
			GameManager.indexItemBoy [6] = -1;			
			GameManager.wearBoy [6] = -1;
		} else {
			GameManager.indexItemGirl [6] = -1;
			GameManager.wearGirl [6] = -1;
		}
		DataController.PetBags [InstancePet.GetComponent<InfoPetController> ().PosInList].isUse = 0;
		Destroy (InstancePet);				
	}
	/// <summary>
	/// Orders the objects already on the page. Pets sorted with SortPet fill slots from 0, and
	/// items sorted with SortItem follow at the next free slot, each snapped to its slot's origin.
	/// It resets count, so it must run after the methods that fill the lists.
	/// </summary>
	public void SapXep()
	{
		GameManager.ListPets.Sort (new SortPet ());
		count = 0;
		for (int i = 0; i < GameManager.ListPets.Count; i++) {
			GameManager.ListPets [i].transform.parent = BoxRight [count].transform;
			GameManager.ListPets [i].transform.localPosition = Vector3.zero;
			count ++;
		}
		GameManager.ListAllItem.Sort (new SortItem ());
		for (int i = 0; i < GameManager.ListAllItem.Count; i++) {
			GameManager.ListAllItem [i].transform.parent = BoxRight [count].transform;
			GameManager.ListAllItem [i].transform.localPosition = Vector3.zero;
			count ++;
		}
	}
	/// <summary>
	/// Re-sorts the item bag, renumbers posList in both bag lists to their current indices and
	/// redraws the current page; the pet bag is renumbered but not re-sorted.
	/// </summary>
	public void SortLayer()
	{
		DataController.ItemBags.Sort (new SortItemBag ());
		for (int i = 0; i < DataController.ItemBags.Count; i++) {
			DataController.ItemBags [i].posList = i;
		}
		for (int i = 0; i < DataController.PetBags.Count; i++) {
			DataController.PetBags [i].posList = i;
		}
		SortPosition();
	}
	/// <summary>
	/// Redraws page countPageItem. It counts equipped items and pets lying before this page's
	/// listing, then uses those counts to pick start indices into the bag lists. Pets again go
	/// before items, and local slots run count - (countPageItem - 1) * 20, from 0 to 19.
	/// </summary>
	public void SortPosition()
	{
		countItemInUse = 0;
		countPetInUse = 0;
		countPetNotUse = 0;
		for(int i = 0;i < DataController.ItemBags.Count;i++)
		{
			// This loop runs only from page 2 on. Since 20 * j is largest at the first j, an item
			// is counted exactly when it is in use and its index is below 20 * (countPageItem -
			// 1); on page 2, that means in-use items among the first 20 entries.
			for (int j = countPageItem - 1; j > 0; j --) {
				if (j > 0 && i < 20 * j && DataController.ItemBags [i].isUse == 1) {
					countItemInUse++;
					break;
				}
			}
		}
		for(int i = 0;i < DataController.PetBags.Count;i++)
		{
			// Pets below index 20 * countPageItem are split into in-use and not-in-use counts, on
			// page 2 and later only; on page 1 both counts stay 0.
			if (countPageItem > 1 && i < 20 * countPageItem) {
				if (DataController.PetBags[i].isUse == 1) {
					countPetInUse ++;
				} else {
					countPetNotUse ++;
				}
			}
		}
		// count becomes the absolute slot number of the page's first slot, 20 on page 2. j2 is the
		// item start index: on page 2 with 3 equipped items in the first 20 and no pets, j2 = 20 +
		// 3 - 0 = 23.
		count = (countPageItem - 1) * 20;
		int j2 = count + countItemInUse - countPetNotUse;	
		GameManager.ListAllItem.Clear ();
		GameManager.ListPets.Clear ();
		for (int j = 0; j < BoxRight.Length; j++) {
			if (BoxRight [j].transform.childCount > 0) {
				Destroy (BoxRight [j].transform.GetChild (0).gameObject);
			}
		}
		for (int i = count + countPetInUse; i < DataController.PetBags.Count; i++) {
			// count stops growing at 20 * countPageItem, so the local slot index stays below 20.
			if (DataController.PetBags [i].isUse == 0 &&count < 20 *  countPageItem) {
				GameObject PetObject = Instantiate (Pet, BoxRight[count -(countPageItem -1) * 20].transform.position, Quaternion.identity) as GameObject;
				PetObject.transform.parent = BoxRight[count -(countPageItem -1) * 20].transform;
				PetObject.GetComponent<InfoPetController>().SetData(DataController.PetBags[i].petID);
				PetObject.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
				GameManager.ListPets.Add (PetObject);
				count ++;
			}
		}
		// Mathf.Max keeps the start index from going negative when countPetNotUse exceeds the
		// other terms.
		for (int i = Mathf.Max (j2, 0); i < DataController.ItemBags.Count; i++) {
			if(DataController.ItemBags[i].isUse == 0 &&count < 20 * countPageItem)
			{
				GameObject ItemObject = Instantiate (Item, BoxRight[count -(countPageItem -1) * 20].transform.position, Quaternion.identity) as GameObject;
				ItemObject.transform.parent = BoxRight [count -(countPageItem -1) * 20].transform;			
				ItemObject.GetComponent<InfoItemController>().SetData(DataController.ItemBags[i].ItemID);
				ItemObject.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
				GameManager.ListAllItem.Add (ItemObject);
				count ++;
			}
		}
		// SapXep re-sorts just the objects on this page, and SetTextPage recomputes the page
		// total.
		SapXep ();
		SetTextPage ();
	}
	/// <summary>
	/// Recomputes the current character's stats. It zeroes the accumulators, sums the flat stats of
	/// items in slots 0 to 5 and turns each item's four jewel codes into percentage bonuses. It
	/// then sets a percentage from the slot 6 pet, adds level and GameManager IJewel terms, applies
	/// the percentages, stores the results in GameManager and shows them.
	/// </summary>
	public void setTextInfoPlayer()
	{		
		hp = 0;
		attackPhy = 0;
		armorPhy = 0;
		crit = 0;
		mana = 0;
		attackmagic = 0;
		armormagic = 0;
		dodge = 0;
		IncreaseatkPhy = 0;
		Increasehp = 0;
		IncreasearmorPhy = 0;
		Increasemana = 0;
		Increaseatkmagic = 0;
		Increasearmormagic = 0;
		Increasedodge = 0 ;
		IncreaseCrit = 0;
		lifeSteal = 0;
		for (int i = 0; i < 4; i++) {
			ItemJewel [i] = -1;
		}
		if (isBoy) {
			for (int i = 0; i < 6; i++) {
				if (GameManager.indexItemBoy[i] != -1) {
					itemAll = DataController.GetListItemByID (GameManager.indexItemBoy [i]);
					hp += itemAll.Information.hp;
					attackPhy += itemAll.Information.attackphy;
					armorPhy += itemAll.Information.armorphy;
					crit += itemAll.Information.crit;
					mana += itemAll.Information.mana;
					attackmagic += itemAll.Information.attackmagic;
					armormagic += itemAll.Information.armormagic;
					dodge += itemAll.Information.dodge;
					ItemJewel[0] = itemAll.Information.jewel1;
					ItemJewel[1] = itemAll.Information.jewel2;
					ItemJewel[2] = itemAll.Information.jewel3;
					ItemJewel[3] = itemAll.Information.jewel4;
					// Each code adds percentage points. Codes 0, 3 and 6 add 1, 2 and 3 to dodge;
					// codes 1, 4 and 7 add 1, 2 and 3 to mana; codes 2, 5 and 8 add 1, 2 and 3 to
					// both attacks. Codes 6 to 8 also add 0.5 lifesteal, so codes 2, 2, 5, -1 add
					// 4 to both attack bonuses.
					for (int j = 0; j < 4; j++) {
						switch (ItemJewel[j]) {
						case 0: Increasedodge += 1;break;
						case 1: Increasemana += 1;break;
						case 2: IncreaseatkPhy += 1;Increaseatkmagic+= 1; break;
						case 3: Increasedodge += 2;break;
						case 4: Increasemana += 2;break;
						case 5: IncreaseatkPhy += 2;Increaseatkmagic+= 2;break;
						case 6: Increasedodge += 3;lifeSteal += 0.5f;break;
						case 7: Increasemana += 3;lifeSteal += 0.5f;break;
						case 8: IncreaseatkPhy += 3;Increaseatkmagic+= 3;lifeSteal += 0.5f;break;
						}
					}
				}
			}    
			if (GameManager.indexItemBoy [6] != -1) {
				infoP = DataController.GetPetsByID (GameManager.indexItemBoy [6]);
				// The pet assigns, rather than adds, one bonus: type 0 gives both armors, type 1
				// gives hp and type 3 gives crit. Each is 15 at levelID 0 and 20 otherwise, and
				// other types give none.
				switch (infoP.typePet) {
				case 0:if (infoP.levelID == 0) {
							IncreasearmorPhy = 15;Increasearmormagic = 15;	
						} else {
							IncreasearmorPhy = 20;Increasearmormagic = 20;
						};break;
				case 1:if (infoP.levelID == 0) {
							Increasehp = 15;	
						} else {
							Increasehp = 20;
						};break;
				case 3:if (infoP.levelID == 0) {
							IncreaseCrit = 15;	
						} else {
							IncreaseCrit = 20;
						};break;
				}
			}
			
			// Boy hp is (int)hp + (lvBoy - 1) * 120 + 600 plus IJewel terms; with skill 0 learned,
			// it adds a further 600 + 200 per skill level. At level 10 with no items, jewels or
			// skill, that is 9 * 120 + 600 = 1680.
			if (GameManager.levelSkillBoy [0] > 0) {
				crrHp = (int)hp + (GameManager.lvBoy - 1)*120 + 600+ GameManager.IJewelBoy[0] * 50+ GameManager.IJewelBoy[8] * 150 +600 + GameManager.levelSkillBoy [0] * 200; 
			} else {
				crrHp = (int)hp + (GameManager.lvBoy - 1)*120 + 600+ GameManager.IJewelBoy[0] * 50+ GameManager.IJewelBoy[8] * 150 ; 
			}
			crratkPhy     = attackPhy + (GameManager.lvBoy - 1)*24 + 120+ GameManager.IJewelBoy[2] * 5+ GameManager.IJewelBoy[10] * 15; 
			crrarmorPhy   = armorPhy + (GameManager.lvBoy - 1)*9  + 52+ GameManager.IJewelBoy[3] * 2+ GameManager.IJewelBoy[11] * 6; 
			crrmana       = mana + (GameManager.lvBoy - 1)*15  + 150+ GameManager.IJewelBoy[1] * 50+ GameManager.IJewelBoy[9] * 150; 
			crratkmagic   = attackmagic + (GameManager.lvBoy - 1)*8  + 44+ GameManager.IJewelBoy[4] * 5+ GameManager.IJewelBoy[12] * 15;
			crrarmormagic = armormagic + (GameManager.lvBoy - 1)*3  + 19+ GameManager.IJewelBoy[5] * 2+ GameManager.IJewelBoy[13] * 6; 
			// With skill 2 learned, crit gains 150 + 10 per skill level on top of the base 10.
			if (GameManager.levelSkillBoy [2] > 0) {
				crrCrit       = crit + 10 + GameManager.IJewelBoy[6] * 2+ GameManager.IJewelBoy[14] * 6+ 150 + GameManager.levelSkillBoy [2] * 10;
			} else {
				crrCrit       = crit + 10  + GameManager.IJewelBoy[6] *2+ GameManager.IJewelBoy[14] * 6;
			}
			crrdodge      = dodge + 6 + GameManager.IJewelBoy[7] + GameManager.IJewelBoy[15] * 3;		
			// Integer fields use integer division, so 500 attack with a 3 percent bonus becomes
			// 500 + 15 = 515, and small bonuses on small values round down to nothing.
			crratkPhy = crratkPhy + crratkPhy * IncreaseatkPhy / 100;
			crratkmagic = crratkmagic + crratkmagic * Increaseatkmagic / 100;
			crrarmormagic = crrarmormagic + crrarmormagic * Increasearmormagic / 100;
			crrarmorPhy = crrarmorPhy + crrarmorPhy * IncreasearmorPhy / 100;
			crrmana = crrmana + crrmana * Increasemana / 100;
			// The float stats cast the bonus to int, so hp 2000 with a 15 percent pet bonus
			// becomes 2300.
			crrCrit = crrCrit + (int)(crrCrit * IncreaseCrit / 100);
			crrHp = crrHp + (int)(crrHp * Increasehp / 100);
			crrdodge = crrdodge + (int)(crrdodge * Increasedodge / 100);
			GameManager.HpBoy = crrHp;
			GameManager.ManaBoy = crrmana;
			GameManager.AtkPhyBoy  = crratkPhy;
			GameManager.DefPhyBoy = crrarmorPhy;
			GameManager.AtkMGBoy  = crratkmagic;
			GameManager.DefMGBoy = crrarmormagic;
			GameManager.DodgeBoy = crrdodge;
			GameManager.CritBoy = crrCrit;
			GameManager.BonusLifestealBoy = lifeSteal;
		} else {
			for (int i = 0; i < 6; i++) {
				if (GameManager.indexItemGirl[i] != -1) {
					itemAll = DataController.GetListItemByID (GameManager.indexItemGirl [i]);
					hp += itemAll.Information.hp;
					attackPhy += itemAll.Information.attackphy;
					armorPhy += itemAll.Information.armorphy;
					crit += itemAll.Information.crit;
					mana += itemAll.Information.mana;
					attackmagic += itemAll.Information.attackmagic;
					armormagic += itemAll.Information.armormagic;
					dodge += itemAll.Information.dodge;
					ItemJewel[0] = itemAll.Information.jewel1;
					ItemJewel[1] = itemAll.Information.jewel2;
					ItemJewel[2] = itemAll.Information.jewel3;
					ItemJewel[3] = itemAll.Information.jewel4;
					for (int j = 0; j < 4; j++) {
						switch (ItemJewel[j]) {
						case 0: Increasedodge += 1;break;
						case 1: Increasemana += 1;break;
						case 2: IncreaseatkPhy += 1;Increaseatkmagic+= 1; break;
						case 3: Increasedodge += 2;break;
						case 4: Increasemana += 2;break;
						case 5: IncreaseatkPhy += 2;Increaseatkmagic+= 2;break;
						case 6: Increasedodge += 3;lifeSteal += 0.5f;break;
						case 7: Increasemana += 3;lifeSteal += 0.5f;break;
						case 8: IncreaseatkPhy += 3;Increaseatkmagic+= 3;lifeSteal += 0.5f;break;
						}
					}
				}
			}   
			if (GameManager.indexItemGirl [6] != -1) {
				infoP = DataController.GetPetsByID (GameManager.indexItemGirl [6]);
				switch (infoP.typePet) {
				case 0:if (infoP.levelID == 0) {
						IncreasearmorPhy = 15;Increasearmormagic = 15;	
					} else {
						IncreasearmorPhy = 20;Increasearmormagic = 20;
					};break;
				case 1:if (infoP.levelID == 0) {
						Increasehp = 15;	
					} else {
						Increasehp = 20;
					};break;
				case 3:if (infoP.levelID == 0) {
						IncreaseCrit = 15;	
					} else {
						IncreaseCrit = 20;
					};break;
				}
			}
			// The girl uses her own per-level rates and bases and has no skill terms; otherwise,
			// the steps match the boy branch.
			crrHp = (int)hp + (GameManager.lvGirl - 1)*120 + 600+ GameManager.IJewelGirl[0] * 50+ GameManager.IJewelGirl[8] * 150; 
			crratkPhy     = attackPhy + (GameManager.lvGirl - 1)*5 + 46+ GameManager.IJewelGirl[2] * 5+ GameManager.IJewelGirl[10] * 15; 
			crrarmorPhy   = armorPhy + (GameManager.lvGirl - 1)*2  + 18+ GameManager.IJewelGirl[3] * 2+ GameManager.IJewelGirl[11] * 6; 
			crrmana       = mana + (GameManager.lvGirl - 1)*36  + 180+ GameManager.IJewelGirl[1] * 50+ GameManager.IJewelGirl[9] * 150; 
			crratkmagic   = attackmagic + (GameManager.lvGirl - 1)*29  + 142+ GameManager.IJewelGirl[4] * 5+ GameManager.IJewelGirl[12] * 15;
			crrarmormagic = armormagic + (GameManager.lvGirl - 1)*12  + 55+ GameManager.IJewelGirl[5] * 2+ GameManager.IJewelGirl[13] * 6; 
			crrCrit       = crit + 6  + GameManager.IJewelGirl[6] *2+ GameManager.IJewelGirl[14] * 6; 
			crrdodge      = dodge + 10 + GameManager.IJewelGirl[7] + GameManager.IJewelGirl[15] * 3;		
			crratkPhy = crratkPhy + crratkPhy * IncreaseatkPhy / 100;
			crratkmagic = crratkmagic + crratkmagic * Increaseatkmagic / 100;
			crrarmormagic = crrarmormagic + crrarmormagic * Increasearmormagic / 100;
			crrarmorPhy = crrarmorPhy + crrarmorPhy * IncreasearmorPhy / 100;
			crrmana = crrmana + crrmana * Increasemana / 100;
			crrCrit = crrCrit + (int)(crrCrit * IncreaseCrit / 100);
			crrHp = crrHp + (int)(crrHp * Increasehp / 100);
			crrdodge = crrdodge + (int)(crrdodge * Increasedodge / 100);
			GameManager.HpGirl = crrHp;
			GameManager.ManaGirl = crrmana;
			GameManager.AtkPhyGirl  = crratkPhy;
			GameManager.DefPhyGirl = crrarmorPhy;
			GameManager.AtkMGGirl  = crratkmagic;
			GameManager.DefMGGirl = crrarmormagic;
			GameManager.DodgeGirl = crrdodge;
			GameManager.CritGirl = crrCrit;
			GameManager.BonusLifestealGirl = lifeSteal;
		}
		
		// Display order in TexhMeshInfoPlayer is hp, physical attack, physical armor, crit, mana,
		// magic attack, magic armor, dodge; every text mesh is then committed so the new text
		// takes effect.
		TexhMeshInfoPlayer [0].text = crrHp.ToString ();
		TexhMeshInfoPlayer [1].text = crratkPhy.ToString ();
		TexhMeshInfoPlayer [2].text = crrarmorPhy.ToString ();
		TexhMeshInfoPlayer [3].text = crrCrit.ToString ();
		TexhMeshInfoPlayer [4].text = crrmana.ToString ();
		TexhMeshInfoPlayer [5].text = crratkmagic.ToString ();
		TexhMeshInfoPlayer [6].text = crrarmormagic.ToString ();
		TexhMeshInfoPlayer [7].text = crrdodge.ToString ();
		for (int i = 0; i < TexhMeshInfoPlayer.Length; i++) {
			TexhMeshInfoPlayer [i].Commit ();
		}
	}
	/// <summary>
	/// The pressed button's IndexController.index picks the character.
	/// </summary>
	void OnclickbtnBoyAndGirl(tk2dUIItem uiitem)
	{
		AudioController.Instance.SoundButtonAll ();
		int id = uiitem.gameObject.GetComponent<IndexController> ().index;
		Setbtn (id);
	}
	/// <summary>
	/// Switches to character id (0 boy, anything else girl). It shows only that character's panels
	/// and on-state button, sets isBoy, rebuilds the equipped slots and swaps the max-set sprites
	/// and level label. It then refreshes the checkbox, stats and tutorial step; isBoy must be set
	/// first because checkBoxTTClothes and setTextInfoPlayer branch on it.
	/// </summary>
	public void Setbtn(int id)
	{
		for (int i = 0; i < BoyandGirl.Length; i++) {
			if (i == id) {
				BoyandGirl [i].SetActive(true);
				BoyandGirlMax[i].SetActive(true);
				btnBoyandGirlON [i].SetActive (true);
				btnBoyandGirlOFF [i].SetActive (false);
			} else {
				BoyandGirl [i].SetActive(false);
				BoyandGirlMax[i].SetActive(false);
				btnBoyandGirlON [i].SetActive (false);
				btnBoyandGirlOFF [i].SetActive (true);
			}
		}
		if (id == 0) {
			isBoy = true;
			CheckInstanceItemUse(0);
			// spriteItemmax may have at most five entries, matching the length of both name
			// arrays.
			for (int i = 0; i < spriteItemmax.Length; i++) {
				spriteItemmax [i].SetSprite (namespriteBoyMax [i]);
			}
			textMeshLevel.text = "Lv." + GameManager.lvBoy.ToString ();
			textMeshLevel.Commit ();
		} else {
			isBoy = false;
			CheckInstanceItemUse(1);
			for (int i = 0; i < spriteItemmax.Length; i++) {
				spriteItemmax [i].SetSprite (namespriteGirlMax [i]);
			}
			textMeshLevel.text = "Lv." + GameManager.lvGirl.ToString ();
			textMeshLevel.Commit ();
		}
		checkBoxTTClothes ();
		setTextInfoPlayer ();
		tua ();
	}
	/// <summary>
	/// At tutorial step 3 with TutorialNoSave 2, this finds the object tagged itemNotUse, advances
	/// it with Tu3 and removes the pointer. FindGameObjectWithTag returns null when no active
	/// object carries the tag, so such an item must be on the page at this point.
	/// </summary>
	public void tua()
	{
		if (GameManager.Tutorial == 3 && GameManager.TutorialNoSave == 2) {
			itemNotUse = GameObject.FindGameObjectWithTag ("itemNotUse");
			itemNotUse.GetComponent <InfoItemController>().Tu3();
			if (tu != null) {
				Destroy (tu);
			}
		}
	} 
	/// <summary>
	/// Switches between the normal and max clothes panels by moving the shown one to the local
	/// origin and the other 10 units left; isMaxClothes records which one is shown.
	/// </summary>
	void OnclickShowMaxClothes()
	{
		AudioController.Instance.SoundButtonAll ();
		if (isMaxClothes) {
			isMaxClothes = false;
			systemClothes.transform.localPosition = Vector3.zero;
			systemClothesMax.transform.localPosition = new Vector3 (-10, 0, 0);
		}else {
			isMaxClothes = true;
			systemClothesMax.transform.localPosition = Vector3.zero;
			systemClothes.transform.localPosition = new Vector3 (-10, 0, 0);
		}
	}
	/// <summary>
	/// Flips the current character's TT-clothes flag, updates the checkbox and redraws that
	/// character's clothes.
	/// </summary>
	void OnclickShowTTClothes()
	{
		AudioController.Instance.SoundButtonAll ();
		if (isBoy) {
			if (GameManager.isClotheTTBoy) {
				GameManager.isClotheTTBoy = false;
			} else {
				GameManager.isClotheTTBoy = true;
			}
			checkBoxTTClothes ();
			BoyandGirl [0].GetComponent<EquipmentController> ().ChangeClothesBoy ();
		} else {
			if (GameManager.isClotheTTGirl) {
				GameManager.isClotheTTGirl = false;
			} else {
				GameManager.isClotheTTGirl = true;
			}
			checkBoxTTClothes ();
			BoyandGirl [1].GetComponent<EquipmentController> ().ChangeClothesGirl ();
		}
	}
	/// <summary>
	/// Moves forward one page only while below maxPageItem, as last computed by SetTextPage.
	/// </summary>
	void OnclickBtnNextPage()
	{
		AudioController.Instance.SoundButtonAll ();
		if (countPageItem < maxPageItem) {
			countPageItem ++;			
			SortPosition ();
		}
	}
	/// <summary>
	/// Moves back only from page 2 or later, so the page never drops below 1.
	/// </summary>
	void OnclickBackPage()
	{
		AudioController.Instance.SoundButtonAll ();
		if (countPageItem > 1) {
			countPageItem --;
			SortPosition ();
		} 
	}
	/// <summary>
	/// Orders pets by ascending typePet, then ascending levelID, then descending PetID. In the tie
	/// branch the nested CompareTo terms are all 0, so the result is the sign of id2 against id:
	/// ids 3 and 5 give 1, placing 5 first.
	/// </summary>
	private class SortPet : IComparer<GameObject>
	{		
		int IComparer<GameObject>.Compare(GameObject a, GameObject b) {
			int x = a.GetComponent<InfoPetController>().typePet;	
			int z = b.GetComponent<InfoPetController>().typePet;		
			if (x == z)			
			{
				int y = a.GetComponent<InfoPetController> ().levelID;
				int y2 = b.GetComponent<InfoPetController> ().levelID;
				if (y == y2) {
					int id = a.GetComponent<InfoPetController>().PetID;
					int id2 = b.GetComponent<InfoPetController>().PetID;
					return id2.CompareTo(id).CompareTo(y.CompareTo(y2).CompareTo(z.CompareTo(x)));
				}else {
					return y.CompareTo(y2);
				}
			} else 
				return x.CompareTo(z);
		}
	}
	/// <summary>
	/// Orders item objects by ascending typeOfItem, then descending typeCha, descending levelID and
	/// ascending ItemID. Each nested chain compares an already-zero earlier key result with 0, so
	/// it reduces to the sign of the deciding key. For example, typeCha 0 against 1 gives
	/// (1).CompareTo(0) = 1, putting typeCha 1 first.
	/// </summary>
	private class SortItem : IComparer<GameObject> {		

		int IComparer<GameObject>.Compare(GameObject a, GameObject b) {
			int x = a.GetComponent<InfoItemController>().typeOfItem;	
			int z = b.GetComponent<InfoItemController>().typeOfItem;		
			if (x == z)			
			{
				int types = a.GetComponent<InfoItemController>().typeCha;
				int types2 = b.GetComponent<InfoItemController>().typeCha;
				if (types == types2) {
					int  y = a.GetComponent<InfoItemController>().levelID;
					int y2 = b.GetComponent<InfoItemController>().levelID;
					if (y == y2) {
						int id = a.GetComponent<InfoItemController>().ItemID;
						int id2 = b.GetComponent<InfoItemController>().ItemID;
						return id.CompareTo(id2).CompareTo(y2.CompareTo(y).CompareTo(types2.CompareTo(types).CompareTo(z.CompareTo(x))));
					} else {
						return y2.CompareTo(y).CompareTo(types2.CompareTo(types).CompareTo(z.CompareTo(x)));
					}
				} else {
					return types2.CompareTo(types).CompareTo(z.CompareTo(x));
				}
			} else 
				return x.CompareTo(z);
		}
	}
	/// <summary>
	/// Same ordering as SortItem, applied to the ItemController entries in DataController.ItemBags,
	/// so bag order and on-page order use the same keys.
	/// </summary>
	private class SortItemBag : IComparer<ItemController> {		

		int IComparer<ItemController>.Compare(ItemController a, ItemController b) {
			int x = a.typeOfItem;	
			int z = b.typeOfItem;		
			if (x == z)			
			{
				int types = a.typeCha;
				int types2 = b.typeCha;
				if (types == types2) {
					int  y = a.levelID;
					int y2 = b.levelID;
					if (y == y2) {
						int id = a.ItemID;
						int id2 = b.ItemID;
						return id.CompareTo(id2).CompareTo(y2.CompareTo(y).CompareTo(types2.CompareTo(types).CompareTo(z.CompareTo(x))));
					} else {
						return y2.CompareTo(y).CompareTo(types2.CompareTo(types).CompareTo(z.CompareTo(x)));
					}
				} else {
					return types2.CompareTo(types).CompareTo(z.CompareTo(x));
				}
			} else 
				return x.CompareTo(z);
		}
	}
	/// <summary>
	/// Shows the checkbox only when the current character wears something in slot 5, and sets the
	/// tick from that character's TT-clothes flag.
	/// </summary>
	void checkBoxTTClothes()
	{
		if (isBoy) {
			if (GameManager.wearBoy [5] != -1) {
				checkBox.SetActive (true);
				if (GameManager.isClotheTTBoy) {
					check.SetActive (true);
				} else {
					check.SetActive (false);
				}
			} else {
				checkBox.SetActive (false);
			}
		} else {
			if (GameManager.wearGirl [5] != -1) {
				checkBox.SetActive (true);
				if (GameManager.isClotheTTGirl) {
					check.SetActive (true);
				} else {
					check.SetActive (false);
				}
			} else {
				checkBox.SetActive (false);
			}
		}
	}
	/// <summary>
	/// Refresh after an equip change: it redraws the current page, then the checkbox and the stats.
	/// </summary>
	public void AfterWearItem()
	{
		SortPosition ();
		checkBoxTTClothes();
		setTextInfoPlayer ();
	}
}
