/*
 * Opens a tabbed shop panel with a grow tween and first shows the tab stored in
 * GameManager.idShop. Tab buttons switch tabs, and closing shrinks the panel before destroying it.
 * Coin and diamond calls are forwarded to the MenuShopController on MenuShopCon.
 */
using UnityEngine;
using DG.Tweening;

public class ShopController : MonoBehaviour
{
    public GameObject MenuShopCon;
    public GameObject board;

    public GameObject[] systemShopAll;

    public GameObject[] btnOn;
    public GameObject[] btnOFF;

    void Start(){
        board.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        board.transform.DOScale(Vector3.one, 0.25f).SetEase(Ease.Linear);
        SetBtnShop(GameManager.idShop);
    }

    public void OnclickClose()
    {
        AudioController.Instance.SoundButtonAll();
        // Delete runs from OnComplete, so the panel is removed only after the 0.25 s shrink
        // finishes.
        board.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0.25f).SetEase(Ease.Linear).OnComplete(Delete);
    }
    void Delete()
    {
        Destroy(gameObject);
    }
    void OnclickBtnShop(tk2dUIItem uiitem)
    {
        AudioController.Instance.SoundButtonAll();
        int index = uiitem.gameObject.GetComponent<IndexController>().index;
        SetBtnShop(index);
    }

    /// <summary>
    /// Only the tab whose index equals idShop is shown, with its on-button; every other tab shows
    /// its off-button. An out-of-range idShop hides all tabs. btnOn and btnOFF use the same index
    /// i, so they need at least as many entries as systemShopAll.
    /// </summary>
    private void SetBtnShop(int idShop)
    {
        for (int i = 0; i < systemShopAll.Length; i++)
        {
            if (i == idShop)
            {
                btnOn[i].SetActive(true);
                btnOFF[i].SetActive(false);
                systemShopAll[i].SetActive(true);
            }
            else
            {
                btnOn[i].SetActive(false);
                btnOFF[i].SetActive(true);
                systemShopAll[i].SetActive(false);
            }
        }
    }

    public void cgCoin()
    {
        MenuShopCon.GetComponent<MenuShopController>().ChangeColortextCoin();
    }

    public void cgDiamond()
    {
        MenuShopCon.GetComponent<MenuShopController>().ChangeColortextDiamond();
    }
}
