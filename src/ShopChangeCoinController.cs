/*
 * Trades diamonds for coin: the clicked button's index picks a price and coin amount, then a
 * success dialog is spawned and coin missions are updated; too few diamonds calls
 * shopCon.cgDiamond instead.
 */
using UnityEngine;

public class ShopChangeCoinController : MonoBehaviour {
	public ShopController shopCon;
	/// <summary>
	/// Diamond prices by button index; index 2 costs 600 diamonds for 630000 coin.
	/// </summary>
	int[] price={50,100,600,1500};

	void OnclickBuyCoin(tk2dUIItem  uiitem)
	{
		AudioController.Instance.SoundButtonAll ();
		int pos=uiitem.gameObject.GetComponent<IndexController>().index;
		if(GameManager.totalDiamon >= price[pos])
		{
			GameManager.totalDiamon -= price[pos];
			switch (pos) {
			case 0:
				GameManager.totalCoin += 40000;
				break;
			case 1:
				GameManager.totalCoin +=100000;
				break;
			case 2:
				GameManager.totalCoin += 630000;
				break;
			case 3:
				GameManager.totalCoin+= 1600000;
				break;
			}
			Loadresource (pos);
			// Runs after the coin is added, so missions 6 to 9 record the new total.
			CheckMissisonCoin ();
		}else
		{
			shopCon.cgDiamond ();
		}

	}
	void CheckMissisonCoin(){
		for(int i=6;i<10;i++)
		{
			if(GameManager.totalCoin > GameManager.progressMision[i])
			{
				GameManager.progressMision[i] = GameManager.totalCoin;
			}
		}
	}
	void Loadresource(int typeP){
		GameObject dialogCon = Instantiate (Resources.Load ("MenuShop/DialogSuccess"), transform.position, Quaternion.identity) as GameObject;
		// BigType 1 with type set to the button index.
		dialogCon.GetComponent<DialogSuccessController> ().BigType = 1;
		dialogCon.GetComponent<DialogSuccessController> ().type = typeP;
	}
}
