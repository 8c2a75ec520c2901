using UnityEngine;

public class TutorialGamePlay : MonoBehaviour
{
    public GameObject _UIGamePlay;
    public GameObject[] hints;
    int index;

    void Start()
    {
        ShowHint();
    }

    void ShowHint()
    {
        for (int i = 0; i < hints.Length; i++)
        {
            hints[i].SetActive(i == index);
        }
    }

    // Walks the hints one by one; past the last one the tutorial closes and the waves begin.
    void OnclickNext()
    {
        AudioController.Instance.SoundButtonAll();
        index++;
        if (index < hints.Length)
        {
            ShowHint();
        }
        else
        {
            OnclickClose();
        }
    }

    void OnclickClose()
    {
        GameManager.Tutorial = 1;
        _UIGamePlay.GetComponent<UIGamePlayController>().Pause.SetActive(true);
        _UIGamePlay.GetComponent<UIGamePlayController>().AfterTutorial();
        Destroy(gameObject);
    }
}
