/*
 * Runs the skill panel, with two tabs of six skills: one for the boy and one for the girl. Each
 * skill is bought once for coins and then shows its level, experience progress and scaled
 * description. Start grows the board and fills the levels and texts from GameManager; when the
 * grow tween ends, it may place a tutorial pointer. Buying sets the skill's level to 1 and
 * rebuilds the level texts. Closing shrinks the board before destroying it and, at tutorial step
 * 5, hands the tutorial back to MenuShopController.
 */
using UnityEngine;
using DG.Tweening;

public class SkillController : MonoBehaviour
{
    public GameObject board;
    public GameObject MenuShopCon;
    public GameObject[] btnSkillON;
    public GameObject[] btnSkillOFF;

    public GameObject[] systemSkill;

    /// <summary>
    /// Tutorial pointer created by tuto. It stays null unless Tutorial was 4 when the grow tween
    /// finished.
    /// </summary>
    GameObject tu;

    public GameObject[] btnBuySkillBoy;
    public GameObject[] btnBuySkillGirl;
    public tk2dTextMesh[] textMeshLevelSkillBoy;
    public tk2dTextMesh[] textMeshLevelSkillGirl;

    public tk2dTextMesh[] textMeshProgressSkillBoy;
    public tk2dTextMesh[] textMeshProgressSkillGirl;

    public tk2dTextMesh[] textMeshDesSkillBoy;
    public tk2dTextMesh[] textMeshDesSkillGirl;

    public tk2dTextMesh[] textMeshnameSkillBoy;
    public tk2dTextMesh[] textMeshnameSkillGirl;
    /// <summary>
    /// Coin price by skill index, shared by the boy and girl skills.
    /// </summary>
    private int[] priceBuySkill = new int[] { 3000, 7000, 15000, 25000, 42000, 70000 };

    /// <summary>
    /// Experience needed per level. The progress text shows the skill's experience over this value
    /// times its current level.
    /// </summary>
    private int[] maxLevelSkillBoy = new int[] { 10, 20, 25, 30, 35, 40 };
    private int[] maxLevelSkillGirl = new int[] { 45, 15, 45, 25, 30, 35 };

    /// <summary>
    /// The description value is the base plus the level times the matching Increase entry.
    /// </summary>
    private int[] baseSkillGirl = new int[] { 100, 160, 350, 500, 550, 1000 };
    private int[] baseSkillBoy = new int[] { 600, 100, 160, 500, 1000, 1500 };

    private int[] IncreaseSkillGirl = new int[] { 10, 40, 50, 100, 150, 200 };
    private int[] IncreaseSkillBoy = new int[] { 200, 20, 10, 50, 100, 150 };


    private string[] DesSkillBoyVN = new string[] {
        "Tăng ",
        "Tấn công liên tục các quái vật cạnh bên gây sát thương cơ bản + ",
        "Tăng ",
        "Triệu hồi một đợt sấm sét gây sát thương cho quái vật trúng phải với lượng sát thương cơ bản + ",
        "Triệu hồi một loạt kiếm từ trên cao bay xuống gây sát thương cho kẻ địch với lượng sát thương cơ bản + ",
        "Triệu hồi các cơn lốc gây sát thương cho kẻ địch trúng phải với lượng sát thương cơ bản + "};
    private string[] DesSkillBoyVNafter = new string[] {
        " máu tối đa",
        " sát thương vật lý",
        " điểm bạo kích",
        " sát thương vật lý",
        " sát thương vật lý",
        " sát thương vật lý"};

    private string[] DesSkillBoyENafter = new string[] {
        " max health",
        " physical damage",
        " crit chance",
        " physical damage",
        " physical damage",
        " physical damage", };

    private string[] DesSkillGirlVN = new string[] {
        "Sau 5 lần tấn công thường sẽ bắn ra một đợt tấn công phép thuật với sát thương gây ra bằng sát thương cơ bản/2 + ",
        "Triệu hồi quả cầu lửa gây sát thương bằng sát thương bằng sát thương cơ bản +  ",
        "Quái vật bị chết bởi các đòn đánh thường sẽ tạo ra 2 viên đạn gấy sát thương bằng sát thương cơ bản +  ",
        "Triệu hồi 1 con rồng băng gây đóng băng quái vật trong 4 giây và gây ra sát thương cơ bản +  ",
        "Triệu hồi 8 cột băng mỗi bên 4 cột gây đóng băng quái vật trong 4s và gây sát thương cơ bản +  ",
        "Gọi cơn bão tuyết gây sát thương cơ bản cho toàn bộ quái vật trên bản đồ +  "};

    private string[] nameSkillBoyVN = new string[] { "Cường Tráng" , "Kiếm Khí", "Bạo Kích", "Sấm Sét", "Thiên Kiếm" , "Phong Thần" };
    private string[] nameSkillGirlVN = new string[] { "Ngũ hành", "Cầu lửa", "Linh hồn", "Hàn Long", "Cột băng", "Bão tuyết" };
    private string[] DesSkillBoyEN = new string[] {
        "Increase ",
        "Attack the monsters around the player: Base attack damage + ",
        "Increase ",
        "Summon some thunderbolt above the monster cause base attack damage + ",
        " Summon rain of sword cause base attack damage + ",
        "Summon some tornado cause base attack damage + "};

    private string[] DesSkillGirlEN = new string[] {
        "After 5 times attack, can get a multiple spell attacks cause base attack damage/2  + ",
        "Summon the fireball cause basic damage + ",
        "The monsters kill by normal attack will create two bullets with base attack damage + ",
        "Summon a frost dragon cause  freezes monsters for 4 seconds and cause base attack damage + ",
        "Summon 8 rays of light cause freezes monsters for 4 seconds and cause base attack damage + ",
        "Cause damage on all monsters in battle by base damage +  "};

    private string[] nameSkillBoyEN = new string[] { "Enhance", "Haunting", "Blaze", "Thunder", "Storm", "Tornado"};
    private string[] nameSkillGirlEN = new string[] { "Pentagon", "Missiles", "Inception", "Dragon", "Wrath", "Frost" };
    public Transform btnClose;

    void Start(){
        board.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        // tuto runs from OnComplete, so the pointer is placed once the board has reached full
        // size.
        board.transform.DOScale(Vector3.one, 0.25f).SetEase(Ease.Linear).OnComplete(tuto);
        SetBtnBuyAndTextLevelSkill();
        SetNameAnDesSkill();
    }
    void tuto(){
        if (GameManager.Tutorial == 4){
            // Loads the "Tutorial" prefab from a Resources folder and parents it to this panel, so
            // it is destroyed along with the panel. It sits at the second boy buy button with z
            // set to -5.
            tu = Instantiate(Resources.Load("Tutorial")) as GameObject;
            tu.transform.parent = transform;
            tu.transform.position = new Vector3(btnBuySkillBoy[1].transform.position.x, btnBuySkillBoy[1].transform.position.y, -5);
            tu.GetComponent<TutorialController>()._target = gameObject;
        }
    }
    private void SetNameAnDesSkill()
    {
        // Loops over the boy level count but also indexes the girl arrays, so both sides need the
        // same number of entries; every text and value array here has six.
        for (int i = 0; i < GameManager.levelSkillBoy.Length; i++)
        {
            // A Vietnamese system language picks the VN text arrays; any other language gets the
            // English ones.
            if (Application.systemLanguage == SystemLanguage.Vietnamese)
            {
                // For example, boy skill 0 at level 3 shows 600 + 3 * 200 = 1200; at level 0 it
                // shows only the base 600.
                textMeshDesSkillBoy[i].text = DesSkillBoyVN[i] + (baseSkillBoy[i] + GameManager.levelSkillBoy[i]*IncreaseSkillBoy[i]) + DesSkillBoyVNafter[i] ;
                textMeshnameSkillBoy[i].text = nameSkillBoyVN[i];
                // For example, girl skill 1 at level 2 shows 160 + 2 * 40 = 240.
                textMeshDesSkillGirl[i].text = DesSkillGirlVN[i] + (baseSkillGirl[i] + GameManager.levelSkillGirl[i] * IncreaseSkillGirl[i]) + " sát thương phép thuật" ;
                textMeshnameSkillGirl[i].text = nameSkillGirlVN[i];
            }
            else
            {
                textMeshDesSkillBoy[i].text = DesSkillBoyEN[i] + (baseSkillBoy[i] + GameManager.levelSkillBoy[i] * IncreaseSkillBoy[i]) + DesSkillBoyENafter[i];
                textMeshnameSkillBoy[i].text = nameSkillBoyEN[i];
                textMeshDesSkillGirl[i].text = DesSkillGirlEN[i] + (baseSkillGirl[i] + GameManager.levelSkillGirl[i] * IncreaseSkillGirl[i]) + " magic damage";
                textMeshnameSkillGirl[i].text = nameSkillGirlEN[i];
            }
        }
    }

    private void SetBtnBuyAndTextLevelSkill()
    {
        for (int i = 0; i < GameManager.levelSkillBoy.Length; i++)
        {
            // Level 0 means not bought. The buy button shows, and the label reads "Lv. 1", the
            // level a purchase grants.
            if(GameManager.levelSkillBoy[i]==0)
            {
                btnBuySkillBoy[i].SetActive(true);
                textMeshLevelSkillBoy[i].text = "Lv. 1";
                textMeshLevelSkillBoy[i].Commit();
                textMeshProgressSkillBoy[i].gameObject.SetActive(false);
            }
            else
            {
                btnBuySkillBoy[i].SetActive(false);
                textMeshLevelSkillBoy[i].text = "Lv. " +GameManager.levelSkillBoy[i].ToString();
                textMeshLevelSkillBoy[i].Commit();
                textMeshProgressSkillBoy[i].gameObject.SetActive(true);
                // For example, boy skill 2 at level 4 with 30 experience shows "30 / 100", since
                // its per-level step is 25.
                textMeshProgressSkillBoy[i].text = GameManager.expLevelSkillBoy[i]+" / "+ (maxLevelSkillBoy[i] * GameManager.levelSkillBoy[i]);
                textMeshProgressSkillBoy[i].Commit();
            }
            if (GameManager.levelSkillGirl[i] == 0)
            {
                btnBuySkillGirl[i].SetActive(true);
                textMeshLevelSkillGirl[i].text = "Lv. 1";
                textMeshLevelSkillGirl[i].Commit();
            }
            else
            {
                btnBuySkillGirl[i].SetActive(false);
                textMeshLevelSkillGirl[i].text = "Lv. " + GameManager.levelSkillGirl[i].ToString();
                textMeshLevelSkillGirl[i].Commit();
                textMeshProgressSkillGirl[i].gameObject.SetActive(true);
                textMeshProgressSkillGirl[i].text = GameManager.expLevelSkillGirl[i]+" / "+ (maxLevelSkillGirl[i]*GameManager.levelSkillGirl[i]);
                textMeshProgressSkillGirl[i].Commit();
            }
        }
    }
    public void OnclickClose()
    {
        AudioController.Instance.SoundButtonAll();
        board.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0.25f).SetEase(Ease.Linear).OnComplete(Delete);
        // At tutorial step 5, the menu's tutorial continues and the pointer, if any, is removed.
        // The board is still destroyed when the tween completes.
        if (GameManager.Tutorial == 5) {
            MenuShopCon.GetComponent<MenuShopController>().tutorial1();
            if (tu != null)
            {
                Destroy(tu);
            }
        }
    }
    void Delete()
    {
        Destroy(gameObject);
    }
    void OnclickBuySkillBoy(tk2dUIItem uiitem)
    {
        AudioController.Instance.SoundButtonAll();
        int index = uiitem.gameObject.GetComponent<IndexController>().index;
        BuySkillBoy(index);
    }
    public void BuySkillBoy(int idb)
    {
        // When the player can't afford it, the level stays 0 and ChangeColortextCoin is called on
        // the menu controller.
        if(GameManager.totalCoin>= priceBuySkill[idb])
        {
            GameManager.totalCoin -= priceBuySkill[idb];
            // Sets the level to 1 rather than raising it. The buy button shows only at level 0,
            // and the refresh below hides it.
            GameManager.levelSkillBoy[idb] = 1;
            SetBtnBuyAndTextLevelSkill();
        }
        else
        {
            MenuShopCon.GetComponent<MenuShopController>().ChangeColortextCoin();
        }
        // Runs whether or not the purchase succeeded. During step 5, the pointer moves to the
        // close button at z -5.
        if (GameManager.Tutorial == 5 && tu != null)
        {
            tu.transform.position = new Vector3(btnClose.position.x, btnClose.position.y, -5);
        }
    }

    void OnclickBuySkillGirl(tk2dUIItem uiitem)
    {
        AudioController.Instance.SoundButtonAll();
        int index = uiitem.gameObject.GetComponent<IndexController>().index;
        // Same flow as BuySkillBoy, without the tutorial step.
        if (GameManager.totalCoin >= priceBuySkill[index])
        {
            GameManager.totalCoin -= priceBuySkill[index];
            GameManager.levelSkillGirl[index] = 1;
            SetBtnBuyAndTextLevelSkill();
        }
        else
        {
            MenuShopCon.GetComponent<MenuShopController>().ChangeColortextCoin();
        }
    }
    void OnclickBtnAll(tk2dUIItem uiitem)
    {
        AudioController.Instance.SoundButtonAll();
        int index = uiitem.gameObject.GetComponent<IndexController>().index;
        // Switches tabs, then rebuilds the level and progress texts.
        SetSkillBoyGirl(index);
        SetBtnBuyAndTextLevelSkill();
    }

    private void SetSkillBoyGirl(int idbtnSkill)
    {
        // Two tabs, boy and girl. Only the one matching idbtnSkill is active and shows its
        // on-button; any other index hides both.
        for (int i = 0; i < 2; i++)
        {
            if (i == idbtnSkill)
            {
                btnSkillON[i].SetActive(true);
                btnSkillOFF[i].SetActive(false);
                systemSkill[i].SetActive(true);
            }
            else
            {
                btnSkillON[i].SetActive(false);
                btnSkillOFF[i].SetActive(true);
                systemSkill[i].SetActive(false);
            }
        }
    }
}
