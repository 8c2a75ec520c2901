/*
 * Starts an in-app purchase: the clicked button's index picks the store product id passed to
 * InappController.Buy, then a success dialog is spawned with BigType 2 and the index as type.
 */
using UnityEngine;

public class ShopDiamonController : MonoBehaviour {
	public ShopController shopCon;

	void OnclickBuyDiamon(tk2dUIItem  uiitem)
	{
		AudioController.Instance.SoundButtonAll ();
		int pos=uiitem.gameObject.GetComponent<IndexController>().index;
		switch (pos) {
		case 0:
			InappController.Buy("com.mirorex.soulwarriors.gold.60");

			break;
		case 1:
			InappController.Buy ("com.mirorex.soulwarriors.gold.350");
			break;
		case 2:
			InappController.Buy ("com.mirorex.soulwarriors.gold.800");
			break;
		case 3:
			InappController.Buy ("com.mirorex.soulwarriors.gold.1800");
			break;
		}
		// Runs after the switch for every index, including one with no matching case.
		Loadresource (pos);

	}
	void Loadresource(int typeP){
		GameObject dialogCon = Instantiate (Resources.Load ("MenuShop/DialogSuccess"), transform.position, Quaternion.identity) as GameObject;
		dialogCon.GetComponent<DialogSuccessController> ().BigType = 2;
		dialogCon.GetComponent<DialogSuccessController> ().type = typeP;
	}
}
