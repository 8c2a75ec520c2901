/*
 * Shows a popup board where the player spends 100 of GameManager.numberSlender or numberCandy on a
 * type-5 item. The board grows from a tenth of its size on Start and shrinks back before
 * destroying itself on close. Each successful purchase runs AddItemToList, which builds the item
 * from DataController's template and appends it to ItemBags. The two counters are then redrawn.
 */
using DG.Tweening;
using UnityEngine;

public class ChangeCharacterController : MonoBehaviour {

    public GameObject board;
    public tk2dTextMesh textMeshCandy, textMeshSlender;
    // Use this for initialization
    void Start () {

        // Starting at 0.1 lets the DOScale below grow the board to full size over 0.25 seconds.
        board.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        board.transform.DOScale(Vector3.one, 0.25f).SetEase(Ease.Linear);
        SettextCandyAndSlender();
    }
	
    public void OnclickClose()
    {
        AudioController.Instance.SoundButtonAll();
        // Destroy is chained through OnComplete so the shrink finishes before the GameObject is
        // removed.
        board.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0.25f).SetEase(Ease.Linear).OnComplete(Delete);
    }

    void SettextCandyAndSlender()
    {
        textMeshCandy.text = GameManager.numberCandy.ToString();
        textMeshCandy.Commit();

        textMeshSlender.text = GameManager.numberSlender.ToString();
        textMeshSlender.Commit();
    }

    void Delete()
    {
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Indexes 0 and 1 spend numberSlender and give levelID 0, while 2 and 3 spend numberCandy and
    /// give levelID 1. Even indexes pass isBoy 0 and odd ones pass 1. For example, index 3 with
    /// numberCandy 150 leaves 50 and adds item (5, 1, 1). With less than 100, nothing is bought.
    /// </summary>
    void OnclickChangeCharacter(tk2dUIItem uiitem)
    {
        AudioController.Instance.SoundButtonAll();
        int index = uiitem.gameObject.GetComponent<IndexController>().index;
        switch (index)
        {
            case 0:
                if(GameManager.numberSlender >= 100)
                {
                    GameManager.numberSlender -= 100;
                    AddItemToList(5, 0, 0);
                }
                break;

            case 1:
                if (GameManager.numberSlender >= 100)
                {
                    GameManager.numberSlender -= 100;
                    AddItemToList(5, 0, 1);
                }
                break;

            case 2:
                if (GameManager.numberCandy >= 100)
                {
                    GameManager.numberCandy -= 100;
                    AddItemToList(5, 1, 0);
                }
                break;
            case 3:
                if (GameManager.numberCandy >= 100)
                {
                    GameManager.numberCandy -= 100;
                    AddItemToList(5, 1, 1);
                }
                break;
        }
        // The labels refresh even when no purchase happened.
        SettextCandyAndSlender();
    }

    ItemController item;
    /// <summary>
    /// CountList is bumped before Create, so the new item receives the incremented value. The jewel
    /// box count is rerolled with Random.Range(0, 3), giving 0, 1 or 2, while the other stats are
    /// copied from the template. ItemBags.Count is read before the Add.
    /// </summary>
    public void AddItemToList(int type, int levelID, int isBoy)
    {
        GameManager.CountList += 1;
        item = DataController.GetInfoItemBytype(type, levelID, isBoy);
        int countBoxJewel = Random.Range(0, 3);
        Info info = Info.Create(item.Information.levelUpgrade, item.Information.hp, item.Information.attackphy, item.Information.armorphy, item.Information.crit, item.Information.mana, item.Information.attackmagic, item.Information.armormagic, item.Information.dodge, item.Information.coinCost, item.Information.priceSell, item.Information.levelWear, item.Information.priceUpgrade, item.Information.priceBuy, item.Information.name, countBoxJewel,
            item.Information.jewel1, item.Information.jewel2, item.Information.jewel3, item.Information.jewel4);
        ItemController newItem = ItemController.Create(GameManager.CountList, levelID, type, isBoy, info, 0, DataController.ItemBags.Count,item.currentHP,
        item.currentAtkPhy,
        item.currentArmorPhy,
        item.currentCrit,
        item.currentMana,
        item.currentAtkmagic,
        item.currentArmormagic,
        item.currentDodge);
        DataController.ItemBags.Add(newItem);
    }
}
