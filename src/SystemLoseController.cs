/*
 * Drives the lose menu. Both buttons play the click sound and load a loading scene. While Tutorial
 * is below 2 the replay button is hidden, so only the way back to the map remains.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SystemLoseController : MonoBehaviour
{
    public GameObject btnreplay;
    void Start()
    {
        if(GameManager.Tutorial < 2)
        {
            btnreplay.SetActive(false);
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
        SceneManager.LoadScene("LoadingGamePlay");
    }
}
