/*
 * Runs the shop's refresh board of four random items. On the first open it rolls four items into
 * DataController.ItemRefresh, and later opens only redisplay that list through the four
 * ItemRefresh slots. Each roll picks a type, a level id and a typeCha value, looks up the base
 * item, varies its stats by up to 15 percent and builds a new ItemController. A refresh costs
 * 20000 coins, and a tutorial pointer guides the first purchase.
 */
using UnityEngine;
using DG.Tweening;

public class SystemItemRefreshController : MonoBehaviour {
    private int randomType;
    private int randomLevelID;
    private int randomTypeCha;
    public GameObject[] itemBN;
    public GameObject MenuShopCon;
    private ItemController itemGet;
    public GameObject board;
    private GameObject tu;
    private float hp1;
    private float atkPhy1;
    private float armorPhy1;
    private float crit1;
    private float mana1;
    private float atkmagic1;
    private float armormagic1;
    private float dodge1;
    public Transform btnBuy;
    public Transform btnClose;
    private float hptrust;
    private int atkPhytrust;
    private int armorPhytrust;
    private float crittrust;
    private int manatrust;
    private int atkMagictrust;
    private int armorMagictrust;
    private int dodgetrust;
    /// <summary>
    /// The two level ids getLevelId chooses between; checkLevelID fills it from the player level,
    /// so it must run first.
    /// </summary>
    int[] arraynumberRandom = new int[2];
    // Use this for initialization
    void Start()
    {
        board.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        // The tutorial pointer appears only after the open animation ends.
        board.transform.DOScale(Vector3.one, 0.25f).SetEase(Ease.Linear).OnComplete(Tutorial);
        // checkItemRefresh is a shared counter, so only the first open rolls items; later opens
        // show the list already in DataController.ItemRefresh.
        if (GameManager.checkItemRefresh == 0)
        {
            InstanceItemBonusSLL();
            GameManager.checkItemRefresh++;
        }
        else
        {
            for (int i = 0; i < 4; i++)
            {
                itemBN[i].GetComponent<ItemRefresh>().SetInfo();
            }
        }

    }

    /// <summary>
    /// Buys slot 0 and moves the pointer to the close button; tu is set only by Tutorial, so this
    /// needs the pointer spawned there.
    /// </summary>
    public void OnclickbuyArmor()
    {
        itemBN[0].GetComponent<ItemRefresh>().OnclickBtnBuy();
        tu.transform.position = btnClose.position;
    }

    private void Tutorial()
    {
        if(GameManager.Tutorial == 1)
        {
            tu = Instantiate(Resources.Load("Tutorial")) as GameObject;
            tu.transform.parent = btnBuy;
            tu.transform.position = new Vector3(btnBuy.position.x, btnBuy.position.y,-5);
            tu.GetComponent<TutorialController>()._target = this.gameObject;
        }
    }

    public void OnclickClose()
    {
        AudioController.Instance.SoundButtonAll();
        board.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0.25f).SetEase(Ease.Linear).OnComplete(Delete);
        // At tutorial step 2, closing hands off to the shop menu's next tutorial step.
        if (GameManager.Tutorial == 2)
            MenuShopCon.GetComponent<MenuShopController>().tutorial3();
    }

    private void Delete()
    {
        Destroy(gameObject);
    }
    


    private void InstanceItemBonusSLL()
    {
        // Clearing first makes each roll replace all four items rather than add to them.
        DataController.ItemRefresh.Clear();
        for (int a = 0; a < 4; a++)
        {
            if (GameManager.Tutorial > 1)
            {
                getType();
                checkLevelID();
                getLevelId();
                getTypeCha();
            }
            else
            {
                // While GameManager.Tutorial is 1 or less, slot 0 is always type 2, level 0,
                // typeCha 0, the item OnclickbuyArmor buys; other slots roll as usual.
                if (a == 0)
                {
                    randomType = 2;
                    randomLevelID = 0;
                    randomTypeCha = 0;
                }
                else
                {
                    getType();
                    checkLevelID();
                    getLevelId();
                    getTypeCha();
                }

            }
            itemGet = DataController.GetInfoItemBytype(randomType, randomLevelID, randomTypeCha);

            // countBoxJewel is 0, 1 or 2, since int Random.Range excludes the maximum.
            int countBoxJewel = Random.Range(0, 3);
            hp1 = itemGet.Information.hp;
            atkPhy1 = itemGet.Information.attackphy;
            armorPhy1 = itemGet.Information.armorphy;
            crit1 = itemGet.Information.crit;
            mana1 = itemGet.Information.mana;
            atkmagic1 = itemGet.Information.attackmagic;
            armormagic1 = itemGet.Information.armormagic;
            dodge1 = itemGet.Information.dodge;
            ChangeItem();
            
            Info info = Info.Create(itemGet.Information.levelUpgrade, hptrust, atkPhytrust, armorPhytrust
               , crittrust, manatrust, atkMagictrust, armorMagictrust, dodgetrust, itemGet.Information.coinCost,
               itemGet.Information.priceSell, itemGet.Information.levelWear, itemGet.Information.priceUpgrade,
               itemGet.Information.priceBuy, itemGet.Information.name, countBoxJewel, itemGet.Information.jewel1,
               itemGet.Information.jewel2, itemGet.Information.jewel3, itemGet.Information.jewel4);
            // The slot index a is the item's first argument, and the current bag size is passed as
            // well.
            ItemController newItem = ItemController.Create(a, randomLevelID, randomType, randomTypeCha,
               info, 0, DataController.ItemBags.Count, itemGet.currentHP, itemGet.currentAtkPhy, itemGet.currentArmorPhy,
               itemGet.currentCrit, itemGet.currentMana, itemGet.currentAtkmagic, itemGet.currentArmormagic, itemGet.currentDodge);

            DataController.ItemRefresh.Add(newItem);

        }

        for (int a = 0; a < 4; a++)
        {
            itemBN[a].GetComponent<ItemRefresh>().SetInfo();
        }
    }
    #region Change Item
    private void ChangeItem()
    {
        // Each stat moves by a whole percent from -15 to 14, truncated toward zero: base 200 with
        // roll -15 gives 200 + (int)(-30) = 170, and base 5 with roll 10 gives 5 + (int)0.5 = 5.
        hptrust = (int)(hp1 + (int)(hp1 * Random.Range(-15, 15) / 100));
        atkPhytrust = (int)(atkPhy1 + (int)(atkPhy1 * Random.Range(-15, 15) / 100));
        armorPhytrust = (int)(armorPhy1 + (int)(armorPhy1 * Random.Range(-15, 15) / 100));
        crittrust = (int)(crit1 + (int)(crit1 * Random.Range(-15, 15) / 100));
        manatrust = (int)(mana1 + (int)(mana1 * Random.Range(-15, 15) / 100));
        atkMagictrust = (int)(atkmagic1 + (int)(atkmagic1 * Random.Range(-15, 15) / 100));
        armorMagictrust = (int)(armormagic1 + (int)(armormagic1 * Random.Range(-15, 15) / 100));
        dodgetrust = (int)(dodge1 + (int)(dodge1 * Random.Range(-15, 15) / 100));
    }
    #endregion

    #region RefreshButton
    void Onclickrefresh()
    {
        AudioController.Instance.SoundButtonAll();
        // With too few coins nothing is rolled and the shop menu changes its coin text color
        // instead.
        if (GameManager.totalCoin >= 20000)
        {
            GameManager.totalCoin -= 20000;
            InstanceItemBonusSLL();
        }
        else
        {
            MenuShopCon.GetComponent<MenuShopController>().ChangeColortextCoin();
        }
    }


    #endregion

    void getType()
    {
        randomType = Random.Range(0, 5);
    }

    void getLevelId()
    {
        // Rolls 0 to 9, so each of the two level ids has an even chance.
        int roll = Random.Range(0, 10);
        if (roll < 5)
            randomLevelID = arraynumberRandom[0];
        else
            randomLevelID = arraynumberRandom[1];
    }

    void getTypeCha()
    {
        // typeCha is 0 or 1 with even odds.
        int roll = Random.Range(0, 10);
        if (roll < 5)
            randomTypeCha = 0;
        else
            randomTypeCha = 1;
    }

    void checkLevelID()
    {
        // Below level 20 gives ids 0 or 1, 20 to 34 gives 1 or 2, and so on; 65 to 79 always gives
        // 4, and 80 up gives 4 or 5.
        if (GameManager.lvBoy < 20)
        {
            arraynumberRandom[0] = 0;
            arraynumberRandom[1] = 1;
        }
        else if (GameManager.lvBoy >= 20 && GameManager.lvBoy < 35)
        {
            arraynumberRandom[0] = 1;
            arraynumberRandom[1] = 2;
        }
        else if (GameManager.lvBoy >= 35 && GameManager.lvBoy < 50)
        {
            arraynumberRandom[0] = 2;
            arraynumberRandom[1] = 3;
        }
        else if (GameManager.lvBoy >= 50 && GameManager.lvBoy < 65)
        {
            arraynumberRandom[0] = 3;
            arraynumberRandom[1] = 4;
        }
        else if (GameManager.lvBoy >= 65 && GameManager.lvBoy < 80)
        {
            arraynumberRandom[0] = 4;
            arraynumberRandom[1] = 4;
        }
        else if (GameManager.lvBoy >= 80)
        {
            arraynumberRandom[0] = 4;
            arraynumberRandom[1] = 5;
        }
    }
    #region Text Color
    /// <summary>
    /// Lets other objects ask the shop menu to recolor its coin or diamond text.
    /// </summary>
    public void ChangeCoin()
    {
        MenuShopCon.GetComponent<MenuShopController>().ChangeColortextCoin();
    }
    public void ChangeDiamond()
    {
        MenuShopCon.GetComponent<MenuShopController>().ChangeColortextDiamond();
    }
    #endregion
}
