/*
 * Drives the shop menu hub. Start syncs GameManager mission progress from the coin total, boy
 * level and key_stage, moves the stage-unlock particle, and recomputes both heroes' stats. It then
 * spawns a tutorial pointer for the current Tutorial step and sets the VIP button. Update lights
 * pointRed whenever an unclaimed normal or daily mission has reached its target, and rewrites the
 * coin and diamond labels. Button handlers instantiate boards from Resources under pointMid and
 * hand most of them this GameObject as MenuShopCon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuShopController : MonoBehaviour {

	public Transform[] posEffect;
    public GameObject _ptcStageUnlock;
    public Transform pointMid;
    public tk2dTextMesh textMeshcoin,textMeshDiamond;
    public GameObject bag;
    public GameObject gift;
    public GameObject btnVIP;
    public GameObject pointRed;
    GameObject tu;
    public Transform Map1;
    public Transform btnBag;
    public Transform btnItem;
    public Transform btnSkill;
    public GameObject Gift;

    /// <summary>
    /// These are targets matched by index with GameManager.progressMision and receiveMision, and
    /// Update walks all 33 of them. Start fills indexes 0..5 with lvBoy, 6..9 with the highest
    /// totalCoin seen, and 19..23 with stage flags of 1, so those entries are compared against
    /// these values.
    /// </summary>
    int [] maxMission = {10,20,30,40,50,60,50000,100000,500000,1000000,500,2000,8000,15000,40000,
                            10,50,200,500,1,1,1,1,1,10,50,100,200,500,50,100,300,500};
    /// <summary>
    /// These are daily targets matched by index with progressMisionDaily and receiveMisionDaily, 35
    /// entries in all.
    /// </summary>
    int [] maxMissionDaily = {20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 5, 5, 5, 5, 5, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100};

	
	void Start () {
      
        // Time.timeScale carries over scene loads, so this undoes any pause left by an earlier
        // scene. The WaitForSeconds in the colour-flash coroutines runs on scaled time.
        Time.timeScale = 1;
        GameManager.TutorialNoSave = 0;
        // Entries 6..9 act as a high-water mark. They rise only when totalCoin exceeds the stored
        // value, so spending coins never lowers them.
        for (int i = 6; i < 10; i++)
        {
            if(GameManager.totalCoin > GameManager.progressMision[i])
            {
                GameManager.progressMision[i] = GameManager.totalCoin;
            }
        }

        // Entries 0..5 are simply overwritten with the current lvBoy on each entry.
        for (int i = 0; i < 6; i++)
        {
            GameManager.progressMision[i] = GameManager.lvBoy;
        }
  
        // The effect goes above posEffect[i] for the first i where key_stage < i + 9. For example,
        // key_stage 10 fails for i 0 and 1 and picks posEffect[2]. If key_stage is
        // posEffect.Length + 8 or more, the particle keeps its scene position.
        for (int i = 0; i < posEffect.Length; i++)
        {
            if (GameManager.key_stage < ((i+1) + 8))
            {

                _ptcStageUnlock.transform.position = new Vector3(posEffect[i].position.x, posEffect[i].position.y + 0.6f, 0);
                break;
            }
        }

        // Each ten-stage threshold sets one flag, from index 19 for key_stage above 9 up to index
        // 23 above 49. These flags are only set here, never cleared.
        if (GameManager.key_stage > 9)
        {
            GameManager.progressMision[19] = 1;
        }

        if (GameManager.key_stage > 19)
        {
            GameManager.progressMision[20] = 1;
        }

        if (GameManager.key_stage > 29)
        {
            GameManager.progressMision[21] = 1;
        }

        if (GameManager.key_stage > 39)
        {
            GameManager.progressMision[22] = 1;
        }


        if (GameManager.key_stage > 49)
        {
            GameManager.progressMision[23] = 1;
        }
        // Writes both heroes' combined stats to GameManager each time this scene starts.
        setTextInfoBoyGirl();
        // Steps 0 and 5 both point at Map1, steps 2 and 3 both at btnBag, step 1 at btnItem and
        // step 4 at btnSkill. Any other value shows no pointer.
        if (GameManager.Tutorial == 0)
        {
            
            tutorial1();
           
        }
        else if(GameManager.Tutorial == 1)
        {
          
            tutorial2();
        }
        else if (GameManager.Tutorial == 2)
        {
            tutorial3();
        }
        else if (GameManager.Tutorial == 3)
        {
            tutorial3();
        }
        else if (GameManager.Tutorial == 4)
        {
            tutorial4();
        }
        else if (GameManager.Tutorial == 5)
        {
           
            tutorial1();
            
        }
        SetVIP();
    }

    void OnEnable()
    {
        // This script only sets Gift here, so it reflects ad availability at the moment of
        // enabling and does not change while the menu stays enabled.
        if (Heyzap.HZIncentivizedAd.IsAvailable())
        {
            Gift.SetActive(true);
        }
        else
        {
            Gift.SetActive(false);
        }
    }
    /// <summary>
    /// Each tutorialN spawns the Tutorial prefab under pointMid at its target's x and y with z -5.
    /// It keeps the instance in tu so later board or bag clicks can destroy it, and points the
    /// pointer's _target at this object.
    /// </summary>
    public void tutorial1()
    {
        tu = Instantiate(Resources.Load("Tutorial")) as GameObject;
        tu.transform.parent = pointMid;
        tu.transform.position = new Vector3(Map1.position.x, Map1.position.y + 1f, -5);
        tu.GetComponent<TutorialController>()._target = this.gameObject;
    }
    void tutorial2()
    {
        tu = Instantiate(Resources.Load("Tutorial")) as GameObject;
        tu.transform.parent = pointMid;
        tu.transform.position = new Vector3(btnItem.position.x, btnItem.position.y, -5);
        tu.GetComponent<TutorialController>()._target = this.gameObject;
    }

    public void tutorial3()
    {
        tu = Instantiate(Resources.Load("Tutorial")) as GameObject;
        tu.transform.parent = pointMid;
        tu.transform.position = new Vector3(btnBag.position.x, btnBag.position.y, -5);
        tu.GetComponent<TutorialController>()._target = this.gameObject;
    }

    public void tutorial4()
    {
        tu = Instantiate(Resources.Load("Tutorial")) as GameObject;
        tu.transform.parent = pointMid;
        tu.transform.position = new Vector3(btnSkill.position.x, btnSkill.position.y, -5);
        tu.GetComponent<TutorialController>()._target = this.gameObject;
    }
    public void OnclickMap1()
    {
        AudioController.Instance.SoundButtonAll();
        // idMap 0 is stored on GameManager before the load, so the choice is in place when
        // SelectStage starts.
        GameManager.idMap = 0;
        SceneManager.LoadScene("SelectStage");

    }

    void Update()
    {
        // The flag is rebuilt from scratch each frame. Each loop stops at its first claimable
        // mission, meaning receive flag 0 and progress at or above the target, and either loop
        // alone is enough to show pointRed.
        bool checkShowPoint = false;

        // The GameManager receive and progress arrays must be at least as long as these target
        // arrays (33 and 35), or indexing throws IndexOutOfRangeException.
        for (int i = 0; i < maxMission.Length; i++)
        {
            if (GameManager.receiveMision[i] == 0)
            {
                if (GameManager.progressMision[i] >= maxMission[i])
                {
                    checkShowPoint = true;
                    break;

                }
            }
        }
        for (int i = 0; i < maxMissionDaily.Length; i++)
        {
            if (GameManager.receiveMisionDaily[i] == 0)
            {
                if (GameManager.progressMisionDaily[i] >= maxMissionDaily[i])
                {
                    checkShowPoint = true;
                    break;

                }
            }
        }
        if(checkShowPoint){
            pointRed.SetActive(true);
        }else{
            pointRed.SetActive(false);
        }

        // The labels are rewritten every frame, so coin and diamond changes made by any open board
        // appear without extra calls.
        textMeshcoin.text = GameManager.totalCoin.ToString();
        textMeshDiamond.text = GameManager.totalDiamon.ToString();
    }

    void OnclickBtnLower(tk2dUIItem uiitem)
    {  
        AudioController.Instance.SoundButtonAll();
        int index = uiitem.gameObject.GetComponent<IndexController>().index;
        SetBtnLower(index);
    }
    public void SetBtnLower(int id)
    {
        // Loads Resources/MenuShop/<id>. Ids 0, 2, 3, 4 and 6 get this GameObject as MenuShopCon
        // on their own controller type, and any other id is only placed.
        GameObject board = Instantiate(Resources.Load("MenuShop/" + id)) as GameObject;
        if (id == 0)
        {
            board.GetComponent<SkillController>().MenuShopCon = this.gameObject;
        }
        else if (id == 2)
        {
            board.GetComponent<ShopHealthManaController>().MenuShopCon = this.gameObject;
        }
        else if (id == 3)
        {
            // Opening prefab 3 from here uses idShop 0, while OnclickAddCoin and OnclickAddDiamond
            // open the same prefab with 1 and 2.
            GameManager.idShop = 0;
            board.GetComponent<ShopController>().MenuShopCon = this.gameObject;
        }
        else if (id == 4)
        {
            board.GetComponent<SystemItemRefreshController>().MenuShopCon = this.gameObject;
        }
        else if (id == 6)
        {
            board.GetComponent<BagJewelController>().MenuShopCon = this.gameObject;
        }
  
        // Parenting to pointMid and zeroing the local position centres the board on that anchor.
        board.transform.parent = pointMid;
        board.transform.localPosition = Vector3.zero;
        // Unity's overloaded null check also treats an already destroyed pointer as null, so a
        // second board click does not destroy it twice.
        if (tu != null)
        {
            Destroy(tu);
        }
    }

    public void OnclickBag()
    {
        AudioController.Instance.SoundButtonAll();
        // The bag is an existing scene object switched on, not a prefab instance, and it receives
        // no MenuShopCon.
        bag.SetActive(true);
        if (tu != null)
        {
            Destroy(tu);
        }
        
    }

    void Onclickback()
    {
        AudioController.Instance.SoundButtonAll();
        SceneManager.LoadScene("Menu");
    }

    void OnclickVIP()
    {
        AudioController.Instance.SoundButtonAll();
        GameObject board = Instantiate(Resources.Load("MenuShop/SystemVIP")) as GameObject;
        board.GetComponent<ShopSpecialController>().MenuShopCon = this.gameObject;
        board.transform.parent = pointMid;
        board.transform.localPosition = Vector3.zero;
    }

    public void SetVIP()
    {      
        // Start calls this once. Being public, it can be called again to hide the button once
        // GameManager.isVIP becomes true.
        if (GameManager.isVIP)
        {          
            btnVIP.SetActive(false);     
        }
        else
        {
            btnVIP.SetActive(true);
        }
    }

    void OnclickGift()
    {
        AudioController.Instance.SoundButtonAll();
        GameObject board = Instantiate(Resources.Load("MenuShop/SystemGift")) as GameObject;
        board.transform.parent = pointMid;
        board.transform.localPosition = Vector3.zero;
        // Only the lowercase gift object is hidden here. Gift, which OnEnable toggles by ad
        // availability, is a separate field.
        gift.SetActive(false);
    }

    void OnclickRate()
    {  
        AudioController.Instance.SoundButtonAll();
        UniRate.Instance.RateIfNetworkAvailable();
        // rate is set to 1 as soon as the request is made, whatever UniRate then does.
        GameManager.rate = 1;
        
    }

    /// <summary>
    /// The cast requires Social.Active to be the Google Play Games platform. With any other active
    /// platform it throws InvalidCastException.
    /// </summary>
    void OnClickRank()
    {
        AudioController.Instance.SoundButtonAll();
        ((GooglePlayGames.PlayGamesPlatform)UnityEngine.Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
    }

    public void AddItemToList(int type, int levelID, int isBoy)
    {
        // CountList is incremented first, so the created item takes the new value. The jewel box
        // count is rerolled as 0, 1 or 2, and every other Information field and current stat is
        // copied from the template. ItemBags.Count is read before the Add.
        GameManager.CountList += 1;
        item = DataController.GetInfoItemBytype(type, levelID, isBoy);
        int countBoxJewel = Random.Range(0, 3);
        Info info = Info.Create(item.Information.levelUpgrade, item.Information.hp, item.Information.attackphy, item.Information.armorphy, item.Information.crit, item.Information.mana, item.Information.attackmagic, item.Information.armormagic, item.Information.dodge, item.Information.coinCost, item.Information.priceSell, item.Information.levelWear, item.Information.priceUpgrade, item.Information.priceBuy, item.Information.name, countBoxJewel,
            item.Information.jewel1, item.Information.jewel2, item.Information.jewel3, item.Information.jewel4);
        ItemController newItem = ItemController.Create(GameManager.CountList, levelID, type, isBoy, info, 0, DataController.ItemBags.Count, item.currentHP, item.currentAtkPhy, item.currentArmorPhy, item.currentCrit, item.currentMana, item.currentAtkmagic, item.currentArmormagic, item.currentDodge);
        DataController.ItemBags.Add(newItem);
    }

    public void AddPet(int typeP)
    {
        // Unlike AddItemToList, the pet is created with CountListPet before the increment. With
        // CountListPet 4, the pet gets 4 and the counter becomes 5.
        InfoPet newPet = InfoPet.Create(GameManager.CountListPet, 0, typeP, 0, DataController.PetBags.Count, 0, 0);
        GameManager.CountListPet += 1;
        DataController.PetBags.Add(newPet);
    }
    public void ChangeColortextCoin()
    {
        // Each call starts its own coroutine, so overlapping calls each turn the label white 0.25
        // seconds after they began.
        StartCoroutine(ChangeCoin());
    }

    public void ChangeColortextDiamond()
    {
        StartCoroutine(ChangeDiamond());
    }
    IEnumerator ChangeCoin()
    {
        // The label turns red for 0.25 seconds of scaled time, then returns to white.
        textMeshcoin.color = new Color(1, 0, 0, 1);
        yield return new WaitForSeconds(0.25f);
        textMeshcoin.color = new Color(1, 1,1, 1);
    }

    IEnumerator ChangeDiamond()
    {
        textMeshDiamond.color = new Color(1, 0, 0, 1);
        yield return new WaitForSeconds(0.25f);
        textMeshDiamond.color = new Color(1, 1, 1, 1);
    }


    /// <summary>
    /// These are scratch fields for setTextInfoBoyGirl. They hold item sums, computed totals (crr*)
    /// and percentage bonuses (Increase*) from jewels and pets, and are used for the boy first and
    /// then the girl.
    /// </summary>
    ItemController item;
    int attackPhy = 0;
    int armorPhy = 0;
    int mana = 0;
    int attackmagic = 0;
    int armormagic = 0;
    int dodge = 0;

    int crratkPhy = 0;
    int crrarmorPhy = 0;
    int crrmana = 0;
    int crratkmagic = 0;
    int crrarmormagic = 0;
    int crrdodge = 0;

    int IncreaseatkPhy = 0;
    int IncreasearmorPhy = 0;
    int Increasemana = 0;
    int Increaseatkmagic = 0;
    int Increasearmormagic = 0;
    int Increasedodge= 0;

    int countPageItem;
    int maxPageItem;

    float hp = 0;
    float crit = 0;
    float crrHp = 0;
    float crrCrit = 0;
    float Increasehp = 0;
    float IncreaseCrit = 0;
    float lifeSteal = 0;

    ItemController itemAllGirl;
    ItemController itemAllBoy;
    InfoPet infoPB;
    InfoPet infoPG;

    /// <summary>
    /// Holds the jewel ids in the current item's four slots. The value -1 matches no bonus case.
    /// </summary>
    int[] ItemJewel = { -1, -1, -1, -1 };

    // The totals and bonuses are summed afresh for each hero.
    void ResetInfo()
    {
        // The crr* totals are not cleared here because setTextInfoBoyGirl assigns every one of
        // them before reading it.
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
        Increasedodge = 0;
        IncreaseCrit = 0;
        lifeSteal = 0;

        for (int i = 0; i < 4; i++)
        {
            ItemJewel[i] = -1;
        }
    }

    /// <summary>
    /// Works in three stages per hero. First it sums the items in slots 0..5 of indexItemBoy or
    /// indexItemGirl (-1 means empty) and collects their jewel percentages. Next it takes a pet
    /// bonus from slot 6. Finally it adds level and IJewel terms, applies the percentages with
    /// truncation, and writes the results to GameManager.
    /// </summary>
    public void setTextInfoBoyGirl()
    {
        ResetInfo();

        for (int i = 0; i < 6; i++)
        {
            if (GameManager.indexItemBoy[i] != -1)
            {
                itemAllBoy = DataController.GetListItemByID(GameManager.indexItemBoy[i]);

                hp += itemAllBoy.Information.hp;
                attackPhy += itemAllBoy.Information.attackphy;
                armorPhy += itemAllBoy.Information.armorphy;
                crit += itemAllBoy.Information.crit;
                mana += itemAllBoy.Information.mana;
                attackmagic += itemAllBoy.Information.attackmagic;
                armormagic += itemAllBoy.Information.armormagic;
                dodge += itemAllBoy.Information.dodge;
                // The jewels are read from the current item and applied immediately in the loop
                // below, so each item contributes its own four.
                ItemJewel[0] = itemAllBoy.Information.jewel1;
                ItemJewel[1] = itemAllBoy.Information.jewel2;
                ItemJewel[2] = itemAllBoy.Information.jewel3;
                ItemJewel[3] = itemAllBoy.Information.jewel4;

                for(int j = 0; j < 4; j++)
                {
                    // Ids 0, 3 and 6 add 1, 2 and 3 percent dodge, ids 1, 4 and 7 add mana, and
                    // ids 2, 5 and 8 add both attacks. Ids 6..8 also add 0.5 lifeSteal. For
                    // example, jewels 5, 8, -1, -1 give +5 percent attack and lifeSteal 0.5.
                    switch (ItemJewel[j])
                    {
                        case 0:
                            Increasedodge += 1;
                            break;
                        case 1:
                            Increasemana += 1;
                            break;
                        case 2:
                            IncreaseatkPhy += 1;
                            Increaseatkmagic += 1;
                            break;
                        case 3:
                            Increasedodge += 2;
                            break;
                        case 4:
                            Increasemana += 2;
                            break;
                        case 5:
                            IncreaseatkPhy += 2;
                            Increaseatkmagic += 2;
                            break;
                        case 6:
                            Increasedodge += 3;
                            lifeSteal += 0.5f;
                            break;
                        case 7:
                            Increasemana += 3;
                            lifeSteal += 0.5f;
                            break;
                        case 8:
                            IncreaseatkPhy += 3;
                            Increaseatkmagic += 3;
                            lifeSteal += 0.5f;
                            break;
                    }
                }

            }


        }

        // Pet bonuses are assigned, not added, but they touch only armor, hp and crit, which no
        // jewel case changes, so nothing from the jewels is lost. Type 0 affects both armors, type
        // 1 hp and type 3 crit, each 15 at levelID 0 and 20 otherwise. Any other type gives
        // nothing.
        if (GameManager.indexItemBoy[6] != -1)
        {
            infoPB = DataController.GetPetsByID(GameManager.indexItemBoy[6]);
            switch (infoPB.typePet)
            {
                case 0:
                    if (infoPB.levelID == 0)
                    {
                        IncreasearmorPhy = 15;
                        Increasearmormagic = 15;
                    }
                    else
                    {
                        IncreasearmorPhy = 20;
                        Increasearmormagic = 20;
                    }
                    break;
                case 1:
                    if (infoPB.levelID == 0)
                    {
                        Increasehp = 15;
                    }
                    else
                    {
                        Increasehp = 20;
                    }
                    break;
                case 3:
                    if (infoPB.levelID == 0)
                    {
                        IncreaseCrit = 15;
                    }
                    else
                    {
                        IncreaseCrit = 20;
                    }
                    break;
            }
        }

        // Skill 0 adds a flat 600 plus 200 per level to HP once learned, and skill 2 adds 150 plus
        // 10 per level to crit. IJewelBoy is read in pairs, where index k and k + 8 raise the same
        // stat and the second gives three times as much (HP gets 50 and 150).
        if (GameManager.levelSkillBoy[0] > 0)
        {
            crrHp = (int)hp + (GameManager.lvBoy - 1) * 120 + 600 + GameManager.IJewelBoy[0] * 50 + GameManager.IJewelBoy[8] * 150 + 600 + GameManager.levelSkillBoy[0] * 200;
        }
        else
        {
            crrHp = (int)hp + (GameManager.lvBoy - 1) * 120 + 600 + GameManager.IJewelBoy[0] * 50 + GameManager.IJewelBoy[8] * 150;
        }
        // At lvBoy 1 with nothing equipped, these give 600 HP, 120 physical and 44 magic attack,
        // 52 and 19 armor, 150 mana, 10 crit and 6 dodge.
        crratkPhy = attackPhy + (GameManager.lvBoy - 1) * 24 + 120 + GameManager.IJewelBoy[2] * 5 + GameManager.IJewelBoy[10] * 15;
        crrarmorPhy = armorPhy + (GameManager.lvBoy - 1) * 9 + 52 + GameManager.IJewelBoy[3] * 2 + GameManager.IJewelBoy[11] * 6;
        crrmana = mana + (GameManager.lvBoy - 1) * 15 + 150 + GameManager.IJewelBoy[1] * 50 + GameManager.IJewelBoy[9] * 150;
        crratkmagic = attackmagic + (GameManager.lvBoy - 1) * 8 + 44 + GameManager.IJewelBoy[4] * 5 + GameManager.IJewelBoy[12] * 15;
        crrarmormagic = armormagic + (GameManager.lvBoy - 1) * 3 + 19 + GameManager.IJewelBoy[5] * 2 + GameManager.IJewelBoy[13] * 6;
        if (GameManager.levelSkillBoy[2] > 0)
        {
            crrCrit = crit + 10f + GameManager.IJewelBoy[6] * 2 + GameManager.IJewelBoy[14] * 6 + 150f + GameManager.levelSkillBoy[2] * 10;
        }
        else
        {
            crrCrit = crit + 10f + GameManager.IJewelBoy[6] * 2 + GameManager.IJewelBoy[14] * 6;
        }
        crrdodge = dodge + 6 + GameManager.IJewelBoy[7] + GameManager.IJewelBoy[15] * 3;

        // Integer division truncates here. For example, 150 physical attack with a 3 percent bonus
        // gains 4 rather than 4.5, giving 154. The float stats cast their bonus to int as well, so
        // 1000 HP with 15 percent becomes 1150.
        crratkPhy = crratkPhy + (crratkPhy * IncreaseatkPhy) / 100;
        crratkmagic = crratkmagic + (crratkmagic * Increaseatkmagic) / 100;
        crrarmormagic = crrarmormagic + (crrarmormagic * Increasearmormagic) / 100;
        crrarmorPhy = crrarmorPhy + (crrarmorPhy * IncreasearmorPhy) / 100;
        crrmana = crrmana + (crrmana * Increasemana) / 100;
        crrCrit = crrCrit + (int)(crrCrit * IncreaseCrit / 100f);
        crrHp = crrHp + (int)(crrHp * Increasehp / 100f);
        crrdodge = crrdodge + (int)(crrdodge * Increasedodge / 100f);

        GameManager.HpBoy = crrHp;
        GameManager.AtkPhyBoy = crratkPhy;
        GameManager.DefPhyBoy = crrarmorPhy;
        GameManager.AtkMGBoy = crratkmagic;
        GameManager.DefMGBoy = crrarmormagic;
        GameManager.ManaBoy = crrmana;
        GameManager.DodgeBoy = crrdodge;
        GameManager.CritBoy = crrCrit;
        GameManager.BonusLifestealBoy = lifeSteal;

        // Clears the boy's sums and bonuses so the girl starts from zero. Without this, her totals
        // would include his items and jewels.
        ResetInfo();

        for (int i = 0; i < 6; i++)
        {
            if (GameManager.indexItemGirl[i] != -1)
            {
                itemAllGirl = DataController.GetListItemByID(GameManager.indexItemGirl[i]);
                
                hp += itemAllGirl.Information.hp;
                attackPhy += itemAllGirl.Information.attackphy;
                armorPhy += itemAllGirl.Information.armorphy;
                crit += itemAllGirl.Information.crit;
                mana += itemAllGirl.Information.mana;
                attackmagic += itemAllGirl.Information.attackmagic;
                armormagic += itemAllGirl.Information.armormagic;
                dodge += itemAllGirl.Information.dodge;
                ItemJewel[0] = itemAllGirl.Information.jewel1;
                ItemJewel[1] = itemAllGirl.Information.jewel2;
                ItemJewel[2] = itemAllGirl.Information.jewel3;
                ItemJewel[3] = itemAllGirl.Information.jewel4;
                for (int j = 0; j < 4; j++)
                {
                    switch (ItemJewel[j])
                    {
                        case 0:
                            Increasedodge += 1;
                            break;
                        case 1:
                            Increasemana += 1;
                            break;
                        case 2:
                            IncreaseatkPhy += 1;
                            Increaseatkmagic += 1;
                            break;
                        case 3:
                            Increasedodge += 2;
                            break;
                        case 4:
                            Increasemana += 2;
                            break;
                        case 5:
                            IncreaseatkPhy += 2;
                            Increaseatkmagic += 2;
                            break;
                        case 6:
                            Increasedodge += 3;
                            lifeSteal += 0.5f;
                            break;
                        case 7:
                            Increasemana += 3;
                            lifeSteal += 0.5f;
                            break;
                        case 8:
                            IncreaseatkPhy += 3;
                            Increaseatkmagic += 3;
                            lifeSteal += 0.5f;
                            break;
                    }
                }
            }
        }

        if (GameManager.indexItemGirl[6] != -1)
        {
            infoPG = DataController.GetPetsByID(GameManager.indexItemGirl[6]);
            switch (infoPG.typePet)
            {
                case 0:
                    if (infoPG.levelID == 0)
                    {
                        IncreasearmorPhy = 15;
                        Increasearmormagic = 15;
                    }
                    else
                    {
                        IncreasearmorPhy = 20;
                        Increasearmormagic = 20;
                    }
                    break;
                case 1:
                    if (infoPG.levelID == 0)
                    {
                        Increasehp = 15;
                    }
                    else
                    {
                        Increasehp = 20;
                    }
                    break;
                case 3:
                    if (infoPG.levelID == 0)
                    {
                        IncreaseCrit = 15;
                    }
                    else
                    {
                        IncreaseCrit = 20;
                    }
                    break;
            }
        }

        // The girl has her own per-level and base values and no skill terms. At lvGirl 1 with
        // nothing equipped, she has 600 HP, 46 physical and 142 magic attack, 18 and 55 armor, 180
        // mana, 6 crit and 10 dodge.
        crrHp = (int)hp + (GameManager.lvGirl - 1) * 120 + 600 + GameManager.IJewelGirl[0] * 50 + GameManager.IJewelGirl[8] * 150;
        crratkPhy = attackPhy + (GameManager.lvGirl - 1) * 5 + 46 + GameManager.IJewelGirl[2] * 5 + GameManager.IJewelGirl[10] * 15;
        crrarmorPhy = armorPhy + (GameManager.lvGirl - 1) * 2 + 18 + GameManager.IJewelGirl[3] * 2 + GameManager.IJewelGirl[11] * 6;
        crrmana = mana + (GameManager.lvGirl - 1) * 36 + 180 + GameManager.IJewelGirl[1] * 50 + GameManager.IJewelGirl[9] * 150;
        crratkmagic = attackmagic + (GameManager.lvGirl - 1) * 29 + 142 + GameManager.IJewelGirl[4] * 5 + GameManager.IJewelGirl[12] * 15;
        crrarmormagic = armormagic + (GameManager.lvGirl - 1) * 12 + 55 + GameManager.IJewelGirl[5] * 2 + GameManager.IJewelGirl[13] * 6;
        crrCrit = crit + 6f + GameManager.IJewelGirl[6] * 2 + GameManager.IJewelGirl[14] * 6;
        crrdodge = dodge + 10 + GameManager.IJewelGirl[7] + GameManager.IJewelGirl[15] * 3;

        crratkPhy = crratkPhy + (crratkPhy * IncreaseatkPhy) / 100;
        crratkmagic = crratkmagic + (crratkmagic * Increaseatkmagic) / 100;
        crrarmormagic = crrarmormagic + (crrarmormagic * Increasearmormagic) / 100;
        crrarmorPhy = crrarmorPhy + (crrarmorPhy * IncreasearmorPhy) / 100;
        crrmana = crrmana + (crrmana * Increasemana) / 100;
        crrCrit = crrCrit + (int)(crrCrit * IncreaseCrit / 100f);
        crrHp = crrHp + (int)(crrHp * Increasehp / 100f);
        crrdodge = crrdodge + (int)(crrdodge * Increasedodge / 100f);

        GameManager.HpGirl = crrHp;
        GameManager.AtkPhyGirl = crratkPhy;
        GameManager.DefPhyGirl = crrarmorPhy;
        GameManager.AtkMGGirl = crratkmagic;
        GameManager.DefMGGirl = crrarmormagic;
        GameManager.ManaGirl = crrmana;
        GameManager.DodgeGirl = crrdodge;
        GameManager.CritGirl = crrCrit;
        GameManager.BonusLifestealGirl = lifeSteal;
    }

    void OnclickAddCoin()
    {
        // idShop 1 is set before the board is created. Unlike SetBtnLower(3), this plays no button
        // sound and leaves the tutorial pointer in place.
        GameManager.idShop = 1;
        GameObject board = Instantiate(Resources.Load("MenuShop/" + 3)) as GameObject;
        board.GetComponent<ShopController>().MenuShopCon = this.gameObject;
        board.transform.parent = pointMid;
        board.transform.localPosition = Vector3.zero;
    }

    void OnclickAddDiamond()
    {
        GameManager.idShop = 2;
        GameObject board = Instantiate(Resources.Load("MenuShop/" + 3)) as GameObject;
        board.GetComponent<ShopController>().MenuShopCon = this.gameObject;
        board.transform.parent = pointMid;
        board.transform.localPosition = Vector3.zero;
    }
}
