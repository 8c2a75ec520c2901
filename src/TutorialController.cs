/*
 * Steps a guided tutorial one tap at a time. GameManager.Tutorial holds the stage and
 * GameManager.TutorialNoSave the step within it. Each tap on the hand matches the exact pair,
 * advances it, and calls the handler the player would have pressed on a component of _target.
 * CloseBox is a coroutine that turns the tap collider off for a short time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialController : MonoBehaviour {
	/// <summary>
	/// Must carry the component the current step calls; branches fetch different ones, such as
	/// MenuShopController, BagController or SkillController.
	/// </summary>
	public GameObject _target;
	public BoxCollider _box;

	/// <summary>
	/// The branches form an else-if chain, so a tap that moves the pair onto another branch's
	/// values still runs only one step. A pair that matches no branch does nothing.
	/// </summary>
	void OnclickHandtutorial()
	{
        if(GameManager.Tutorial==0 && GameManager.TutorialNoSave==0)
        {
            
            GameManager.TutorialNoSave++;
            _target.GetComponent<MenuShopController>().OnclickMap1();
        }else

        if (GameManager.Tutorial == 0 && GameManager.TutorialNoSave == 1)
        {

            GameManager.TutorialNoSave++;
            _target.GetComponent<BattleController>().Onclickbattle();
        }
        else
        if (GameManager.Tutorial == 1 && GameManager.TutorialNoSave == 0)
        {
            GameManager.TutorialNoSave++;
            _target.GetComponent<MenuShopController>().SetBtnLower(4);
        }
        else
        if (GameManager.Tutorial == 1 && GameManager.TutorialNoSave == 1)
        {
            // Stage 1 ends with the step parked at 10, so the next tap takes the stage 2, step 10
            // branch, which closes the shop and resets the step to 0.
            GameManager.TutorialNoSave = 10;
            GameManager.Tutorial++;
            _target.GetComponent<SystemItemRefreshController>().OnclickbuyArmor();
        }
        else
        if (GameManager.Tutorial == 2 && GameManager.TutorialNoSave == 10)
        {
            GameManager.TutorialNoSave = 0;
            _target.GetComponent<SystemItemRefreshController>().OnclickClose();
        }
        else
        if (GameManager.Tutorial == 2 && GameManager.TutorialNoSave == 0)
        {
            GameManager.TutorialNoSave++;
            _target.GetComponent<MenuShopController>().OnclickBag();
        }
        else
        if (GameManager.Tutorial == 2 && GameManager.TutorialNoSave == 1)
        {
            GameManager.TutorialNoSave++;
            _target.GetComponent<InfoItemController>().OnclickItem();

        }
        else
        if (GameManager.Tutorial == 2 && GameManager.TutorialNoSave == 2)
        {
            // Stage 3 begins at step 1, not 0, so the next tap goes straight to Setbtn(1).
            GameManager.TutorialNoSave = 1;
            GameManager.Tutorial++;
            _target.GetComponent<DialogInfomationController>().OnclickEquip();
        }
        else

        if (GameManager.Tutorial == 3 && GameManager.TutorialNoSave == 0)
        {
            GameManager.TutorialNoSave++;
            _target.GetComponent<MenuShopController>().OnclickBag();
        }
        else
        if (GameManager.Tutorial == 3 && GameManager.TutorialNoSave == 1)
        {
            GameManager.TutorialNoSave++;
            _target.GetComponent<BagController>().Setbtn(1);

        }
        else
        if (GameManager.Tutorial == 3 && GameManager.TutorialNoSave == 2)
        {
            GameManager.TutorialNoSave++;
            _target.GetComponent<InfoItemController>().OnclickItem();
            
        }
        else
        if (GameManager.Tutorial == 3 && GameManager.TutorialNoSave == 3)
        {
            // Steps 9 and then 10 at stage 4 give two more taps, equip and close bag, before the
            // step returns to 0.
            GameManager.TutorialNoSave = 9;
            GameManager.Tutorial++;
            _target.GetComponent<DialogInfomationController>().OnclickUpgradeItem();
        }
        else if(GameManager.Tutorial==4 && GameManager.TutorialNoSave == 9)
        {
            GameManager.TutorialNoSave++;
            _target.GetComponent<DialogInfomationController>().OnclickEquip();
        }
        else
        if (GameManager.Tutorial == 4 && GameManager.TutorialNoSave == 10)
        {
            GameManager.TutorialNoSave = 0;
            _target.GetComponent<BagController>().OnclickClose();
        }
        else


        if (GameManager.Tutorial==4 && GameManager.TutorialNoSave==0)
        {
            GameManager.TutorialNoSave++;
            _target.GetComponent<MenuShopController>().SetBtnLower(0);
        }else
        if (GameManager.Tutorial == 4 && GameManager.TutorialNoSave == 1)
        {
            GameManager.TutorialNoSave = 10;
            GameManager.Tutorial++;
            _target.GetComponent<SkillController>().BuySkillBoy(1);
        }
        else
        if (GameManager.Tutorial == 5 && GameManager.TutorialNoSave == 10)
        {
            GameManager.TutorialNoSave = 0;
            // The close call is skipped when _target or its SkillController is missing, but the
            // step is still reset.
            if (_target!=null && _target.GetComponent<SkillController>()!=null)
            _target.GetComponent<SkillController>().OnclickClose();
        }
        else
        if (GameManager.Tutorial == 5 && GameManager.TutorialNoSave == 0)
        {
            // No branch matches stage 6, so later taps do nothing.
            GameManager.Tutorial++;
            _target.GetComponent<MenuShopController>().OnclickMap1();
        }

    }
    /// <summary>
    /// Turns the collider off for 1.4 seconds and back on; as an iterator it runs only when started
    /// with StartCoroutine.
    /// </summary>
    IEnumerator CloseBox()
    {
        _box.enabled = false;
        yield return new WaitForSeconds(1.4f);
        _box.enabled = true;
    }
}
