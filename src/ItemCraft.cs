/*
 * Shows one equipment item in a crafting list. SetInfo loads the item by id from DataController
 * and keeps its type, level, owner and upgrade level, then SetImage picks the sprite and level
 * label. Tapping the item passes its id to BagJewelController.InstanceItem. SetInfoAgain refreshes
 * only the upgrade label from the stored item.
 */
using UnityEngine;

public class ItemCraft : MonoBehaviour {
	public int ItemID;
	public int levelID;
	public int typeOfItem;
	public int posInList;
	/// <summary>
	/// Upgrade level read from Items.Information; 11 and above show as Max.
	/// </summary>
	int levelUpgrade;
	/// <summary>
	/// 0 picks the boy sprite arrays in SetImage; any other value picks the girl arrays.
	/// </summary>
	public int typeCha;

	public GameObject BagJewel;
	ItemController Items;
	public tk2dSprite spriteItem;

	public tk2dTextMesh textMeshLevelUpgrade;
	// Use this for initialization
	public void SetInfo(int id)
	{

        Items = DataController.GetListItemByID(id);
        ItemID = Items.ItemID;
        levelID = Items.levelID;
        posInList = Items.posList;
        typeOfItem = Items.typeOfItem;
        levelUpgrade =  Items.Information.levelUpgrade;
        typeCha = Items.typeCha;
		SetImage ();
	}
    public void SetInfoAgain()
    {
        
        // Reads through the Items reference kept by SetInfo, so SetInfo must have run first; the
        // sprite is not redrawn.
        levelUpgrade = Items.Information.levelUpgrade;
        if (levelUpgrade < 11)
        {
            textMeshLevelUpgrade.text = "Lv."+levelUpgrade.ToString();
        }
        else
        {
            textMeshLevelUpgrade.text = "Max";
        }
        textMeshLevelUpgrade.Commit();
    }

	void OnclickMyseft()
    {
        AudioController.Instance.SoundButtonAll();
        BagJewel.GetComponent<BagJewelController> ().InstanceItem (ItemID);
	}
    /// <summary>
    /// The sprite comes from a GameManager name array chosen by typeCha and typeOfItem and indexed
    /// by levelID. For example, typeCha 1, typeOfItem 2 and levelID 3 use namespriteArmorGirl[3]. A
    /// typeOfItem outside 0 to 5 matches no case and leaves the sprite unchanged.
    /// </summary>
    public void SetImage()
    {
        if (typeCha == 0)
        {

            switch (typeOfItem)
            {
                case 0:
                    spriteItem.SetSprite(GameManager.namespriteWeaponBoy[levelID]);
                    break;
                case 1:
                    spriteItem.SetSprite(GameManager.namespriteHeadBoy[levelID]);
                    break;
                case 2:
                    spriteItem.SetSprite(GameManager.namespriteArmorBoy[levelID]);
                    break;
                case 3:
                    spriteItem.SetSprite(GameManager.namespriteRingBoy[levelID]);
                    break;
                case 4:
                    spriteItem.SetSprite(GameManager.namespriteNecklaceBoy[levelID]);
                    break;
                case 5:
                    spriteItem.SetSprite(GameManager.namespriteTTBoy[levelID]);
                    break;
            }
        }
        else
        {
            switch (typeOfItem)
            {
                case 0:
                    spriteItem.SetSprite(GameManager.namespriteWeaponGirl[levelID]);
                    break;
                case 1:
                    spriteItem.SetSprite(GameManager.namespriteHeadGirl[levelID]);
                    break;
                case 2:
                    spriteItem.SetSprite(GameManager.namespriteArmorGirl[levelID]);
                    break;
                case 3:
                    spriteItem.SetSprite(GameManager.namespriteRingGirl[levelID]);
                    break;
                case 4:
                    spriteItem.SetSprite(GameManager.namespriteNecklaceGirl[levelID]);
                    break;
                case 5:
                    spriteItem.SetSprite(GameManager.namespriteTTGirl[levelID]);
                    break;
            }
        }
        // Levels up to 10 print as Lv.N, so 7 gives Lv.7; 11 or more prints Max.
        if (levelUpgrade < 11)
        {
            textMeshLevelUpgrade.text = "Lv." + levelUpgrade.ToString();
            
        }
        else
        {
            textMeshLevelUpgrade.text = "Max";
        }
        textMeshLevelUpgrade.Commit();
    }
}
