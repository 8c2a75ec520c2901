/*
 * Bounces the boss marker forever: a linear rise to local Y 1.5, then a bouncing drop to 1, each
 * finish starting the other.
 */
using UnityEngine;
using DG.Tweening;

public class MapBossController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		MoveUp ();
	}

	private void MoveUp() {
		this.transform.DOLocalMoveY (1.5f, 0.75f).SetEase(Ease.Linear).OnComplete(MoveDown);
	}

	private void MoveDown() {
		this.transform.DOLocalMoveY (1f, 1.5f).SetEase(Ease.OutBounce).OnComplete(MoveUp);
	}
}
