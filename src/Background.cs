/*
 * Lays out one map panel: on Start it spawns ten stage markers at this map's fixed positions and
 * numbers them idMap*10 to idMap*10+9. Clicking the map either shows a locked notice or sets
 * GameManager.stage to this map's special stage (51 + idMap) and opens the battle preview under
 * pointMid. The lock and the marker states both rest on the shared GameManager.key_stage.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Background : MonoBehaviour {

    /// <summary>
    /// Selects the row of posLocalStage and the base of the stage indices, so it must be 0–4.
    /// </summary>
    public int idMap;
    GameObject stg;
    public Transform pointMid;
    /// <summary>
    /// Five maps, each with ten local positions given in order of stage number.
    /// </summary>
    Vector3[][] posLocalStage = new Vector3[][]
    {
        new Vector3[] {
            new Vector3(-5.8f, -0.25f, 0),
            new Vector3(-4.75f, -0.45f, 0),
            new Vector3(-3.45f, 0, 0),
            new Vector3(-2.4f, 0.7f, 0),
            new Vector3(-1.4f, -0.3f, 0),
            new Vector3(0.3f, -0.6f, 0),
            new Vector3(1.4f, 0.6f, 0),
            new Vector3(3.2f, 1, 0),
            new Vector3(3.6f, -0.3f, 0),
            new Vector3(5.45f, 0.15f, 0)
        },
        new Vector3[] {
            new Vector3(-5.9f, 0.1f, 0),
            new Vector3(-4.5f, 0.4f, 0),
            new Vector3(-3.9f, -0.7f, 0),
            new Vector3(-2.2f, -0.55f, 0),
            new Vector3(-0.9f, -0.3f, 0),
            new Vector3(-0.2f, 0.8f, 0),
            new Vector3(1.9f, -0.65f, 0),
            new Vector3(3.1f, -0.25f, 0),
            new Vector3(4.2f, 0.15f, 0),
            new Vector3(5.45f, 0.1f, 0)
        },
        new Vector3[] {
            new Vector3(-5.8f, -0.25f, 0),
            new Vector3(-4.5f, -0.28f, 0),
            new Vector3(-3.3f, 0.56f, 0),
            new Vector3(-1.86f, 0.62f, 0),
            new Vector3(-0.8f, 0.36f, 0),
            new Vector3(0.25f, -0.7f, 0),
            new Vector3(1.8f, -0.5f, 0),
            new Vector3(2.8f, 0.55f, 0),
            new Vector3(4.0f, -0.28f, 0),
            new Vector3(5.77f, 0.24f, 0)
        },
        new Vector3[] {
            new Vector3(-5.8f, -0.17f, 0),
            new Vector3(-4.4f, 0.16f, 0),
            new Vector3(-2.9f, -0.44f, 0),
            new Vector3(-1.4f, -0.47f, 0),
            new Vector3(-1.8f, 0.77f, 0),
            new Vector3(-0.53f, 0.68f, 0),
            new Vector3(2.44f, -0.63f, 0),
            new Vector3(3.7f, -0.75f, 0),
            new Vector3(3.84f, 0.43f, 0),
            new Vector3(5.6f, 0.33f, 0)
        },
        new Vector3[] {
            new Vector3(-5.95f, 0.14f, 0),
            new Vector3(-4.37f, -0.35f, 0),
            new Vector3(-4.0f, 0.88f, 0),
            new Vector3(-2.42f, 1.0f, 0),
            new Vector3(-1.8f, -0.33f, 0),
            new Vector3(-0.26f, -0.66f, 0),
            new Vector3(1.35f, -0.54f, 0),
            new Vector3(2.54f, 0.35f, 0),
            new Vector3(4.11f, 0.31f, 0),
            new Vector3(5.6f, 0.33f, 0)
        },
    };
    private void Start()
    {
        idMap = GameManager.idMap;
        InstanceStage();
    }
    void InstanceStage()
    {
       
        for(int i = 0; i < 10; i++)
        {
            // stg is overwritten on each pass, so after the loop it holds only the last marker.
            stg = (GameObject)Instantiate(Resources.Load("SelectStage/Stage"));
            // Markers become siblings of the map, under its parent. The parent is set first so
            // that the scale and position that follow are local to that parent.
            stg.transform.parent =this.transform.parent;
            stg.transform.localScale = new Vector3(1, 1, 1);
            stg.transform.localPosition = posLocalStage[idMap][i];
            // This is set right after Instantiate and before the marker's Start runs, so
            // StageController reads the right index. For example, idMap 2 gives indices 20–29.
            stg.GetComponent<StageController>().indexStage = idMap * 10 + i;
        }
    }

    private void OnclickMapAn()
    {
        AudioController.Instance.SoundButtonAll();
       
        
        // The map unlocks once key_stage reaches the first index of the next map. idMap 1 needs
        // key_stage ≥ 20, meaning indices 0–19 are behind the player, including 2-10 (index 19).
        // This matches the "(idMap+1)-10" in the message.
        if (GameManager.key_stage < (idMap +1) * 10)
        {
            if (Application.systemLanguage == SystemLanguage.Vietnamese)
            {
                MNPopup notice = new MNPopup("Chưa đủ sức mạnh!", "Hãy vượt qua màn 10 của cửa ải này để có thể chinh phục thử thách này!");
                // Both buttons and dismissal just close the notice.
                notice.AddAction("Ok", () => { });
                notice.AddDismissListener(() => { });
                notice.Show();
            }
            else
            {
                MNPopup notice = new MNPopup("Stage Locked!", "Please clear stage " + (idMap + 1) + "-10 to unlock this stage!");
                notice.AddAction("Ok", () => { });
                notice.AddDismissListener(() => { });
                notice.Show();
            }

        }
        else
        {
            // 51–55 are the stage values that BattleController labels as the per-map floors, with
            // floorEndless[idMap].
            GameManager.stage = 51 + idMap;
            GameObject battle = Instantiate(Resources.Load("SelectStage/Battle")) as GameObject;
            // The preview is centred on pointMid.
            battle.transform.parent = pointMid;
            battle.transform.localPosition = Vector3.zero;
        }
    }
}
