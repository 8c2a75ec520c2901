/*
 * Shows one buyable entry of the refresh shop and handles its purchase. SetInfo needs indexBuy set
 * first; it fetches the template with DataController.GetInfoItemRefreshBytype, caches its stats,
 * colours the name by levelID and fills the stat rows and icons. Buying charges diamonds for
 * levelID 4 and up and coins below that, then AddItemToList appends a new ItemController built
 * from the same template to DataController.ItemBags. When the balance is short, the matching
 * ChangeDiamond or ChangeCoin call on itemRefresh is made instead and nothing is charged.
 */
using UnityEngine;

public class ItemRefresh : MonoBehaviour {
    /// <summary>
    /// Template index used both to display the entry and to buy it; it must be set before SetInfo.
    /// </summary>
    public int indexBuy;
    private int levelID;
    private int type;
    private int typeCha;
    private float hp;
    private int atkPhy;
    private int armorPhy;
    private float crit;
    private int mana;
    private int atkmagic;
    private int armormagic;
    private int dodge;
    /// <summary>
    /// Price in diamonds or in coins, depending on levelID.
    /// </summary>
    private int priceBuy;
    private int numberBoxJewel;
    private GameObject InfoInUse;
    private ItemController Items;

    public SystemItemRefreshController itemRefresh;
    public tk2dSprite spriteItem;
    public tk2dSprite spriteCoinAndDiamond;
    public tk2dTextMesh textmeshName;
    /// <summary>
    /// Label rows; ShowTextMesh shows as many as the item type needs, and textMeshInfoTrust holds
    /// the matching values at the same indexes.
    /// </summary>
    public tk2dTextMesh[] textMeshInfo;
    public tk2dTextMesh[] textMeshInfoTrust;
    public tk2dTextMesh textMeshPrice;
    private ItemController item;
    public void SetInfo()
    {
        Items = DataController.GetInfoItemRefreshBytype(indexBuy);
        levelID = Items.levelID;
        type = Items.typeOfItem;
        typeCha = Items.typeCha;
        hp = Items.Information.hp;
        atkPhy = Items.Information.attackphy;
        armorPhy = Items.Information.armorphy;
        crit = Items.Information.crit;
        mana = Items.Information.mana;
        atkmagic = Items.Information.attackmagic;
        armormagic = Items.Information.armormagic;
        dodge = Items.Information.dodge;
        priceBuy = Items.Information.priceBuy;
        // Name colour by levelID 0 to 5, running from white through green, cyan, yellow and
        // magenta to red; any other value keeps the current colour.
        switch (levelID)
        {
            case 0:
                textmeshName.color = new Color(1f, 1f, 1f, 1f);
                break;
            case 1:
                textmeshName.color = new Color(0.48f, 1f, 0.43f, 1f);
                break;
            case 2:
                textmeshName.color = new Color(0f, 0.95f, 1f, 1f);
                break;
            case 3:
                textmeshName.color = new Color(1f, 1f, 0f, 1f);
                break;
            case 4:
                textmeshName.color = new Color(1f, 0f, 1f, 1f);
                break;
            case 5:
                textmeshName.color = new Color(1f, 0f, 0f, 1f);
                break;
        }
        Settext();
        SetImage();
    }
    private void Settext()
    {
        textmeshName.text = Items.Information.name;
        textmeshName.Commit();
        textMeshPrice.text = priceBuy.ToString();
        textMeshPrice.Commit();
        // Each type writes its own label set: type 0 uses two rows, types 1 and 2 four, and types
        // 3 and 4 five, ending with Crit or Dodge. Any other type leaves the rows as they were.
        switch (type)
        {
            case 0:
                ShowTextMesh(2);
                textMeshInfo[0].text = "Ph Atk:";
                textMeshInfo[1].text = "Magic Atk:";
                textMeshInfoTrust[0].text = atkPhy.ToString();
                textMeshInfoTrust[1].text = atkmagic.ToString();
                break;
            case 1:
                ShowTextMesh(4);
                textMeshInfo[0].text = "Health:";
                textMeshInfo[1].text = "Mana:";
                textMeshInfo[2].text = "Ph Def:";
                textMeshInfo[3].text = "Magic Def:";
                textMeshInfoTrust[0].text = hp.ToString();
                textMeshInfoTrust[1].text = mana.ToString();
                textMeshInfoTrust[2].text = armorPhy.ToString();
                textMeshInfoTrust[3].text = armormagic.ToString();
                break;
            case 2:
                ShowTextMesh(4);
                textMeshInfo[0].text = "Ph Atk:";
                textMeshInfo[1].text = "Magic Atk:";
                textMeshInfo[2].text = "Ph Def:";
                textMeshInfo[3].text = "Magic Def:";
                textMeshInfoTrust[0].text = atkPhy.ToString();
                textMeshInfoTrust[1].text = atkmagic.ToString();
                textMeshInfoTrust[2].text = armorPhy.ToString();
                textMeshInfoTrust[3].text = armormagic.ToString();
                break;
            case 3:
                ShowTextMesh(5);
                textMeshInfo[0].text = "Health:";
                textMeshInfo[1].text = "Mana:";
                textMeshInfo[2].text = "Ph Atk:";
                textMeshInfo[3].text = "Magic Atk:";
                textMeshInfo[4].text = "Crit:";
                textMeshInfoTrust[0].text = hp.ToString();
                textMeshInfoTrust[1].text = mana.ToString();
                textMeshInfoTrust[2].text = atkPhy.ToString();
                textMeshInfoTrust[3].text = atkmagic.ToString();
                textMeshInfoTrust[4].text = crit.ToString();
                break;
            case 4:
                ShowTextMesh(5);
                textMeshInfo[0].text = "Health:";
                textMeshInfo[1].text = "Mana:";
                textMeshInfo[2].text = "Ph Atk:";
                textMeshInfo[3].text = "Magic Atk:";
                textMeshInfo[4].text = "Dodge:";
                textMeshInfoTrust[0].text = hp.ToString();
                textMeshInfoTrust[1].text = mana.ToString();
                textMeshInfoTrust[2].text = atkPhy.ToString();
                textMeshInfoTrust[3].text = atkmagic.ToString();
                textMeshInfoTrust[4].text = dodge.ToString();
                break;
        }
    }
    /// <summary>
    /// Shows the first count label rows and hides the rest. Example: count 2 with five rows shows
    /// rows 0 and 1 and hides rows 2 to 4.
    /// </summary>
    private void ShowTextMesh(int count)
    {
        for (int i = 0; i < textMeshInfo.Length; i++)
        {
            if (i < count)
            {
                textMeshInfo[i].gameObject.SetActive(true);
            }
            else
            {
                textMeshInfo[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Only types 0 to 4 have a sprite here; any other type keeps the current sprite.
    /// </summary>
    public void SetImage()
    {
        if (typeCha == 0)
        {
            switch (type)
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
            }
        }
        else
        {
            switch (type)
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
            }
        }
        // Uses the same levelID 4 threshold as OnclickBtnBuy, so the icon shows the currency that
        // will be charged.
        if (levelID >= 4)
        {
            spriteCoinAndDiamond.SetSprite("diamond");
        }
        else
        {
            spriteCoinAndDiamond.SetSprite("coin");
        }
    }
    /// <summary>
    /// Example: levelID 2, priceBuy 300 and 250 coins fail the check and call ChangeCoin; with 400
    /// coins, 300 are removed and the item is added.
    /// </summary>
    public void OnclickBtnBuy()
    {
        AudioController.Instance.SoundButtonAll();
        if (levelID >= 4)
        {
            if (GameManager.totalDiamon >= priceBuy)
            {
                GameManager.totalDiamon -= priceBuy;
                AddItemToList(indexBuy);
            }
            else
            {
                itemRefresh.ChangeDiamond();
            }
        }
        else
        {
            if (GameManager.totalCoin >= priceBuy)
            {
                GameManager.totalCoin -= priceBuy;
                AddItemToList(indexBuy);
            }
            else
            {
                itemRefresh.ChangeCoin();
            }
        }
    }
    /// <summary>
    /// Appends a new item built from template id to the bag. CountList is raised first, and the
    /// raised value is passed as the first argument to ItemController.Create.
    /// </summary>
    public void AddItemToList(int id)
    {
        ++GameManager.CountList;
        // The template is looked up again by id rather than reusing Items.
        item = DataController.GetInfoItemRefreshBytype(id);
        // A new Info is built field by field from the template, including its socket count and its
        // four jewel fields.
        Info info = Info.Create(item.Information.levelUpgrade, item.Information.hp, item.Information.attackphy, item.Information.armorphy,
            item.Information.crit, item.Information.mana, item.Information.attackmagic, item.Information.armormagic, item.Information.dodge,
            item.Information.coinCost, item.Information.priceSell, item.Information.levelWear, item.Information.priceUpgrade, item.Information.priceBuy,
            item.Information.name, item.Information.countBoxJewel, item.Information.jewel1, item.Information.jewel2, item.Information.jewel3, item.Information.jewel4);
        // ItemBags.Count is read before Add, so it equals the index the new entry takes in the
        // list.
        ItemController itemc = ItemController.Create(GameManager.CountList, item.levelID, item.typeOfItem, item.typeCha, info, 0, DataController.ItemBags.Count,
            item.currentHP, item.currentAtkPhy, item.currentArmorPhy, item.currentCrit, item.currentMana, item.currentAtkmagic, item.currentArmormagic, item.currentDodge);
        DataController.ItemBags.Add(itemc);
    }
}
