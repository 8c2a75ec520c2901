/*
 * Drives the win menu for stage crrStage. It hides the next button from stage 50 on, and hides
 * both next and replay while Tutorial is below 2. Replay and Next write the stage to play into
 * GameManager.stage and then load the gameplay loading scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Facebook.Unity;

public class SystemWinController : MonoBehaviour
{
    public GameObject BtnNext;
    public GameObject btnRePlay;
    public int crrStage;
    private void Start()
    {

        // For example, crrStage 50 or higher has no next stage to offer, so the next button is
        // hidden.
        if (crrStage >= 50)
        {
            BtnNext.SetActive(false);
        }
        if (GameManager.Tutorial < 2)
        {
            BtnNext.SetActive(false);
            btnRePlay.SetActive(false);
        }
    }

    void OnclickBackMap()
    {

        AudioController.Instance.SoundButtonAll();
        SceneManager.LoadScene("LoadingShop");
    }
    void OnclickReplay()
    {

        AudioController.Instance.SoundButtonAll();
        GameManager.stage = crrStage;
        SceneManager.LoadScene("LoadingGamePlay");
    }
    void OnclickNext()
    {
        AudioController.Instance.SoundButtonAll();
        // For example, winning stage 7 loads stage 8.
        GameManager.stage = crrStage + 1;
        SceneManager.LoadScene("LoadingGamePlay");
    }
}
