/*
 * Shows one pet's details in a dialog and carries out the player's actions on it: equip, unequip,
 * sell, upgrade and buying auto. An icon script sets typeClick and then calls GetInfo, which loads
 * the pet record from DataController, copies its fields, and redraws the buttons and image. The
 * icon script then sets IconItem and numberinList. The action handlers change entries in
 * DataController.PetBags and the coin and diamond totals in GameManager. They then have systemBag
 * rebuild its display, destroy the icon that opened the dialog, and move the dialog away with
 * OnTap.
 */
using System.Collections.Generic;
using UnityEngine;

public class DialogPetController : MonoBehaviour {
	int IDinUse;

	public int postInListUse;
	/// <summary>
	/// 0 when the dialog was opened from an icon in the bag list, which shows equip and sell; any
	/// other value shows unequip. It also decides which icon component OnclickUpgradePet refreshes.
	/// </summary>
	public int typeClick;
	public int ItemID;
	public int levelID;
	public int typePet;
	public int typeCha;
	/// <summary>
	/// 0 while auto has not been bought; OnclickUpAuto sets it to 1.
	/// </summary>
	public int isAuto;
	public int priceSell;
    public int numberinList;
    /// <summary>
    /// These six-entry arrays are all indexed by typePet, so typePet must be 0 to 5, and entry
    /// order lines up across sprite names, pet names and descriptions.
    /// </summary>
    string[] nameSpritePet = { "Pet1","Pet2","Pet3", "Pet4", "Pet5", "Pet6" };
	string[] nameSpritePetUP = { "Pet1UP","Pet2UP","Pet3UP","Pet4UP","Pet5UP","Pet6UP" };
	public BagController systemBag;
    public GameObject BagUpgrade;
	/// <summary>
	/// Record fetched in GetInfo; selling removes it from PetBags, and upgrade and auto write to
	/// it.
	/// </summary>
	InfoPet Pets;
    string[] namePet = { "Angel","Satan","Frog","Fox","Pig","Lion" };
	string[] desPetVN = { "Tăng 15% thủ ","Tăng 15% máu", "Tăng 15% choáng quái vật","Tăng 15% chí mạng","Tăng 15% tỉ lệ đóng băng quái vật","Tăng 15% tỉ lệ dính độc quái vật" };
    string[] desPetUPVN = { "Tăng 20% thủ", "Tăng 20% máu", "Tăng 20% choáng", "Tăng 20% chí mạng", "Tăng 20% đóng băng", "Tăng 20% dính độc" };
    string[] desPetEN = { "Increase 15% defense", "Increase 15% health","Increase 15% stun rate","Increase 15% critical chance","Increase 15% chance to freeze","Increase 15% chance to poison" };
    string[] desPetUPEN = { "Increase 20% defense", "Increase 20% health", "Increase 20% stun rate", "Increase 20% critical chance", "Increase 20% chance to freeze", "Increase 20% chance to poison" };

    public tk2dSpriteAnimator animPet;
	public tk2dSpriteAnimator animPet1;
	public tk2dSpriteAnimator animPet1UP;
	public tk2dTextMesh textMeshName;
	public tk2dTextMesh textMeshDes;
	public GameObject IconItem;
	public GameObject BtnEquip;
	public GameObject BtnUnequip;
	public GameObject systemSell;
	public GameObject systemAuto;
    public GameObject btnUpgrade;

	public bool isB;
	// Use this for initialization
	public void GetInfo (int id) {
        // SetButton at the end reads typeClick, so the caller sets typeClick before calling this.
        Pets = DataController.GetPetsByID(id);
        ItemID = Pets.petID;
        levelID = Pets.levelID;
        typePet = Pets.typePet;
        typeCha = Pets.typeCha;
        isAuto = Pets.isAuto;
        // The bag's current character decides which equip slot and which typeCha OnclickEquip
        // uses.
        isB = systemBag.isBoy;

        SetButton();
		SetImage ();
	}
	void SetButton()
	{
		if (typeClick == 0) {
			BtnEquip.SetActive (true);
			BtnUnequip.SetActive (false);
			systemSell.SetActive (true);
		} else {
			BtnEquip.SetActive (false);
			BtnUnequip.SetActive (true);
			systemSell.SetActive (false);
		}
	}
	public void SetImage()
	{

        // Level 0 pets get the upgrade button at x 1.2 with equip and unequip moved to x -1.2.
        // Upgraded pets hide it and centre those buttons at x 0. The animation and description
        // switch between the base and UP arrays by the same test.
        if (levelID == 0)
        {
            btnUpgrade.SetActive(true);
            btnUpgrade.transform.localPosition = new Vector3(1.2f, -1.1f, 0);
            BtnEquip.transform.localPosition = new Vector3(-1.2f, -1.1f, 0);
            BtnUnequip.transform.localPosition = new Vector3(-1.2f, -1.1f, 0);
            animPet.Play (nameSpritePet [typePet]);
			// Vietnamese text only when the device language is Vietnamese; every other language
			// gets English.
			if (Application.systemLanguage==SystemLanguage.Vietnamese) {
				textMeshDes.text = desPetVN [typePet];
			} else {
				textMeshDes.text = desPetEN [typePet];
			}

		} else {
            btnUpgrade.SetActive(false);
            BtnEquip.transform.localPosition = new Vector3(0, -1.1f, 0);
            BtnUnequip.transform.localPosition = new Vector3(0, -1.1f, 0);
            animPet.Play (nameSpritePetUP [typePet]);
			if (Application.systemLanguage==SystemLanguage.Vietnamese) {
				textMeshDes.text = desPetUPVN [typePet];
			} else {
				textMeshDes.text = desPetUPEN [typePet];
			}
		
        }
		textMeshDes.Commit ();

		textMeshName.text = namePet [typePet];
		textMeshName.Commit ();

        // The auto purchase panel stays visible until isAuto is nonzero.
        if (isAuto == 0)
        {
            systemAuto.SetActive(true);
        }
        else
        {
            systemAuto.SetActive(false);
        }
	}

	/// <summary>
	/// Moves the dialog to (0, 10, -1), away from the (0, 0, -2) spot where
	/// InfoPetController.OnclickMyseft places it; every action handler ends by calling this.
	/// </summary>
	void OnTap()
	{
		gameObject.transform.position = new Vector3 (0, 10f, -1f);
	}
	/// <summary>
	/// Uses index 6 of the boy or girl equip arrays. -1 there means nothing is worn, so only the
	/// chosen pet is marked in use. Otherwise the worn pet's PetBags entry, found through
	/// IndexPostInList, is marked not in use first. numberinList must be the chosen pet's index in
	/// PetBags, and typeCha records the wearer: 0 boy, 1 girl.
	/// </summary>
	public void OnclickEquip()
    {
        AudioController.Instance.SoundButtonAll();
        if (isB)
        {
        if(GameManager.indexItemBoy[6]==-1)
        {
     
                DataController.PetBags[numberinList].isUse = 1;
                DataController.PetBags[numberinList].typeCha = 0;

                // The bag icon is destroyed and systemBag builds the worn pet from ItemID in its
                // place.
                Destroy(IconItem);
				systemBag.InstancePet (ItemID);

        }
        else
        {
                postInListUse = GameManager.IndexPostInListBoy[6];
                DataController.PetBags[postInListUse].isUse=0;
                DataController.PetBags[numberinList].isUse = 1;
                DataController.PetBags[numberinList].typeCha = 0;
					Destroy(IconItem);
				systemBag.InstancePet (ItemID);
        }
            // Runs after the isUse changes so the bag redraws from the new values.
            systemBag.AfterWearItem();
            OnTap();

        }
        else{
            if (GameManager.indexItemGirl[6] == -1)
            {

                DataController.PetBags[numberinList].isUse = 1;
                DataController.PetBags[numberinList].typeCha = 1;

                Destroy(IconItem);
                systemBag.InstancePet(ItemID);

            }
            else
            {
                postInListUse = GameManager.IndexPostInListGirl[6];
                DataController.PetBags[postInListUse].isUse = 0;
                DataController.PetBags[numberinList].isUse = 1;
                DataController.PetBags[numberinList].typeCha = 1;
                Destroy(IconItem);
                systemBag.InstancePet(ItemID);
            }
            systemBag.AfterWearItem();
            OnTap();

        }
    }
	
	void OnclickUnEquip()
    {
        AudioController.Instance.SoundButtonAll();
        // systemBag.InstancePetClose is handed the id and type; this method only removes the icon,
        // refreshes and closes.
        systemBag.InstancePetClose (ItemID, typePet);
		Destroy(IconItem);
		systemBag.AfterWearItem();
		OnTap();
	}
	void OnclickSell()
    {
        AudioController.Instance.SoundButtonAll();
        // Selling pays a fixed 10000 coins.
        GameManager.totalCoin += 10000;
        DataController.PetBags.Remove(Pets);
        Destroy(IconItem);
        // Re-lays the bag after both the record and the icon are gone.
        systemBag.SortLayer();

        OnTap();
    }
    void OnclickUpgrade()
    {
        // Shows both the current and the upgraded animation of this pet type in the upgrade panel.
        animPet1.Play(nameSpritePet[typePet]);
        animPet1UP.Play(nameSpritePetUP[typePet]);
        BagUpgrade.SetActive(true);
    }
    void OnclickUpgradePet()
    {
        AudioController.Instance.SoundButtonAll();
        // Costs 200 diamonds; with fewer, nothing changes and the panel stays open.
        if (GameManager.totalDiamon >= 200)
        {
            BagUpgrade.SetActive(false);
            GameManager.totalDiamon -= 200;
                // Written both to the dialog field, which SetImage reads, and to the pet record.
                levelID = 1;
            Pets.levelID = 1;
            SetImage();
            // The icon is refreshed through the component that matches where the dialog was opened
            // from.
            if (typeClick == 0)
            {
                IconItem.GetComponent<InfoPetController>().SetAgain();
            }
            else
            {
                IconItem.GetComponent<PetInUse>().SetAgain();
            }
        }
    }
    void OnclickCloseBag()
    {
        BagUpgrade.SetActive(false);
    }
    void OnclickUpAuto()
    {
        AudioController.Instance.SoundButtonAll();
        // Costs 50 diamonds; SetImage then hides the auto panel because isAuto is now 1.
        if (GameManager.totalDiamon >= 50)
        {
            GameManager.totalDiamon -= 50;
            isAuto = 1;
            Pets.isAuto = 1;
            SetImage();
        }
    }


}
