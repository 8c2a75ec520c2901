/*
 * After 3 s, then every 10 s, places a warning marker 0.3 above this object until
 * GameManager.isWin is set.
 */
using UnityEngine;

public class XJController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke ("InstanceWarningTrap",3f);
	}

	void InstanceWarningTrap(){
		if (GameManager.isWin) {
			return;
		}
		GameObject temp = Instantiate (Resources.Load ("Trap/WarningTrap")) as GameObject;
		temp.transform.parent = transform;
		temp.transform.localPosition = new Vector3 (0f, 0.3f, 0f);

		if (!GameManager.isWin) {
			Invoke ("InstanceWarningTrap", 10f);
		} else {
			CancelInvoke ("InstanceWarningTrap");
		}
	}

}
