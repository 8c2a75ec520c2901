/*
 * Drives the pause menu. It pops its board open from a tenth of full size and shows a tick for
 * each of sound and music. Any nonzero key_sound or key_music counts as on. The sound and music
 * buttons flip their GameManager key between 0 and 1 and redraw the ticks. Continue brings back
 * the joystick, restarts game time and shrinks the board before destroying the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
public class SystemPauseController : MonoBehaviour
{
    public GameObject _UIGamePlay;
    public GameObject TickedSound;
    public GameObject TickedMusic;

    public GameObject board;
    private void Start()
    {
        board.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        // SetUpdate(true) makes the tween use unscaled time, so the board still opens while
        // Time.timeScale is 0.
        board.transform.DOScale(Vector3.one, 0.25f).SetEase(Ease.Linear).SetUpdate(true);
        SetTicked();
    }
    void OnclickContinue()
    {
        AudioController.Instance.SoundButtonAll();
        _UIGamePlay.GetComponent<UIGamePlayController>().ShowJoytick();
        // Time has to run again before the closing tween starts, because that tween uses scaled
        // time and would stall at a time scale of 0, so Delete would never be called.
        Time.timeScale = 1;
        board.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0.25f).SetEase(Ease.Linear).OnComplete(Delete);
    }
    void Delete()
    {
        Destroy(gameObject);
    }
    void OnclickBackmap()
    {

        AudioController.Instance.SoundButtonAll();
        SceneManager.LoadScene("LoadingShop");
    }
    void SetTicked()
    {
        if (GameManager.key_sound == 0)
        {
            TickedSound.SetActive(false);
        }
        else
        {
            TickedSound.SetActive(true);
        }
        if (GameManager.key_music == 0)
        {
            TickedMusic.SetActive(false);
        }
        else
        {
            TickedMusic.SetActive(true);
        }
    }
    void OnclickSound()
    {
        AudioController.Instance.SoundButtonAll();

        // Any value other than 0 is treated as on and is turned to 0, so the key only ever ends up
        // 0 or 1 after a tap.
        if (GameManager.key_sound == 0)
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
