/*
 * Drives one equipment icon in the inventory. SetData copies an item's fields from DataController
 * by id, draws its picture and level frame, and may attach a tutorial pointer. A click fills the
 * shared Info dialog with this item and removes the pointer during tutorial steps 2 and 3.
 * SetDataAgain rereads the upgrade level from the item SetData cached, so SetData must have run
 * first.
 */
using UnityEngine;

public class InfoItemController : MonoBehaviour {
	public int ItemID;
	public int levelID;
	public int typeOfItem;
	public int typeCha;
	public int PosInList;
	int levelUpgrade;
	GameObject Info;
	GameObject tu;
	public tk2dSprite spriteItem;
	public tk2dTextMesh textMeshLevelUpgrade;
	ItemController Items;
	// Use this for initialization
	void Start () {
		Info = GameObject.FindGameObjectWithTag ("Info");
	}

	public void OnclickItem(){
		AudioController.Instance.SoundButtonAll ();
		// typeClick, IconItem and numberinList are set beside GetInfo so the dialog knows which
		// icon and list slot opened it.
		Info.GetComponent<DialogInfomationController> ().typeClick = 0;
		Info.transform.localPosition = new Vector3(0f,0f,-2f);
		Info.GetComponent<DialogInfomationController> ().GetInfo (ItemID);
		Info.GetComponent<DialogInfomationController> ().IconItem = this.gameObject;
		Info.GetComponent<DialogInfomationController>().numberinList = PosInList;

		// tu only exists if SetData or Tu3 created it, hence the null check.
		if (GameManager.Tutorial == 2 || GameManager.Tutorial == 3) {
			if (tu != null)
				Destroy (tu);
		}
	}

	public void SetData(int id){
		Items = DataController.GetListItemByID (id);
		ItemID = Items.ItemID;
		levelID = Items.levelID;
		typeOfItem = Items.typeOfItem;
		PosInList = Items.posList;
		levelUpgrade = Items.Information.levelUpgrade;
		typeCha = Items.typeCha;
		SetImage ();

		// Tutorial step 2 points at items with typeOfItem 2, and Tu3 does the same for typeOfItem
		// 0 at step 3. The pointer is parented to the icon at z -5 and given the icon as its
		// target.
		if (GameManager.Tutorial == 2 && typeOfItem == 2) {//Áo giáp1
			tu = Instantiate (Resources.Load ("Tutorial")) as GameObject;
			tu.transform.parent = transform;
			tu.transform.position = new Vector3 (transform.position.x, transform.position.y, -5f);
			tu.GetComponent<TutorialController> ()._target = this.gameObject;
		}
	}

	public void Tu3(){
		if (GameManager.Tutorial == 3 && typeOfItem == 0) {
			tu = Instantiate (Resources.Load ("Tutorial")) as GameObject;
			tu.transform.parent = transform;
			tu.transform.position = new Vector3 (transform.position.x, transform.position.y, -5f);
			tu.GetComponent<TutorialController> ()._target = this.gameObject;
		}
	}

	/// <summary>
	/// Items is null until SetData runs, so this is only usable after it.
	/// </summary>
	public void SetDataAgain(){
		levelUpgrade = Items.Information.levelUpgrade;
		// Levels up to 10 show "Lv.N" on the plain frame. 11 and above show Max with a frame
		// chosen by levelID: level 11 with levelID 6 gives Max on eqBox_3.
		if (levelUpgrade < 11) {
			textMeshLevelUpgrade.text = "Lv." + levelUpgrade.ToString ();
			GetComponent<tk2dSprite> ().SetSprite ("ui_actorScene_imgUI_eqBox_0");
		} else {
			textMeshLevelUpgrade.text = "Max";
			if (levelID < 5)
				GetComponent<tk2dSprite> ().SetSprite ("ui_actorScene_imgUI_eqBox_4");
			else
				GetComponent<tk2dSprite> ().SetSprite ("ui_actorScene_imgUI_eqBox_3");
		}
		// Commit pushes the changed text into the tk2d mesh.
		textMeshLevelUpgrade.Commit ();
	}

	public void SetImage(){
		// typeCha 0 uses the Boy name arrays and any other value the Girl ones. typeOfItem picks
		// the array and levelID indexes it. A typeOfItem outside 0–5 sets no item sprite but still
		// updates the level label.
		if (typeCha == 0) {
			switch (typeOfItem) {
			case 0:
				{
					spriteItem.SetSprite (GameManager.namespriteWeaponBoy [levelID]);
				}
				break;
			case 1:
				{
					spriteItem.SetSprite (GameManager.namespriteHeadBoy [levelID]);
				}
				break;
			case 2:
				{
					spriteItem.SetSprite (GameManager.namespriteArmorBoy [levelID]);
				}
				break;
			case 3:
				{
					spriteItem.SetSprite (GameManager.namespriteRingBoy [levelID]);
				}
				break;
			case 4:
				{
					spriteItem.SetSprite (GameManager.namespriteNecklaceBoy [levelID]);
				}
				break;
			case 5:
				{
					spriteItem.SetSprite (GameManager.namespriteTTBoy [levelID]);
				}
				break;
			}
		} else {
			switch (typeOfItem) {
			case 0:
				{
					spriteItem.SetSprite (GameManager.namespriteWeaponGirl [levelID]);
				}
				break;
			case 1:
				{
					spriteItem.SetSprite (GameManager.namespriteHeadGirl [levelID]);
				}
				break;
			case 2:
				{
					spriteItem.SetSprite (GameManager.namespriteArmorGirl [levelID]);
				}
				break;
			case 3:
				{
					spriteItem.SetSprite (GameManager.namespriteRingGirl [levelID]);
				}
				break;
			case 4:
				{
					spriteItem.SetSprite (GameManager.namespriteNecklaceGirl [levelID]);
				}
				break;
			case 5:
				{
					spriteItem.SetSprite (GameManager.namespriteTTGirl [levelID]);
				}
				break;
			}
		}

		if (levelUpgrade < 11) {
			textMeshLevelUpgrade.text = "Lv." + levelUpgrade.ToString ();
			GetComponent<tk2dSprite> ().SetSprite ("ui_actorScene_imgUI_eqBox_0");
		} else {
			textMeshLevelUpgrade.text = "Max";
			if (levelID < 5)
				GetComponent<tk2dSprite> ().SetSprite ("ui_actorScene_imgUI_eqBox_4");
			else
				GetComponent<tk2dSprite> ().SetSprite ("ui_actorScene_imgUI_eqBox_3");
		}
		textMeshLevelUpgrade.Commit ();
	}
}
