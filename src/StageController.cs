/*
 * Sets up one stage marker from its indexStage and GameManager.key_stage: current, cleared or
 * locked for normal stages, and a boss icon for every tenth. A locked marker has its collider
 * disabled, so it cannot be clicked. Clicking an unlocked marker stores the stage in
 * GameManager.stage and opens the battle preview under the object tagged "Info".
 */
using UnityEngine;


public class StageController : MonoBehaviour {

    public int indexStage;
    public tk2dTextMesh textMeshStage;
    public tk2dSprite Sprite;
    public GameObject pointMid;
    public GameObject _star;
    // Use this for initialization
    void Start () {
        // This replaces any inspector value. The battle preview is later parented to this object.
        pointMid = GameObject.FindGameObjectWithTag("Info");
        // Indices 9, 19, 29 and so on are bosses. The rest compare with key_stage: equal is the
        // current stage, smaller is cleared, and larger is locked.
        if ((indexStage + 1) % 10 != 0)
        {
            if (indexStage <= GameManager.key_stage)
            {
                if (indexStage == GameManager.key_stage)
                {
                    Sprite.SetSprite("stageIcon1");
                    // The current stage gets an arrow 1.5 units above it and a selection effect in
                    // world space.
                    Instantiate(Resources.Load("SelectStage/ArrowStage"), transform.position + new Vector3(0,1.5f,0), Quaternion.identity);
                    Instantiate(Resources.Load("SelectStage/Select"), transform.position, Quaternion.identity);
                    _star.SetActive(false);
                }
                else if (indexStage < GameManager.key_stage)
                {
                    Sprite.SetSprite("stageIcon2");
                    _star.SetActive(true);
                }
            }
            else
            {
                GetComponent<BoxCollider>().enabled = false;
                // A locked stage is drawn at 40% alpha.
                Sprite.color = new Color(1f,1f,1f,0.4f);
                _star.SetActive(false);
            }
        }
        else
        {
            Sprite.SetSprite("stageIconBoss");
            if(indexStage > GameManager.key_stage)
            {
                GetComponent<BoxCollider>().enabled = false;
                Sprite.color = new Color(1f, 1f, 1f, 0.4f);
            }
            // Boss markers never show the star, even when cleared.
            _star.SetActive(false);
        }
            


        // indexStage 9 gives "1-10" through the else branch, and indexStage 12 gives "2-3".
        if ((indexStage + 1) % 10 != 0)
            textMeshStage.text = (indexStage / 10 + 1) + "-" + (indexStage + 1) % 10;
        else
            textMeshStage.text = (indexStage / 10 + 1) + "-" + 10;
        textMeshStage.Commit();
	}
    private void OnclickMySeft()
    {
        AudioController.Instance.SoundButtonAll();
        // BattleController reads this value in its Start, so it must be set before the preview is
        // instantiated.
        GameManager.stage = indexStage;
        GameObject battle = Instantiate(Resources.Load("SelectStage/Battle")) as GameObject;
        battle.transform.parent = pointMid.transform;
        battle.transform.localPosition = Vector3.zero;
    }
}
