/*
 * Starts one DOTween animation on this object at Start, picked by type: a spin, an endless yoyo
 * move, or a one-off rise that destroys the object when it finishes.
 */
using UnityEngine;
using DG.Tweening;

public class HammerRotate : MonoBehaviour {

	public int type;

	// Use this for initialization
	void Start () {
		if(type == 0) {
			this.transform.DORotate(new Vector3(0f, 0f, 360f), 0.5f, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
		} else if (type == 1) {
			// The DOMoveY cases offset from the current world position, while the DOLocalMove
			// cases target fixed local values.
			this.transform.DOMoveY(this.transform.position.y - 0.4f, 0.8f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
		} else if (type == 2) {
			// Only type 2 ends, rising one unit with sharp acceleration before deletion; any type
			// outside 0–6 animates nothing.
			this.transform.DOMoveY(this.transform.position.y + 1.0f, 2.5f).SetEase(Ease.InExpo).OnComplete(DeleteMyseft);
		} else if (type == 3) {
			this.transform.DOLocalMoveY(0.3f, 0.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
		} else if (type == 4) {
			this.transform.DOLocalMoveX(4f, 1f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
		} else if (type == 5) {
			this.transform.DOLocalMoveY(-0.25f, 0.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
		} else if (type == 6) {
			this.transform.DOLocalMoveY(0, 1.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
		}
	}

	private void DeleteMyseft() {
		Destroy (this.gameObject);
	}
}
