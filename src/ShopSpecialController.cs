/*
 * Shows a purchase board for one bundle chosen by typeBoard, and starts an in-app purchase through
 * InappController. The bundle's contents are granted when a "BuySuccess" event arrives through
 * EventManager. Grants change GameManager totals and append generated items or pets to the bags in
 * DataController. Items are built in two steps that share the stat fields: AddItemToList copies a
 * template's stats, ChangeItem jitters them into the *trust fields, and Info.Create uses the
 * results. Experience grants go through a recursive level-up that raises the boy and girl levels
 * together.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;

public class ShopSpecialController : MonoBehaviour
{
    public GameObject board;
    public GameObject MenuShopCon;
    public int typeBoard;

    ItemController item;

    float hp1;
    float atkPhy1;
    float armorPhy1;
    float crit1;
    float mana1;
    float atkmagic1;
    float armormagic1;
    float dodge1;

    float hptrust;
    int atkPhytrust;
    int armorPhytrust;
    float crittrust;
    int manatrust;
    int atkMagictrust;
    int armorMagictrust;
    int dodgetrust;

    static Dictionary<string, int> vu;
    void Start(){
        board.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        board.transform.DOScale(Vector3.one, 0.25f).SetEase(Ease.Linear);
    }
    void OnDisable()
    {
        EventManager.RemoveListener("BuySuccess", BuySuccess);
    }
    /// <summary>
    /// Registration is paired with removal in OnDisable, so the handler is dropped when the board
    /// is disabled or destroyed.
    /// </summary>
    void OnEnable()
    {
        EventManager.RegisterListener("BuySuccess", BuySuccess);
    }

    private void RestorePurrchase()
    {
        InappController.RestorePurchases();
    }

    public void BuySuccess(EventParam type)
    {
        // The payload is compared as text. Codes "1" to "7" select a bundle, and any other value
        // grants nothing.
        switch (type.data.ToString())
        {

            // Codes 1 and 2 add five level-5 items of types 0 to 4, for character type 0 or 1
            // respectively, plus 300000 coins.
            case "1":
                for (int i = 0; i < 5; i++)
                {
                    AddItemToList(i, 5, 0);
                }
                GameManager.totalCoin += 300000;
                break;
            case "2":
                for (int i = 0; i < 5; i++)
                {
                    AddItemToList(i, 5, 1);
                }
                GameManager.totalCoin += 300000;
                break;
            case "3":
                AddPet(4);
                GameManager.totalDiamon += 50;
                GameManager.totalbottleMana += 12000;
                break;
            case "4":
                AddPet(5);
                GameManager.totalDiamon += 50;
                GameManager.totalbottleHealth += 12000;
                break;
            case "5":
                CheckLevelBoyGirl(588000);
                GameManager.totalDiamon += 50;
                break;
            case "6":
                GameManager.totalDiamon += 50;
                // Adds one to every support item count, whatever the array's length.
                for (int i = 0; i < GameManager.itemSupport.Length; i++)
                {
                    GameManager.itemSupport[i]++;
                }
                break;
            case "7":
                // The isVIP check means a repeated VIP delivery grants the coins, diamonds and ad
                // removal only once. Only that first grant also closes the board.
                if (!GameManager.isVIP)
                {
                    GameManager.isVIP = true;
                    GameManager.totalCoin += 200000;
                    GameManager.totalDiamon += 200;
                    GameManager.removeADs = 1;
                    MenuShopCon.GetComponent<MenuShopController>().SetVIP();
                    OnclickClose();
                }
                break;
        }
    }

    void OnclickBuy()
    {
        AudioController.Instance.SoundButtonAll();
        // typeBoard picks the store product ID; values outside 0 to 6 start no purchase.
        switch (typeBoard)
        {
            case 0:
                InappController.Buy("com.mirorex.soulwarriors.set.omega");
                break;
            case 1:
                InappController.Buy("com.mirorex.soulwarriors.set.reaper");
                break;
            case 2:
                InappController.Buy("com.mirorex.soulwarriors.set.pig");
                break;
            case 3:
                InappController.Buy("com.mirorex.soulwarriors.set.lion");
                break;
            case 4:
                InappController.Buy("com.mirorex.soulwarriors.set.exp");
                break;
            case 5:
                InappController.Buy("com.mirorex.soulwarriors.set.holy");
                break;
            case 6:
                InappController.Buy("com.mirorex.soulwarriors.set.vip");
                break;
        }
    }
    public void AddPet(int typeP)
    {
        // The current CountListPet becomes the pet's ID before the counter is raised. The bag
        // count at that moment is passed as its slot.
        InfoPet newPet = InfoPet.Create(GameManager.CountListPet, 0, typeP, 0, DataController.PetBags.Count, 0, 0);
        GameManager.CountListPet++;
        DataController.PetBags.Add(newPet);
    }
    public void OnclickClose()
    {
        AudioController.Instance.SoundButtonAll();
        board.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0.25f).SetEase(Ease.Linear).OnComplete(Delete);
    }
    void Delete()
    {
        Destroy(gameObject);
    }
    public void AddItemToList(int type, int levelID, int typeCha)
    {
        // The counter is raised before use, so the new item's ID is the incremented value.
        GameManager.CountList++;
        item = DataController.GetInfoItemBytype(type, levelID, typeCha);
        // The int overload excludes its upper bound, so the jewel slot count is 0, 1 or 2.
        int countBoxJewel = UnityEngine.Random.Range(0, 3);

        hp1 = item.Information.hp;
        atkPhy1 = item.Information.attackphy;
        armorPhy1 = item.Information.armorphy;
        crit1 = item.Information.crit;
        mana1 = item.Information.mana;
        atkmagic1 = item.Information.attackmagic;
        armormagic1 = item.Information.armormagic;
        dodge1 = item.Information.dodge;
        // ChangeItem reads the fields just filled and writes the *trust fields that Info.Create
        // uses, so it must run between them.
        ChangeItem();
        Info info = Info.Create(item.Information.levelUpgrade, hptrust, atkPhytrust, armorPhytrust, crittrust, manatrust, atkMagictrust, armorMagictrust, dodgetrust,
            item.Information.coinCost, item.Information.priceSell, item.Information.levelWear, item.Information.priceUpgrade, item.Information.priceBuy, item.Information.name, countBoxJewel,
            item.Information.jewel1, item.Information.jewel2, item.Information.jewel3, item.Information.jewel4);
        // The bag count is read before the Add below.
        ItemController newItem = ItemController.Create(GameManager.CountList, levelID, type, typeCha, info, 0, DataController.ItemBags.Count, item.currentHP, item.currentAtkPhy, item.currentArmorPhy, item.currentCrit,
            item.currentMana, item.currentAtkmagic, item.currentArmormagic, item.currentDodge);
        DataController.ItemBags.Add(newItem);
    }

    void ChangeItem()
    {
        // Each stat gets a random whole-percent change from -15 to +14, because Random.Range with
        // ints excludes 15. The change is truncated toward zero. For example, hp1 200 with -15
        // gives 200 * -15 / 100 = -30, so 170. hp1 7 with -15 gives -1.05, truncated to -1, so 6.
        hptrust = (int)(hp1 + (int)(hp1 * UnityEngine.Random.Range(-15, 15) / 100f));
        atkPhytrust = (int)(atkPhy1 + (int)(atkPhy1 * UnityEngine.Random.Range(-15, 15) / 100f));
        armorPhytrust = (int)(armorPhy1 + (int)(armorPhy1 * UnityEngine.Random.Range(-15, 15) / 100f));
        crittrust = (int)(crit1 + (int)(crit1 * UnityEngine.Random.Range(-15, 15) / 100f));
        manatrust = (int)(mana1 + (int)(mana1 * UnityEngine.Random.Range(-15, 15) / 100f));
        atkMagictrust = (int)(atkmagic1 + (int)(atkmagic1 * UnityEngine.Random.Range(-15, 15) / 100f));
        armorMagictrust = (int)(armormagic1 + (int)(armormagic1 * UnityEngine.Random.Range(-15, 15) / 100f));
        dodgetrust = (int)(dodge1 + (int)(dodge1 * UnityEngine.Random.Range(-15, 15) / 100f));
    }
    private void CheckLevelBoyGirl(int EXP)
    {
        GameManager.Exp += EXP;
        SetLevelBoyGirl();
    }
    private void SetLevelBoyGirl()
    {
        // Levels up while Exp covers the requirement for the current boy level. Each time, the
        // requirement is subtracted and both the boy and girl levels rise by one. For example,
        // with Exp 700 and a requirement of 500, Exp becomes 200 and the check repeats for the
        // next level. At level 100, Exp is zeroed and the lvBoy < 100 test ends the recursion.
        if (GameManager.Exp >= GameManager.maxExp[GameManager.lvBoy - 1] && GameManager.lvBoy < 100)
        {
            GameManager.Exp = GameManager.Exp - GameManager.maxExp[GameManager.lvBoy - 1];
            GameManager.lvBoy++;
            GameManager.lvGirl++;
            if (GameManager.lvBoy == 100)
                GameManager.Exp = 0;
            SetLevelBoyGirl();
        }
    }
}
