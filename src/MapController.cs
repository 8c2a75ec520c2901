/*
 * Drives one map button: it locks or unlocks by GameManager.key_stage, pulses while progress lies
 * inside this map, and loads stage selection or endless play on click.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

using System.Collections;

public class MapController : MonoBehaviour {
	public tk2dSprite spriteLOCK;
	public int idMap;
	void Start () 
	{
		// Each map spans ten stages, so idMap 2 unlocks once key_stage reaches 20 and pulses while
		// it is 20 to 29.
		if(GameManager.key_stage >= idMap * 10)
		{
			spriteLOCK.SetSprite("UnLock");
			GetComponent<BoxCollider> ().enabled = true;
		}else{
			spriteLOCK.SetSprite("Lock");
			GetComponent<BoxCollider> ().enabled = false;
		}

		if ((GameManager.key_stage) < ((idMap + 1) * 10) && GameManager.key_stage >= (idMap * 10)) {
			StartCoroutine (AfterScale ());
		}
	}

	void After(){
		StartCoroutine(this.AfterScale());

	}
	IEnumerator AfterScale(){
		yield return new WaitForSeconds(0.6f);
	
		transform.DOScaleX(0.95f,0.15f).SetEase(Ease.OutBounce).SetLoops(6,LoopType.Yoyo);
		// OnComplete restarts the coroutine, so the pulse repeats after each 0.6 s pause with no
		// end.
		transform.DOScaleY(1.1f,0.15f).SetEase(Ease.OutBounce).SetLoops(6,LoopType.Yoyo).OnComplete(After);
	}

	void OnclickMySeft()
	{
		AudioController.Instance.SoundButtonAll();
		GameManager.idMap = idMap;
		SceneManager.LoadScene ("SelectStage");
	}

	void OnclickMapEndLess()
	{
		AudioController.Instance.SoundButtonAll();
		GameManager.stage = 50;
		SceneManager.LoadScene ("LoadingGamePlay");
	}
}
