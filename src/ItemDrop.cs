/*
 * Gives a dropped piece of equipment its kind, tier and hero variant, then shows the matching
 * sprite. During tutorial steps 0 and 1 the choice is fixed. The item is then built from the
 * stored catalogue entry, its stats are jittered, and it is appended to the shared bag list.
 * Outside the tutorial the values are rolled from the current stage, and only the sprite changes.
 * Start drives everything, so the rolled fields must be copied into the public ones before
 * SetImage reads them.
 */
using UnityEngine;

public class ItemDrop : MonoBehaviour
{
    /// <summary>
    /// type picks the equipment case in SetImage (0 to 4) and levelID indexes the sprite name
    /// arrays. typeCha 0 selects the Boy arrays, and any other value selects the Girl arrays.
    /// </summary>
    public int type, levelID, typeCha;
    private int randomType, randomLevelID, randomTypeCha;
    public tk2dSprite spriteItem;

    private ItemController item;

    /// <summary>
    /// Ten rows, one per last digit of the stage, each holding two candidate type values; getType
    /// picks one of the pair at random.
    /// </summary>
    private int[][] data = new int[][]
    {
        new int[] { 0,2},
        new int[] { 2,1},
        new int[] { 1,3},
        new int[] { 3,4},
        new int[] { 4,0},
        new int[] { 0,2},
        new int[] { 2,1},
        new int[] { 1,3},
        new int[] { 3,4},
        new int[] { 4,0},
    };
    /// <summary>
    /// Base stats copied from the catalogue item; ChangeItem reads these and writes the jittered
    /// results into the trust fields below, which become the new item's Info.
    /// </summary>
    private float hp1;
    private float atkPhy1;
    private float armorPhy1;
    private float crit1;
    private float mana1;
    private float atkmagic1;
    private float armormagic1;
    private float dodge1;
    private float hptrust;
    private int atkPhytrust;
    private int armorPhytrust;
    private float crittrust;
    private int manatrust;
    private int atkMagictrust;
    private int armorMagictrust;
    private int dodgetrust;

    void Start(){
        // Tutorial steps 0 and 1 always drop the same item and add it to the bag; later drops are
        // only rolled and displayed.
        if (GameManager.Tutorial == 0 || GameManager.Tutorial == 1) {
            type = 0;
            levelID = 0;
            typeCha = 1;
            AddItemToList();
        } else {
            getType();
            getLevelId();
            getTypeCha();
            type = randomType;
            levelID = randomLevelID;
            typeCha = randomTypeCha;
        }
        SetImage();
    }

    void getType(){
        // Stage 27 uses row 7, so the type is 1 or 3 with equal chance; Random.Range with ints
        // excludes the upper bound, so b is 0 or 1.
        int a = GameManager.stage % 10;
        int b = Random.Range(0, 2);
        if (b == 0) {
            randomType = data[a][0];
        } else {
            randomType = data[a][1];
        }
    }

    void getLevelId(){
        // Integer division gives one tier per ten stages, e.g. stage 27 gives 2; the result must
        // stay within the length of every sprite name array.
        randomLevelID = GameManager.stage/10;
    }

    void getTypeCha(){
        // a runs 0 to 9, so each variant has an even chance.
        int a = Random.Range(0, 10);
        if (a < 5) {
            randomTypeCha = 0;
        }else{
            randomTypeCha = 1;
        }
    }

    public void SetImage(){
        if (typeCha == 0) {
            // A type outside 0 to 4 matches no case and leaves the sprite unchanged.
            switch (type) {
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
        } else {
            switch (type) {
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
    }

    public void AddItemToList(){
        // The counter is raised first, so the new item gets the updated count as its identifier.
        GameManager.CountList++;
        item = DataController.GetInfoItemBytype(type,levelID,typeCha);
        // countBoxJewel is 0, 1 or 2 and is passed into Info.Create right after the name.
        int countBoxJewel = Random.Range(0,3);
        hp1 = item.Information.hp;
        atkPhy1 = item.Information.attackphy;
        armorPhy1 = item.Information.armorphy;
        crit1 = item.Information.crit;
        mana1 = item.Information.mana;
        atkmagic1 = item.Information.attackmagic;
        armormagic1 = item.Information.armormagic;
        dodge1 = item.Information.dodge;
        // Must run after the base stats are copied and before Info.Create reads the trust fields.
        ChangeItem();
        Info infor = Info.Create(
              item.Information.levelUpgrade,
              hptrust,
              atkPhytrust,
              armorPhytrust,
              crittrust,
              manatrust,
              atkMagictrust,
              armorMagictrust,
              dodgetrust,
              item.Information.coinCost,
              item.Information.priceSell,
              item.Information.levelWear,
              item.Information.priceUpgrade,
              item.Information.priceBuy,
              item.Information.name,
              countBoxJewel,
              item.Information.jewel1,
              item.Information.jewel2,
              item.Information.jewel3,
              item.Information.jewel4
              );
        ItemController itemC = ItemController.Create(
            GameManager.CountList,
            levelID,
            type,
            typeCha,
            infor,
            0,
            DataController.ItemBags.Count,
            item.currentHP,
            item.currentAtkPhy,
            item.currentArmorPhy,
            item.currentCrit,
            item.currentMana,
            item.currentAtkmagic,
            item.currentArmormagic,
            item.currentDodge
        );


        // The bag count was read for the position argument before this Add, so the item's stored
        // position equals its index in the list.
        DataController.ItemBags.Add(itemC);
    }

    void ChangeItem(){
        // Each stat is shifted by a whole-percent roll from -15 to 14 and truncated toward zero:
        // hp1 200 with roll -15 gives 200 - 30 = 170, and with roll 14 gives 228. The float stats
        // are also cast to int, so fractional base values lose their fraction.
        hptrust = (int) ( hp1+(int)(hp1*Random.Range(-15,15)/100));
        atkPhytrust = (int)(atkPhy1 + (int)(atkPhy1 * Random.Range(-15, 15) / 100));
        armorPhytrust = (int)(armorPhy1 + (int)(armorPhy1 * Random.Range(-15, 15) / 100));
        crittrust = (int)(crit1 + (int)(crit1 * Random.Range(-15, 15) / 100));
        manatrust = (int)(mana1 + (int)(mana1 * Random.Range(-15, 15) / 100));
        atkMagictrust = (int)(atkmagic1 + (int)(atkmagic1 * Random.Range(-15, 15) / 100));
        armorMagictrust = (int)(armormagic1 + (int)(armormagic1 * Random.Range(-15, 15) / 100));
        dodgetrust = (int)(dodge1 + (int)(dodge1 * Random.Range(-15, 15) / 100));
    }

}
