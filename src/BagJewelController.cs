/*
 * Runs a jewel bag screen. On enable it fills the left grid with the items listed in
 * GameManager.indexItemGirl and then indexItemBoy, and fills the right grid with craft jewels and
 * stat jewels from the GameManager counters. Tapping a left item calls InstanceItem, which records
 * it in GameManager.idItem, and SetBoxJewel then draws its up to four sockets. Tapping a jewel
 * calls SetDialog, which stores the jewel type and socket index that the button handlers read
 * later. Equip, unequip, sell and use change the shared GameManager counts or the selected item's
 * Information, then rebuild the affected grids so the display matches the new counts.
 */
using UnityEngine;

public class BagJewelController : MonoBehaviour {

    /// <summary>
    /// Left slots, filled in order by OnEnable; there must be at least as many slots as non -1
    /// values across both six-entry item index arrays, which is up to 12.
    /// </summary>
    public GameObject[] BoxItemLeft;
    /// <summary>
    /// Right slots, filled by InstanceJewel with craft jewels first and stat jewels after, one slot
    /// per non-zero count.
    /// </summary>
    public GameObject[] BoxRight;

    public GameObject ItemCraft;
    public GameObject ItemNotCraft;
    public GameObject BoxItem;
    public GameObject Dialog;
    public GameObject jewelEquiped;
    public GameObject jewel;
    public GameObject jewelIncrease;
    public GameObject btnUnequip;
    public GameObject btnEquip;
    public GameObject btnIncrease;
    public GameObject BtnSell;
    public GameObject Sell;
    public GameObject Qlt;
    public GameObject MenuShopCon;
    /// <summary>
    /// Next free slot index while filling either grid; it is reset to zero before each fill.
    /// </summary>
    private int count;

    /// <summary>
    /// Amount shown and paid by the sell button. For a bag jewel it is the whole stack's value; for
    /// an equipped jewel it is the fixed unequip cost of 10.
    /// </summary>
    private int priceSell;
    /// <summary>
    /// Coin value of one craft jewel, indexed by jewel type in step with nameJewel, nameSpriteJewel
    /// and both desJewel arrays, which all hold nine types.
    /// </summary>
    private int[] priceSellPerOne = { 900, 900, 1000, 1000, 5000, 5000, 10000, 10000, 10000 };

    /// <summary>
    /// Socket index 0 to 3 passed to SetDialog; OnclickUneEquip uses it to pick which jewel field
    /// to clear.
    /// </summary>
    private int idBox;
    private int typeJw;
    /// <summary>
    /// Quantity chosen for a stat jewel, kept between 1 and the stock by OnclickBack and
    /// OnclickNext.
    /// </summary>
    private int qltJewel;
    /// <summary>
    /// 0 targets the boy's counters and label, 1 the girl's.
    /// </summary>
    private int boyAndGirl;

    private GameObject items;
    public GameObject[] boxJewels;
    /// <summary>
    /// Selected item's data, loaded by SetBoxJewel; equip and unequip write its Information jewel
    /// fields directly.
    /// </summary>
    private ItemController item;
    public tk2dTextMesh textMeshNameJewel;
    public tk2dTextMesh textMeshpriceSell;
    public tk2dTextMesh textMeshMaxQlt;
    public tk2dTextMesh textMeshQlt;
    public tk2dTextMesh textMeshBoyGirl;
    public tk2dTextMesh textMeshDes;
    public tk2dSprite spriteJewel;
    public tk2dSprite spriteCoinanDiamond;

    private string[] nameJewel = { "Orange Crystal", "Yellow Crystal", "Green Crystal", "Blue Crystal", "Purple Crystal", "Red Crystal",
        "Big Purple Crystal", "Big Red Crystal", "Big Blue Crystal"};
    private string[] nameSpriteJewel = { "gem_0", "gem_1", "gem_2", "gem_3", "gem_4", "gem_5", "gem_6", "gem_7", "gem_8" };
    /// <summary>
    /// Sixteen stat jewel entries indexed by typeJw when SetDialog takes its last branch; entries 8
    /// to 15 reuse the sprites of entries 0 to 7.
    /// </summary>
    private string[] nameSpriteJewelIncrease = { "IJewelRed", "IJewelBlue", "IJewelGreen", "IJewelGreen2", "IJewelPurple", "IJewelPurple2", 
        "IJewelGray", "IJewelGray2", "IJewelRed", "IJewelBlue", "IJewelGreen", "IJewelGreen2", "IJewelPurple", "IJewelPurple2", "IJewelGray", "IJewelGray2" };
    private string[] nameJewelIncrease = { "Red Jewelry", "Dark Blue Jewelry", "Dark Green Jewelry", "Light Green Jewelry", "Dark Purple Jewelry",
        "Light Purple Jewelry", "Light Blue Jewelry", "Gray Jewelry","Red Jewelry 2", "Dark Blue Jewelry 2", "Dark Green Jewelry 2", "Light Green Jewelry 2", "Dark Purple Jewelry 2",
        "Light Purple Jewelry 2", "Light Blue Jewelry 2", "Gray Jewelry 2" };
    private string[] desJewelIncreaseVN = { "Sau khi dùng tăng 50 điểm máu", "Sau khi dùng tăng 50 điểm năng lượng", "Sau khi dùng tăng 5 điểm sát thương vật lý",
        "Sau khi dùng tăng 2 điểm thủ vật lý", "Sau khi dùng tăng 5 điểm sát thương phép", "Sau khi dùng tăng 2 điểm thủ phép", "Sau khi dùng tăng 2 điểm chí mạng", "Sau khi dùng tăng 1 điểm né tránh",
        "Sau khi dùng tăng 150 điểm máu", "Sau khi dùng tăng 150 điểm năng lượng", "Sau khi dùng tăng 15 điểm sát thương vật lý",
        "Sau khi dùng tăng 6 điểm thủ vật lý", "Sau khi dùng tăng 15 điểm sát thương phép", "Sau khi dùng tăng 6 điểm thủ phép", "Sau khi dùng tăng 6 chí mạng", "Sau khi dùng tăng 3 điểm né tránh" };
    private string[] desJewelIncreaseEN = { "Use to increase 50 health points", "Use to increase 50 mana points", "Use to increase 5 physic attack points",
        "Use to increase 2 physic defense points", "Use to increase 5 magic attack points", "Use to increase 2 magic defense points", "Use to increase 2 crit points", "Use to increase 1 dodge point",
        "Use to increase 150 health points", "Use to increase 150 mana points", "Use to increase 15 physic attack points",
        "Use to increase 6 physic defense points", "Use to increase 15 magic attack points", "Use to increase 6 magic defense points", "Use to increase 6 crit points"," Use to increase 3 dodge point" };
    private string[] desJewelVN = { "Tăng 1% né tránh", "Tăng 1% năng lượng", "Tăng 1% sát thương", "Tăng 2% né tránh", "Tăng 2% năng lượng", "Tăng 2% sát thương",
        "Tăng 0.5% hút máu + 3% né tránh", "Tăng 0.5% hút máu + 3% năng lượng", "Tăng 0.5% hút máu +  3% sát thương" };
    private string[] desJewelEN = { "Increase 1% dodge", "Increase 1% mana", "Increase 1% damage", "Increase 2% dodge", "Increase 2% mana", "Increase 2% damage", "Increase 0.5% life steal and 3% dodge", 
        " Increase 0.5% life steal and 3% mana", "Increase 0.5% life steal and 3% damage"};

    /// <summary>
    /// Resets the selection and quantity state and rebuilds the left grid. Setting
    /// GameManager.idItem to -1 makes SetBoxJewel and OnclickCraftJewel treat no item as selected
    /// until InstanceItem runs.
    /// </summary>
    void OnEnable()
    {
        GameManager.idItem = -1;
        qltJewel = 1;
        boyAndGirl = 0;
        count = 0;
        // Only the first child of each slot is destroyed, so each slot is expected to hold at most
        // one item.
        for (int i = 0; i < BoxItemLeft.Length; i++)
        {
            if (BoxItemLeft[i].transform.childCount > 0)
            {
                Destroy(BoxItemLeft[i].transform.GetChild(0).gameObject);
            }
        }
        // Girl entries take the first slots and boy entries continue from the same count. Example:
        // three girl entries and two boy entries fill slots 0 to 4.
        for (int i = 0; i < 6; i++)
        {
            if (GameManager.indexItemGirl[i] != -1)
            {
                GameObject itemInst = Instantiate(ItemCraft, BoxItemLeft[count].transform.position, Quaternion.identity) as GameObject;
                itemInst.transform.parent = BoxItemLeft[count].transform;
                itemInst.GetComponent<ItemCraft>().BagJewel = this.gameObject;
                itemInst.GetComponent<ItemCraft>().SetInfo(GameManager.indexItemGirl[i]);
                itemInst.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                count++;
            }
        }
        for (int i = 0; i < 6; i++)
        {
            if (GameManager.indexItemBoy[i] != -1)
            {
                GameObject itemInst = Instantiate(ItemCraft, BoxItemLeft[count].transform.position, Quaternion.identity) as GameObject;
                itemInst.transform.parent = BoxItemLeft[count].transform;
                itemInst.GetComponent<ItemCraft>().BagJewel = this.gameObject;
                itemInst.GetComponent<ItemCraft>().SetInfo(GameManager.indexItemBoy[i]);
                itemInst.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                count++;
            }
        }
        InstanceJewel();
    }
    /// <summary>
    /// Clears and refills the right grid from GameManager.JewelCraft and numberJewelIncrease, so
    /// emptied stacks vanish and the remaining ones close up. Example: with JewelCraft {0,2,0,1}
    /// and every other entry 0, plus one non-zero stat count, craft types 1 and 3 land in slots 0
    /// and 1 and the stat jewel lands in slot 2.
    /// </summary>
    public void InstanceJewel()
    {
        count = 0;
        for (int i = 0; i < BoxRight.Length; i++)
        {
            if (BoxRight[i].transform.childCount > 0)
            {
                Destroy(BoxRight[i].transform.GetChild(0).gameObject);
            }
        }
        for (int i = 0; i < GameManager.JewelCraft.Length; i++)
        {
            if (GameManager.JewelCraft[i] != 0)
            {
                GameObject jewelInst = Instantiate(jewel, BoxRight[count].transform.position, Quaternion.identity) as GameObject;
                jewelInst.transform.parent = BoxRight[count].transform;
                jewelInst.GetComponent<JewelController>().bagjewel = this.gameObject;
                // The array index is passed, not the count held at that index.
                jewelInst.GetComponent<JewelController>().SetData(i);
                jewelInst.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                count++;
            }
        }
        // Stat jewels continue from the slot after the last craft jewel, because count is not
        // reset between the two loops.
        for (int i = 0; i < GameManager.numberJewelIncrease.Length; i++)
        {
            if (GameManager.numberJewelIncrease[i] != 0)
            {
                GameObject jewelIncreaseInst = Instantiate(jewelIncrease, BoxRight[count].transform.position, Quaternion.identity) as GameObject;
                jewelIncreaseInst.transform.parent = BoxRight[count].transform;
                jewelIncreaseInst.GetComponent<JewelIncreaseController>().bagjewel = this.gameObject;
                jewelIncreaseInst.GetComponent<JewelIncreaseController>().SetData(i);
                jewelIncreaseInst.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                count++;
            }
        }
    }
    void OnclickClose()
    {
        AudioController.Instance.SoundButtonAll();
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Shows the tapped item in the single detail box, records its id as the selection, then
    /// redraws that item's sockets.
    /// </summary>
    public void InstanceItem(int id)
    {
        if (BoxItem.transform.childCount > 0)
        {
            Destroy(BoxItem.transform.GetChild(0).gameObject);
        }
        items = Instantiate(ItemNotCraft, BoxItem.transform.position, Quaternion.identity) as GameObject;
        items.GetComponent<ItemCraft>().SetInfo(id);
        items.transform.parent = BoxItem.transform;
        GameManager.idItem = id;
        SetBoxJewel();  
    }
    /// <summary>
    /// Draws the selected item's sockets. Boxes below countBoxJewel are shown and emptied and the
    /// rest are hidden; then each jewel field other than -1 gets an equipped-jewel marker carrying
    /// its socket index. Example: countBoxJewel 2, jewel1 3 and jewel2 -1 shows boxes 0 and 1 and
    /// puts a type 3 marker in box 0.
    /// </summary>
    public void SetBoxJewel()
    {
        if (GameManager.idItem != -1)
        {
            // item is refreshed here and read later by the equip and unequip handlers.
            item = DataController.GetListItemByID(GameManager.idItem);
            for (int i = 0; i < 4; i++)
            {
                if (i < item.Information.countBoxJewel)
                {
                    boxJewels[i].SetActive(true);
                    if (boxJewels[i].transform.childCount > 0)
                    {
                        Destroy(boxJewels[i].transform.GetChild(0).gameObject);
                    }
                }
                else
                {
                    boxJewels[i].SetActive(false);
                }
            }
            // The four jewel fields are checked apart from countBoxJewel, so a marker is placed
            // whenever a field is set.
            if (item.Information.jewel1 != -1)
            {
                GameObject jewelEqui = Instantiate(jewelEquiped, boxJewels[0].transform.position, Quaternion.identity) as GameObject;
                jewelEqui.GetComponent<JewelEquiped>().bagjewel = this.gameObject;
                jewelEqui.GetComponent<JewelEquiped>().idBox = 0;
                jewelEqui.GetComponent<JewelEquiped>().SetInfo(item.Information.jewel1);
                jewelEqui.transform.parent = boxJewels[0].transform;
            }
            if (item.Information.jewel2 != -1)
            {
                GameObject jewelEqui = Instantiate(jewelEquiped, boxJewels[1].transform.position, Quaternion.identity) as GameObject;
                jewelEqui.GetComponent<JewelEquiped>().bagjewel = this.gameObject;
                jewelEqui.GetComponent<JewelEquiped>().idBox = 1;
                jewelEqui.GetComponent<JewelEquiped>().SetInfo(item.Information.jewel2);
                jewelEqui.transform.parent = boxJewels[1].transform;
            }
            if (item.Information.jewel3 != -1)
            {
                GameObject jewelEqui = Instantiate(jewelEquiped, boxJewels[2].transform.position, Quaternion.identity) as GameObject;
                jewelEqui.GetComponent<JewelEquiped>().bagjewel = this.gameObject;
                jewelEqui.GetComponent<JewelEquiped>().idBox = 2;
                jewelEqui.GetComponent<JewelEquiped>().SetInfo(item.Information.jewel3);
                jewelEqui.transform.parent = boxJewels[2].transform;
            }
            if (item.Information.jewel4 != -1)
            {
                GameObject jewelEqui = Instantiate(jewelEquiped, boxJewels[3].transform.position, Quaternion.identity) as GameObject;
                jewelEqui.GetComponent<JewelEquiped>().bagjewel = this.gameObject;
                jewelEqui.GetComponent<JewelEquiped>().idBox = 3;
                jewelEqui.GetComponent<JewelEquiped>().SetInfo(item.Information.jewel4);
                jewelEqui.transform.parent = boxJewels[3].transform;
            }
        }
    }
    /// <summary>
    /// Opens the dialog for one jewel and stores its type and socket for the button handlers.
    /// typeClick 0 shows a bag craft jewel with equip and sell, 1 shows an equipped jewel with
    /// unequip at 10 diamonds, and any other value shows a stat jewel with quantity and target
    /// pickers. The quantity resets to 1 and the target to boy on every call.
    /// </summary>
    public void SetDialog(int typeJewel, int typeClick, int indexBox)
    {
        Dialog.SetActive(true);
        typeJw = typeJewel;
        qltJewel = 1;
        boyAndGirl = 0;
        idBox = indexBox;
        if (typeClick == 0)
        {
            SettextJewelNormal();
            // Prices the whole stack: type 4 with three in the bag gives 3 × 5000 = 15000 coins.
            priceSell = GameManager.JewelCraft[typeJw] * priceSellPerOne[typeJw];
            spriteCoinanDiamond.SetSprite("coin");
            spriteCoinanDiamond.gameObject.transform.localPosition = new Vector3(-0.42f, 0.35f, 0);
            btnEquip.SetActive(true);
            btnUnequip.SetActive(false);
            btnIncrease.SetActive(false);
            BtnSell.SetActive(true);
            textMeshpriceSell.text = priceSell.ToString();
            textMeshpriceSell.Commit();
        }
        else if (typeClick == 1)
        {
            SettextJewelNormal();
            // Matches the 10 diamonds that OnclickUneEquip checks and deducts.
            priceSell = 10;
            spriteCoinanDiamond.SetSprite("diamond");
            spriteCoinanDiamond.gameObject.transform.localPosition = new Vector3(-1.9f, -1.07f, 0);
            btnEquip.SetActive(false);
            btnUnequip.SetActive(true);
            btnIncrease.SetActive(false);
            BtnSell.SetActive(false);
            textMeshpriceSell.text = priceSell.ToString();
            textMeshpriceSell.Commit();
        }
        else
        {
            // Here typeJw indexes the sixteen-entry stat jewel arrays, not the nine-entry craft
            // arrays.
            spriteJewel.SetSprite(nameSpriteJewelIncrease[typeJw]);
            textMeshNameJewel.text = nameJewelIncrease[typeJw];
            textMeshNameJewel.Commit();
            Qlt.SetActive(true);
            Sell.SetActive(false);
            btnIncrease.SetActive(true);
            btnEquip.SetActive(false);
            btnUnequip.SetActive(false);
            // A Vietnamese system language picks the VN text; every other language gets the
            // English text.
            if (Application.systemLanguage == SystemLanguage.Vietnamese)
            {
                textMeshDes.text = desJewelIncreaseVN[typeJw];
            }
            else
            {
                textMeshDes.text = desJewelIncreaseEN[typeJw];
            }
            textMeshDes.Commit();
            SettextQlt();
        }
    }
    /// <summary>
    /// Refreshes the stock, the chosen quantity and the Boy or Girl label; it is called after any
    /// change to qltJewel or boyAndGirl.
    /// </summary>
    private void SettextQlt()
    {
        textMeshMaxQlt.text = GameManager.numberJewelIncrease[typeJw].ToString();
        textMeshMaxQlt.Commit();
        textMeshQlt.text = qltJewel.ToString();
        textMeshQlt.Commit();
        if (boyAndGirl == 0)
        {
            textMeshBoyGirl.text = "Boy";
        }
        else
        {
            textMeshBoyGirl.text = "Girl";
        }
        textMeshBoyGirl.Commit();
    }
    /// <summary>
    /// Fills the sprite, name and description for craft jewel types 0 to 8, and swaps the quantity
    /// panel for the sell panel.
    /// </summary>
    private void SettextJewelNormal()
    {
        spriteJewel.SetSprite(nameSpriteJewel[typeJw]);
        textMeshNameJewel.text = nameJewel[typeJw];
        textMeshNameJewel.Commit();
        Qlt.SetActive(false);
        Sell.SetActive(true);
        if (Application.systemLanguage == SystemLanguage.Vietnamese)
        {
            textMeshDes.text = desJewelVN[typeJw];
        }
        else
        {
            textMeshDes.text = desJewelEN[typeJw];
        }
        textMeshDes.Commit();
    }
    /// <summary>
    /// Clears the socket picked in SetDialog for 10 diamonds and redraws the sockets. With fewer
    /// than 10 diamonds nothing changes, and the dialog closes in both cases.
    /// </summary>
    void OnclickUneEquip()
    {
        AudioController.Instance.SoundButtonAll();
        if (GameManager.totalDiamon >= 10)
        {
            GameManager.totalDiamon -= 10;
            switch (idBox)
            {
                case 0:
                    item.Information.jewel1 = -1;
                    break;
                case 1:
                    item.Information.jewel2 = -1;
                    break;
                case 2:
                    item.Information.jewel3 = -1;
                    break;
                case 3:
                    item.Information.jewel4 = -1;
                    break;
            }
            SetBoxJewel();
        }
        Dialog.SetActive(false);
    }
    /// <summary>
    /// Moves qltJewel stat jewels from the shared stock into the boy's or girl's IJewel counter for
    /// this type, then rebuilds the right grid so an emptied stack disappears. Example: stock 5,
    /// quantity 2 and target girl leave 3 in stock and add 2 to IJewelGirl.
    /// </summary>
    void OnclickIncrease()
    {
        AudioController.Instance.SoundButtonAll();
        if (boyAndGirl == 0)
        {
            GameManager.IJewelBoy[typeJw] += qltJewel;
        }
        else
        {
            GameManager.IJewelGirl[typeJw] += qltJewel;
        }
        GameManager.numberJewelIncrease[typeJw] -= qltJewel;
        Dialog.SetActive(false);
        InstanceJewel();
    }

    /// <summary>
    /// The lower bound is 1, so the use button never applies zero.
    /// </summary>
    void OnclickBack()
    {
        AudioController.Instance.SoundButtonAll();
        if (qltJewel > 1)
        {
            qltJewel--;
            SettextQlt();
        }
    }
    /// <summary>
    /// The upper bound is the current stock: with 3 in stock the value goes 1, 2, 3 and then stops.
    /// </summary>
    void OnclickNext()
    {
        AudioController.Instance.SoundButtonAll();
        if (qltJewel < GameManager.numberJewelIncrease[typeJw])
        {
            qltJewel++;
            SettextQlt();
        }
    }
    /// <summary>
    /// Toggles the target between boy (0) and girl (1).
    /// </summary>
    void OnclickNextBackBoyGirl()
    {
        AudioController.Instance.SoundButtonAll();
        if (boyAndGirl == 0)
        {
            boyAndGirl = 1;
        }
        else
        {
            boyAndGirl = 0;
        }
        SettextQlt();
    }
    /// <summary>
    /// Puts the open craft jewel into the selected item's first empty jewel field, checked in order
    /// 1 to 4. That field must also lie below countBoxJewel, or notice 1 shows. With all four
    /// fields filled notice 2 shows, and with no item selected notice 0 shows. Example:
    /// countBoxJewel 2, jewel1 5 and jewel2 -1 put the jewel in jewel2; countBoxJewel 1 with jewel1
    /// already set shows notice 1.
    /// </summary>
    void OnclickCraftJewel()
    {
        AudioController.Instance.SoundButtonAll();
        if (GameManager.idItem != -1)
        {
            if (item.Information.countBoxJewel > 0)
            {
                if (item.Information.jewel1 == -1)
                {
                    item.Information.jewel1 = typeJw;
                    AfterCraft();
                }
                else if (item.Information.jewel2 == -1)
                {
                    if (item.Information.countBoxJewel > 1)
                    {
                        item.Information.jewel2 = typeJw;
                        AfterCraft();
                    }
                    else
                    {
                        // In this branch and the next two notice-1 branches the dialog stays open,
                        // unlike the other failure paths.
                        ShowNotifice(1);
                    }
                }
                else if (item.Information.jewel3 == -1)
                {
                    if (item.Information.countBoxJewel > 2)
                    {
                        item.Information.jewel3 = typeJw;
                        AfterCraft();
                    }
                    else
                    {
                        ShowNotifice(1);
                    }
                }
                else if (item.Information.jewel4 == -1)
                {
                    if (item.Information.countBoxJewel > 3)
                    {
                        item.Information.jewel4 = typeJw;
                        AfterCraft();
                    }
                    else
                    {
                        ShowNotifice(1);
                    }
                }
                else
                {
                    ShowNotifice(2);
                    Dialog.SetActive(false);
                }
            }
            else
            {
                ShowNotifice(1);
                Dialog.SetActive(false);
            }
        }
        else
        {
            Debug.Log("aa");
            ShowNotifice(0);
            Dialog.SetActive(false);
        }
    }
    /// <summary>
    /// Shows notice 3, takes one jewel from the stack and refreshes the shop panel text. The count
    /// drops before InstanceJewel runs, so a stack that reaches zero is not rebuilt.
    /// </summary>
    private void AfterCraft()
    {
        ShowNotifice(3);
        --GameManager.JewelCraft[typeJw];
        MenuShopCon.GetComponent<MenuShopController>().setTextInfoBoyGirl();
        Dialog.SetActive(false);
        SetBoxJewel();
        InstanceJewel();
    }
    void OnclickCloseDialog()
    {
        AudioController.Instance.SoundButtonAll();
        Dialog.SetActive(false);
    }
    /// <summary>
    /// Adds the priceSell computed in SetDialog and zeroes the stack, so the whole stack is sold at
    /// once.
    /// </summary>
    void OnclickSellJewel()
    {
        AudioController.Instance.SoundButtonAll();
        GameManager.totalCoin += priceSell;
        GameManager.JewelCraft[typeJw] = 0;
        InstanceJewel();
        Dialog.SetActive(false);
    }

    /// <summary>
    /// Spawns the Notifice prefab from Resources at this object's x and a y of 0. The type values
    /// used here are 0 for no selection, 1 for no usable socket, 2 for all sockets filled and 3 for
    /// success.
    /// </summary>
    void ShowNotifice(int typeNoti)
    {
        GameObject notif = Instantiate(Resources.Load("Notifice"), new Vector3(transform.position.x, 0, 0), Quaternion.identity) as GameObject;
        notif.GetComponent<NotificeController>().type = typeNoti;
    }
}
