/*
 * Endlessly bobs this object between its starting local Y and -0.2.
 */
using UnityEngine;
using DG.Tweening;

public class ImagePetController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		this.transform.DOLocalMoveY(-0.2f, 1.0f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
	}
}
