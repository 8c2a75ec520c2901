/*
 * Holds serializable data records for items, jewels and pets, each built by a static Create
 * factory that copies its arguments one-to-one into a new instance. ItemController pairs an Info,
 * which carries stats, prices and jewel slots, with its own current* stat fields. Beyond
 * construction, the classes contain no logic.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Serializable so that Unity can store it as a nested field, as ItemController.Information does.
/// </summary>
[System.Serializable]
public class Info
{
    /// <summary>
    /// Defaults to 0, but Create always overwrites it with its argument.
    /// </summary>
    public int levelUpgrade = 0;      //Level mĂ  item Äáťánh cáš˘p. 10 ->use to upgrade jewel| 15 -> Use to pet
    public float hp;             // tháťnh hp
    public int attackphy;
    public int armorphy;         // tháťnh giĂĄp 
    public float crit;            // táť máťchĂ­ máşĄng
    public int mana;
    public int attackmagic;
    public int armormagic;
    public int dodge;
    public int coinCost;
    public int priceSell;
    public int levelWear;
    public int priceUpgrade;    // giĂĄ tiáťn cáş­p nháş­t
    public int priceBuy;
    //Khung 3 3 jewel
    public string name;
    /// <summary>
    /// All four jewel fields exist whatever countBoxJewel holds, and nothing here ties the count to
    /// how many of them are set.
    /// </summary>
    public int countBoxJewel;
    public int jewel1;
    public int jewel2;
    public int jewel3;
    public int jewel4;
    /// <summary>
    /// Takes twenty arguments in field order. Neighbouring ints, or hp and crit as floats, can be
    /// swapped without a compile error, so callers must keep the order exactly.
    /// </summary>
    public static Info Create(int levelUpgrade,float hp, int attackphy, int armorphy, float crit, int mana, int attackmagic,
        int armormagic, int dodge, int coinCost, int priceSell, int levelWear, int priceUpgrade, int priceBuy,string name,int countBoxJewel,int jewel1,int jewel2,int jewel3,int jewel4)
    {
        return new Info() { 
        levelUpgrade= levelUpgrade,
        hp=hp,
        attackphy =attackphy,
        armorphy =armorphy,
        crit =crit,
        mana=mana,
        attackmagic =attackmagic,
        armormagic=armormagic,
        dodge=dodge,
        coinCost=coinCost,
        priceSell=priceSell,
        levelWear=levelWear,
        priceUpgrade=priceUpgrade,
        priceBuy=priceBuy,
        name=name,
        countBoxJewel=countBoxJewel,
        jewel1=jewel1,
        jewel2=jewel2,
        jewel3=jewel3,
        jewel4=jewel4
        };
    }
}
/// <summary>
/// Create copies its eight arguments straight into the fields. isUse is an int flag (1 or 0 per its
/// comment) rather than a bool.
/// </summary>
[System.Serializable]
public class InfoJewel
{
    public int ItemID;
    public int typeOfItem; //Item Äeo váş­y -> 1; KIm Cuáťc -> 2; Gháşżt -> 3
    public int isUse; // ÄĂŁ Äeo 1 chĆ°a lĂ  0
    public int increase;
    public int priceSell;
    public string nameJewel;
    public int posInList;
    public int numberjewel;
    public static InfoJewel Create(int ItemID, int typeOfItem, int isUse,int increase, int priceSell,string nameJewel,int posInList,int numberjewel)
    {
        return new InfoJewel()
        {
            ItemID=ItemID,
            typeOfItem=typeOfItem,
            isUse=isUse,
            increase=increase,
            priceSell=priceSell,
            nameJewel=nameJewel,
            posInList=posInList,
            numberjewel=numberjewel
        };
    }
}
/// <summary>
/// typePet, typeCha, isUse and isAuto are int codes whose meanings live only in the comments beside
/// them; nothing here checks their ranges.
/// </summary>
[System.Serializable]
public class InfoPet
{
    public int petID; // id pet
    public int levelID; // Level khi mua
    public int typePet; // 1: chiáşżn 2: support
    public int isUse; // ÄĂŁ chá»n hay chĆ°a
    public int posList;
    public int typeCha; //1 là cầm chiến -> max 2: support type -> max1
    public int isAuto; //1 khi pháşŁi tá°˛t auto.
    public static InfoPet Create(int petID, int levelID, int typePet, int isUse,int posList,int typeCha,int isAuto)
    {
        return new InfoPet()
        {
            petID=petID,
            levelID=levelID,
            typePet=typePet,
            isUse=isUse,
            posList=posList,
            typeCha=typeCha,
            isAuto=isAuto
        };
    }
}
/// <summary>
/// A plain serializable data class rather than a MonoBehaviour, so it is created through Create and
/// never attached to a GameObject.
/// </summary>
[System.Serializable]
public class ItemController
{
    public int ItemID;
    public int levelID;
    public int typeOfItem; //Item Äeo váş­y -> 1; KIm Cuáťc -> 2; Gháşżt -> 3
    public int typeCha;
    public int isUse; // ÄĂŁ Äeo 1 chĆ°a lĂ  0
    public int posList;
    public Info Information;
    public float currentHP;             // tháťnh hp
    public int currentAtkPhy;
    public int currentArmorPhy;         // tháťnh giĂĄp 
    public float currentCrit;            // táť máťchĂ­ máşĄng
    public int currentMana;
    public int currentAtkmagic;
    public int currentArmormagic;
    public int currentDodge;
    /// <summary>
    /// Information is stored by reference, so items created with the same Info object share it. The
    /// current* values are taken as given, not derived from Information.
    /// </summary>
    public static ItemController Create(int ItemID,int levelID, int typeOfItem,int typeCha,Info Information, int isUse,int posList,
        float currentHP,int currentAtkPhy,int currentArmorPhy,float currentCrit,int currentMana,int currentAtkmagic,int currentArmormagic,int currentDodge)
    {
        return new ItemController()
        {
            ItemID = ItemID,levelID=levelID, typeOfItem = typeOfItem,typeCha=typeCha,Information = Information, isUse = isUse,posList=posList,
            currentHP=currentHP,currentAtkPhy=currentAtkPhy,currentArmorPhy=currentArmorPhy,currentCrit=currentCrit,currentMana=currentMana,
            currentAtkmagic=currentAtkmagic,currentArmormagic=currentArmormagic,currentDodge=currentDodge
        };
    }
}
