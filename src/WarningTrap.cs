/*
 * Pulses a warning marker, then swaps it for a trap matched to the current stage.
 */
using UnityEngine;
using DG.Tweening;

public class WarningTrap : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Four yoyo loops of 0.8 s scale to 0.8 and back twice before After runs.
		transform.DOScale (0.8f, 0.8f).SetEase (Ease.Linear).SetLoops (4, LoopType.Yoyo).OnComplete (After);
	}

	void After(){
		// Stages in bands of ten pick Trap1–Trap5, and stages 51–55 map onto the same five, so
		// stage 23 or 53 gives Trap3. Other stages of 50 or more spawn nothing, yet the marker is
		// still destroyed.
		if (GameManager.stage < 10 || GameManager.stage == 51)
			Instantiate (Resources.Load ("Trap/Trap1"), transform.position + new Vector3 (0f, -0.35f, 0f), Quaternion.identity);
		else if (GameManager.stage < 20 || GameManager.stage == 52)
			Instantiate (Resources.Load ("Trap/Trap2"), transform.position + new Vector3 (0.1f, -0.2f, 0f), Quaternion.identity);
		else if (GameManager.stage < 30 || GameManager.stage == 53)
			Instantiate (Resources.Load ("Trap/Trap3"), transform.position + new Vector3 (0f, -0.3f, 0f), Quaternion.identity);
		else if (GameManager.stage < 40 || GameManager.stage == 54)
			Instantiate (Resources.Load ("Trap/Trap4"), transform.position + new Vector3 (0f, -0.3f, 0f), Quaternion.identity);
		else if (GameManager.stage < 50 || GameManager.stage == 55)
			Instantiate (Resources.Load ("Trap/Trap5"), transform.position + new Vector3 (0f, -0.3f, 0f), Quaternion.identity);

		Destroy (gameObject);
	}
}
