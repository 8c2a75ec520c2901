/*
 * Runs a map skill button that only VIP players can use. A non-VIP tap shows a toast, and a
 * clipped overlay sprite stays visible over the button. A VIP tap fires the skill and starts a
 * 30-second cooldown. During the cooldown the button's collider is off and the overlay shrinks
 * away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillMapController : MonoBehaviour
{
	public tk2dClippedSprite clipSkill;
	public UIGamePlayController _UIGamePlay;
	// Start is called before the first frame update
	void Start()
	{
		if (GameManager.isVIP)
		{
			clipSkill.gameObject.SetActive(false);
		}
        else
        {
			clipSkill.gameObject.SetActive(true);
        }
	}

	void UseSkill()
	{
		if (GameManager.isVIP)
		{
			_UIGamePlay.OnclickSkillMap();
			StartCoroutine(CooldownBox(30));
		}
        else
        {
			_UIGamePlay.ShowToast();
		}
	}
	/// <summary>
	/// Takes 100 steps of _time/100 seconds each; with 30 that is 0.3 s per step. The clip rect's y
	/// falls from 0 to -1, so at 15 s half of the overlay is still shown. Disabling the BoxCollider
	/// blocks taps until the loop ends.
	/// </summary>
	IEnumerator CooldownBox(float _time)
	{
		var t = 0f;
		GetComponent<BoxCollider>().enabled = false;
		clipSkill.gameObject.SetActive(true);
		while (t < _time)
		{
			yield return new WaitForSeconds(_time / 100);
			t += _time / 100;
			clipSkill.ClipRect = new Rect(0, -t / _time, 1, 1);
		}
		clipSkill.gameObject.SetActive(false);
		GetComponent<BoxCollider>().enabled = true;
	}
}
