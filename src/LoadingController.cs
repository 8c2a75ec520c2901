/*
 * Fills a clipped progress bar in 60 steps, then loads GamePlay when typeOfLoading is 0, otherwise
 * MenuShop.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadingController : MonoBehaviour {

	public tk2dClippedSprite clipBar;
	private float _moveXEachTime;
	public int typeOfLoading;
    
    // Use this for initialization
    void Start ()
    {
		// WaitForSeconds uses scaled time, so a paused timeScale would stall the bar.
		Time.timeScale = 1f;
        GameManager.isMSGamePlay = false;
		_moveXEachTime = 1.655f;
        StartCoroutine(EndLoading());
    }

	IEnumerator EndLoading () 
	{
		for (int i = 0; i < 60; i++) 
		{
			yield return new WaitForSeconds (0.03f);
			// Each step shifts the clip x by 0.01655, about 0.993 over roughly 1.8 seconds.
			clipBar.ClipRect = new Rect (clipBar.ClipRect.x + _moveXEachTime / 100f, 0, 1, 1);
		}
		yield return new WaitForSeconds (0.5f);
		if (typeOfLoading == 0) {
		    SceneManager.LoadScene("GamePlay");
        } else {
			SceneManager.LoadScene ("MenuShop");
		}
    }
}
