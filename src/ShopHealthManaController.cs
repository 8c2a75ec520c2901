/*
 * Sells health and mana bottles for coins or diamonds, and lets a scrollbar set
 * GameManager.percentRecover. On open, the board grows from a tenth of its size, the scrollbar is
 * loaded from the stored percentage, and both labels are written. Each buy press takes the
 * currency, adds bottles and refreshes the counts. When the player can't afford it, the press goes
 * to MenuShopController instead.
 */
using UnityEngine;
using DG.Tweening;

public class ShopHealthManaController : MonoBehaviour
{
    public GameObject MenuShopCon;

    public GameObject board;
    public tk2dTextMesh textMeshMana;
    public tk2dTextMesh textMeshHealth;
    public tk2dTextMesh textMeshPercent;
    public tk2dUIScrollbar scroll;

    /// <summary>
    /// Prices by button index. Entries 0 to 5 are coin prices and entries 6 and 7 are diamond
    /// prices, matching the branch in OnclickBuy.
    /// </summary>
    private int[] price = new int[]{ 450, 900, 4500, 7500, 25000, 35000, 100,150 };
    void Start() {
        board.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        board.transform.DOScale(Vector3.one, 0.25f).SetEase(Ease.Linear);
        // Maps the stored whole percentage onto the scrollbar's 0 to 1 range. For example, 50
        // becomes 0.5, which SettextPercent turns back into 50.
        scroll.Value = GameManager.percentRecover/100f;
        SettextHealthAndMana();
        SettextPercent();
    }
    private void SettextPercent()
    {
        // Writes the truncated percentage back into GameManager from the same expression the label
        // uses, so the two match.
        GameManager.percentRecover = (int)(scroll.Value * 100);
        textMeshPercent.text =(int)(scroll.Value*100) + "%";
        textMeshPercent.Commit();
    }
   
    void SettextHealthAndMana()
    {
        textMeshHealth.text = GameManager.totalbottleHealth.ToString();
        textMeshHealth.Commit();
        textMeshMana.text = GameManager.totalbottleMana.ToString();
        textMeshMana.Commit();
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
    void OnclickBuy(tk2dUIItem uiitem)
    {
        AudioController.Instance.SoundButtonAll();
        int index = uiitem.gameObject.GetComponent<IndexController>().index;
        // Indexes below 6 pay in coins. Even indexes add health and odd indexes add mana, in steps
        // of 600, 6000 and 36000. For example, index 2 costs 4500 coins for 6000 health.
        if(index<6)
        {
            if (GameManager.totalCoin >= price[index])
            {
                GameManager.totalCoin -= price[index];
                switch (index)
                {
                    case 0:
                        GameManager.totalbottleHealth += 600;
                        break;
                    case 1:
                        GameManager.totalbottleMana += 600;
                        break;
                    case 2:
                        GameManager.totalbottleHealth += 6000;
                        break;
                    case 3:
                        GameManager.totalbottleMana += 6000;
                        break;
                    case 4:
                        GameManager.totalbottleHealth += 36000;
                        break;
                    case 5:
                        GameManager.totalbottleMana += 36000;
                        break;
                }
            }
            else
            {
                MenuShopCon.GetComponent<MenuShopController>().ChangeColortextCoin();
            }
        }
        else
        {
            // Indexes 6 and 7 pay in diamonds: 300000 health for 100 diamonds, or 300000 mana for
            // 150.
            if (GameManager.totalDiamon >= price[index])
            {
                GameManager.totalDiamon -= price[index];
                switch (index)
                {
                    case 6:
                        GameManager.totalbottleHealth += 300000;
                        break;
                    case 7:
                        GameManager.totalbottleMana += 300000;
                        break;
                }
            }
            else
            {
                MenuShopCon.GetComponent<MenuShopController>().ChangeColortextDiamond();
            }
        }
        // Runs after both branches, so the counts refresh whether or not the purchase went
        // through.
        SettextHealthAndMana();
    }
}
