/*
 * Pops up a gift board that rolls a coin or diamond reward and records which one it chose in
 * GameManager.BonusGift. Accepting shows a video ad and removes the board at once, and declining
 * shrinks it before destroying it.
 */
using DG.Tweening;
using UnityEngine;

public class SystemGiftController : MonoBehaviour {
    public GameObject board;
    int randomGift;
    public tk2dSprite CoinAndDiamond;
    public tk2dTextMesh textMesh;
    void Start () {
        board.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
        board.transform.DOScale(Vector3.one, 0.25f).SetEase(Ease.Linear);
        // Random.Range with ints excludes the upper bound, so this gives 0–9. Values 0–6 pick
        // coins, which is a 7 in 10 chance.
        randomGift = Random.Range(0, 10);
        if(randomGift <= 6)
        {
            CoinAndDiamond.SetSprite("coin");
            // The coin amount rises with progress. For example, key_stage 25 fails the first two
            // tests and shows "x 4500".
            if (GameManager.key_stage < 10)
                textMesh.text = "x 2500";
            else if (GameManager.key_stage < 20)
                textMesh.text = "x 3500";
            else if (GameManager.key_stage < 30)
                textMesh.text = "x 4500";
            else if (GameManager.key_stage < 40)
                textMesh.text = "x 6000";
            else textMesh.text = "x 8000";
            // 0 records coins and 1 records diamonds. The amounts above are only display text.
            GameManager.BonusGift = 0;
        }
        else
        {
            CoinAndDiamond.SetSprite("diamond");
            textMesh.text = "x 10";
            GameManager.BonusGift = 1;
        }
        // tk2d text meshes are rebuilt only on Commit, so the new text would not appear without
        // it.
        textMesh.Commit();
    }
    private void OnClickOK()
    {
        AudioController.Instance.SoundButtonAll();
        AdsVideoController.ShowAds();
        Destroy(gameObject);
    }
    private void OnclickNO()
    {
        AudioController.Instance.SoundButtonAll();
        board.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0.25f).SetEase(Ease.Linear).OnComplete(Delete);
    }
    void Delete()
    {
        Destroy(gameObject);
    }
}
