/*
 * Squashes and stretches this object in repeating bursts of eight yoyo steps, X toward 0.8 and Y
 * toward 1.1, with a one-second pause between bursts.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Nhun : MonoBehaviour {

	// Use this for initialization
	void Start () {
		this.transform.DOScaleX (0.8f, 0.15f).SetEase (Ease.Linear).SetLoops (8, LoopType.Yoyo);
		// The even loop count returns each burst to the starting scale; only the Y tween chains to
		// the next burst.
		this.transform.DOScaleY (1.1f, 0.15f).SetEase(Ease.Linear).SetLoops (8, LoopType.Yoyo).OnComplete (After);
	}

	private void After() {
		StartCoroutine (AfterScale ());
	}

	IEnumerator AfterScale() {
		yield return new WaitForSeconds (1f);
		this.transform.DOScaleX (0.8f, 0.15f).SetEase (Ease.Linear).SetLoops (8, LoopType.Yoyo);
		this.transform.DOScaleY (1.1f, 0.15f).SetEase (Ease.Linear).SetLoops (8, LoopType.Yoyo).OnComplete (After);
	}
}
