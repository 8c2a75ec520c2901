/*
 * Runs the settings popup: on start it scales the board up from 0.1 over 0.25 seconds and shows
 * ticks for the GameManager sound and music flags, each click flips a flag between 0 and 1, and
 * close scales the board back down before destroying the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SettingController : MonoBehaviour {

    public GameObject board, TickedSound, TickedMusic;
    // Use this for initialization

    private void Start()
    {
        board.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        board.transform.DOScale(Vector3.one, 0.25f).SetEase(Ease.Linear);
        SetTicked();
    }

    /// <summary>
    /// A flag of 0 hides its tick; any other value shows it.
    /// </summary>
    void SetTicked()
    {
        if(GameManager.key_sound == 0)
        {
            TickedSound.SetActive(false);
        }else
        {
            TickedSound.SetActive(true);
        }

        if(GameManager.key_music == 0)
        {
            TickedMusic.SetActive(false);
        }
        else
        {
            TickedMusic.SetActive(true);
        }
    }

    public void OnclickClose()
    {
        AudioController.Instance.SoundButtonAll();
        // Destroy is chained to OnComplete, so the shrink plays out before the object goes.
        board.transform.DOScale(new Vector3(0.1f,0.1f,0.1f), 0.25f).SetEase(Ease.Linear).OnComplete(Delete);
    }

    void Delete()
    {
        Destroy(gameObject);
    }

    void OnclickSound()
    {
        AudioController.Instance.SoundButtonAll();
        if(GameManager.key_sound  == 0)
        {
            GameManager.key_sound = 1;
        }
        else
        {
            GameManager.key_sound = 0;
        }
        SetTicked();
    }


    void OnclickMusic()
    {
        AudioController.Instance.SoundButtonAll();
        if (GameManager.key_music == 0)
        {
            GameManager.key_music = 1;
        }
        else
        {
            GameManager.key_music = 0;
        }
        SetTicked();
    }

}
