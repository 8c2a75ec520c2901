/*
 * Shows the pre-battle preview for GameManager.stage. Start loads the stage's enemy skeleton and
 * pops the board in, and the label, bonus icons and first-run tutorial are only added once that
 * scale tween completes. Closing shrinks and destroys the board. Battle loads the gameplay scene,
 * which relies on GameManager.stage already holding the stage set by whoever opened this preview.
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;

public class BattleController : MonoBehaviour {

    public GameObject board;
    int crrstg;
    int indexAnim;
    public SkeletonAnimation skeleton;
    SkeletonDataAsset SKDAnim;
    public GameObject spriteBonus;
    public tk2dTextMesh textMeshStage;
    GameObject tu;
    public Transform btnBattle;

    private void Start()
    {
        crrstg = GameManager.stage;
        // The last entry of the stage's enemy row picks the skeleton. For example, a row {3, 5,
        // 12} loads "SkeletonEnemy/12".
        indexAnim = GameManager.DataInstanceEnemy[crrstg][GameManager.DataInstanceEnemy[crrstg].Length - 1];
        SKDAnim = (SkeletonDataAsset)Resources.Load("SkeletonEnemy/" + indexAnim);
        skeleton.skeletonDataAsset = SKDAnim;
        // The data asset is reset and the skeleton re-initialized so that it rebuilds from the
        // newly assigned asset and not from any cached data.
        skeleton.skeletonDataAsset.Reset();
        skeleton.Initialize(true);
        board.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        board.transform.DOScale(Vector3.one, 0.25f).SetEase(Ease.Linear).OnComplete(InstanceImageBonus);
    }
    void tutorial1()
    {
        tu = Instantiate(Resources.Load("Tutorial")) as GameObject;
        tu.transform.position = new Vector3(btnBattle.position.x, btnBattle.position.y,-5);
        tu.GetComponent<TutorialController>()._target = gameObject;
    }
    void InstanceImageBonus()
    {
        if (crrstg < 50)
        {
            // crrstg is zero-based with ten stages per map. crrstg 13 gives "Stage 2-4". For
            // crrstg 19 the modulo is 0, so the else branch gives "Stage 2-10".
            if ((crrstg+1) % 10 !=0)
                textMeshStage.text = "Stage " + (crrstg/10 + 1) + "-" + (crrstg + 1) % 10;
            else
                textMeshStage.text = "Stage " + (crrstg/10 + 1) + "-" + 10;
        }
        else
        {
            // Stage 50 and stages 51–55 (the per-map modes opened from Background) have no
            // numbered label. Stages 51–55 read floorEndless[crrstg - 51]. Any other value leaves
            // the label text unchanged.
            switch (crrstg)
            {
                case 50:
                    textMeshStage.text = "Endless";
                    break;
                case 51:
                    textMeshStage.text = "Forest\n\nFloor " + GameManager.floorEndless[0];
                    break;
                case 52:
                    textMeshStage.text = "Evil\n\nFloor " + GameManager.floorEndless[1];
                    break;
                case 53:
                    textMeshStage.text = "Freeze \n\nFloor " + GameManager.floorEndless[2];
                    break;
                case 54:
                    textMeshStage.text = "Volcano \n\nFloor " + GameManager.floorEndless[3];
                    break;
                case 55:
                    textMeshStage.text = "Mountain \n\nFloor " + GameManager.floorEndless[4];
                    break;
            }
        }
        textMeshStage.Commit();
       
        // At most eight reward icons are placed, 0.7 apart starting at x -2.45, so the eighth
        // lands at 2.45 and the row is centred.
        for (int i = 0; i < GameManager.DataBonusStage[crrstg].Length; i++)
        {
            if (i < 8)
            {
                GameObject bonusIcon = Instantiate(spriteBonus);
                bonusIcon.transform.parent = board.transform;
                bonusIcon.transform.localPosition = new Vector3(-2.45f + 0.7f * i, -0.8f, 0);
                // Each reward id indexes nameSpritebonus to get the sprite name.
                bonusIcon.GetComponent<tk2dSprite>().SetSprite(GameManager.nameSpritebonus[GameManager.DataBonusStage[crrstg][i]]);
            }
        }
        if (GameManager.Tutorial == 0)
        {
            // The tutorial is placed over the battle button at z -5 so that it sits in front, and
            // it is given this preview as its target.
            tutorial1();
        }
    }
    public void OnclickClose()
    {
        AudioController.Instance.SoundButtonAll();
        // The board shrinks back to its start scale before the object is destroyed.
        board.transform.DOScale(new Vector3(0.1f,0.1f,0.1f), 0.25f).SetEase(Ease.Linear).OnComplete(Delete);
    }
    private void Delete()
    {
        Destroy(gameObject);
    }
    public void Onclickbattle()
    {
        AudioController.Instance.SoundButtonAll();
        UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingGamePlay");
    }
}
