/*
 * Runs one gameplay scene: at start it reads the chosen stage from GameManager, sets up cameras,
 * music and HUD, loads a map prefab, and then spawns enemies in one of three modes. Normal stages
 * (0–49) are split into "ways" whose enemy quotas come from NumberInWay, with a boss on every
 * tenth stage; stage 50 is an endless climb; stages 51–55 are bonus towers. Spawning is driven by
 * self-rescheduling Invoke loops that poll GameManager.Enemy, the shared list of live enemies, and
 * refill it in bursts up to eight. Clearing a way spawns a NextStage trap, and NextWay then swaps
 * in the next map. Win and Lose are mutually exclusive through GameManager flags, and each ends by
 * showing a result screen, reporting a score and possibly showing an ad.
 */
using UnityEngine;
using System.Collections;

using DG.Tweening;
using System;
using Spine.Unity;
using UnityEngine.SocialPlatforms;


public class UIGamePlayController : MonoBehaviour
{

    /// <summary>
    /// UI parent for overlays created at runtime (tutorial, pause, result screens, fade,
    /// notifications); each is placed at its local origin.
    /// </summary>
    public Transform pointMid;

    public GameObject sysJoytick;
    public GameObject Pause;
    public tk2dTextMesh textMeshCoin;
    public tk2dTextMesh textMeshbottleHealth;
    public tk2dTextMesh textMeshbottleMana;
    public tk2dTextMesh textMeshStage;
    public Transform PetS;

    public Transform _Player;

    public Transform pointStand;

    /// <summary>
    /// Four cameras: Size drives cameras 0, 2 and 3, and Size1 drives camera 1, so the array must
    /// hold at least four entries.
    /// </summary>
    public tk2dCamera[] tk2Camera;

    public GameObject[] cameraAnchor;


    /// <summary>
    /// Index of the current way inside NumberInWay[crrstage]; NextWay increments it on normal
    /// stages.
    /// </summary>
    int countWayOneStage = 0;
    /// <summary>
    /// Enemies spawned so far in the current way; it is compared with the way's quota, and SinhCon
    /// also uses it to rotate between enemy types.
    /// </summary>
    int countEnemyInstance = 0;

    /// <summary>
    /// How many ids in DataInstanceEnemy[crrstage] are below 15, meaning ordinary enemies; SinhCon
    /// picks its enemy type only for counts 1 to 3.
    /// </summary>
    int countEnemyOneStage = 0;

    int enemys;

    /// <summary>
    /// Stage index from GameManager.stage: 0–49 normal, 50 endless, 51–55 bonus towers.
    /// </summary>
    int crrstage;

    int IDBoss;

    /// <summary>
    /// Floor counter for endless and bonus modes; it starts at 0 in endless, and in bonus mode it
    /// is loaded from GameManager.floorEndless.
    /// </summary>
    int countStage;
    GameObject enemy;

    /// <summary>
    /// Guards so that Win or the NextS trap spawn is triggered only once per way, even though
    /// several polling loops may reach the same condition.
    /// </summary>
    bool isWin = false;
    bool isNext = false;


    public AudioSource AudioGamePlay;
    public AudioClip[] AudioClipClip;

    GameObject tuto;

    public tk2dSprite spriteZoom;

    public GameObject _handTutDialog;
    public GameObject _cloud;

    int count;
    int enes;
    int a;

    /// <summary>
    /// Enemy quota per way, indexed by stage. For example, stage 0 has two ways of 5 and 8 enemies.
    /// Boss stages (9, 19, …) and the endless entries hold a single 500, which the boss and endless
    /// loops never compare against.
    /// </summary>
    int[][] NumberInWay = new int[][]{ /*Map 1*/         new int[]{5, 8}, new int[]{8, 10}, new int[]{14,12,12}, new int[]{14,14,15},
                                                        new int[]{16,16,18}, new int[]{18,20,22},new int[]{12,14,14}, new int[]{14,15,16}, new int[]{16,18,20},/*BOSS 1*/new int[]{500},
                                /*Map 2*/             new int[]{7, 8, 10}, new int[]{12, 12, 12}, new int[]{12,16,16}, new int[]{18,22,24},
                                                        new int[]{24,24,25}, new int[]{24,26,27},new int[]{25,27,44}, new int[]{36,48,50}, new int[]{60,50,55},/*BOSS 2*/new int[]{500},
                                /*Map 3*/             new int[]{16,18,20}, new int[]{18,20,22}, new int[]{20,24,26}, new int[]{24,35,40},
                                                        new int[]{35,36,40}, new int[]{40,45,52}, new int[]{35,42,35}, new int[]{35,40,45}, new int[]{40,45,50},/*BOSS 3*/new int[]{500},
                                /*Map 4*/             new int[]{24,32,40}, new int[]{24,32,48}, new int[]{40,40,40}, new int[]{24,26,26},
                                                        new int[]{24,26,32}, new int[]{26,32,40}, new int[]{32,40,48}, new int[]{40,48,52}, new int[]{44,52,56},/*BOSS 4*/new int[]{500},
                                /*Map 5*/             new int[]{24,32,40}, new int[]{24,32,48}, new int[]{32,36,40}, new int[]{30,32,44},
                                                        new int[]{32,36,48}, new int[]{36,40,52}, new int[]{40,44,56}, new int[]{44,54,60}, new int[]{48,58,64},/*BOSS 5*/new int[]{500},
                                /*ENDLESS*/ new int[]{500}, new int[]{500}, new int[]{500}, new int[]{500},new int[]{500}
    };

    /// <summary>
    /// Holds the preloaded Spine data for the current stage's enemy ids, so a stage may list at
    /// most 25 ids.
    /// </summary>
    SkeletonDataAsset[] skeletonEnemy = new SkeletonDataAsset[25];

    /// <summary>
    /// Layer names a cloud may be put on at random, so clouds appear both in front of and behind
    /// scene elements.
    /// </summary>
    string[] arrLayer = new string[] { "Default", "BG", "FG", "Road" };

    /// <summary>
    /// Boss stages (index ending in 9 below 50) get clip 1 and every other stage, including endless
    /// and bonus, gets clip 0. key_music 0 means muted; Update keeps reapplying the mute state
    /// every frame.
    /// </summary>
    void CheckMusic()
    {
        if (crrstage != 9 && crrstage != 19 && crrstage != 29 && crrstage != 39 && crrstage != 49)
        {
            AudioGamePlay.clip = AudioClipClip[0];
        }
        else
        {
            AudioGamePlay.clip = AudioClipClip[1];
        }

        if (GameManager.key_music == 0)
        {
            AudioGamePlay.mute = true;
        }
        else
        {
            AudioGamePlay.mute = false;

        }
        AudioGamePlay.Play();
    }


    /// <summary>
    /// Subscribes while enabled and unsubscribes in OnDisable, so the rating callback does not keep
    /// a handler on a disabled controller.
    /// </summary>
    void OnEnable()
    {
        UniRate.Instance.OnUserAttemptToRate += OnUserAttemptToRate;
    }

    void OnDisable()
    {
        UniRate.Instance.OnUserAttemptToRate -= OnUserAttemptToRate;
    }

    /// <summary>
    /// Marks the player as having been shown the rate flow; CheckshowAdsFull stops prompting once
    /// rate is nonzero.
    /// </summary>
    void OnUserAttemptToRate()
    {
        GameManager.rate = 1;
    }


    /// <summary>
    /// Loads and parses the skeleton data for every enemy id of the stage up front, so the data is
    /// ready before enemies spawn. crrstage must already be set, which Start does first.
    /// </summary>
    void ReadDataEnemy()
    {
        for (int i = 0; i < GameManager.DataInstanceEnemy[crrstage].Length; i++)
        {
            skeletonEnemy[i] = (SkeletonDataAsset)Resources.Load("SkeletonEnemy/" + GameManager.DataInstanceEnemy[crrstage][i].ToString());
            skeletonEnemy[i].GetSkeletonData(false);
        }
    }


    /// <summary>
    /// Order matters here: crrstage is read before anything else; SetNumberEnemyOneStage has to
    /// find IDBoss before SinhBoss; and a map must be instantiated (InstanceBG and the like) before
    /// any spawn, because spawns read points from bg.
    /// </summary>
    void Start()
    {
        // Restores the time scale, because OnclickPause sets it to 0 and a scene may be entered
        // from a paused state.
        Time.timeScale = 1f;

        Invoke("InstanceCloud", UnityEngine.Random.Range(1.8f, 4.5f));
        GameManager.Enemy.Clear();
        GameManager.isNextOK = false;
        GameManager.isWin = false;
        GameManager.isLose = false;
        GameManager.isMSGamePlay = true;
        GameManager.ListItemDrop.Clear();

        crrstage = GameManager.stage;

        SetCamera();

        // The hand hint is shown while Tutorial is 0 or 1 and removes itself after 15 seconds.
        if (GameManager.Tutorial < 2)
        {
            _handTutDialog.SetActive(true);
            Destroy(_handTutDialog, 15);
        }
        else
        {
            _handTutDialog.SetActive(false);
        }
        

        textMeshStage.Commit();

        CheckMusic();

        SetNumberEnemyOneStage();
        ReadDataEnemy();


        if (crrstage < 50)
        {
            InstanceBG();
            // With Tutorial 0 no spawn loop starts here; the tutorial overlay later calls
            // AfterTutorial, which starts Check.
            if (GameManager.Tutorial != 0)
            {
                if (crrstage != 9 && crrstage != 19 && crrstage != 29 && crrstage != 39 && crrstage != 49)
                {
                    Invoke("Check", 2f);
                }
                else
                {
                    SinhBoss();
                    Invoke("CheckBoss", 3f);
                }
            }
        }
        else if (crrstage == 50)
        {
            countStage = 0;
            GameManager.layer = countStage;
            InstanceBGEndless();
            Invoke("CheckEndLess", 4f);
            SinhBossEndless();
        }
        else
        {
            // Bonus stage 51 uses floorEndless[0], 52 uses floorEndless[1], and so on, so each
            // tower resumes at its saved floor.
            countStage = GameManager.floorEndless[crrstage - 51];
            GameManager.layer = countStage;
            Invoke("CheckBonus", 4f);
            InstanceBGChangeBonus();
            SinhConBonus();
        }

        if (crrstage < 50)
        {
            // Turns the 0-based index into "world-level" text: crrstage 12 gives "Stage 2-3".
            // Crrstage 19 has (19+1)%10 == 0 and would read "2-0", so it is spelled "2-10".
            if ((crrstage + 1) % 10 != 0)
            {
                textMeshStage.text = "Stage " + ((crrstage / 10) + 1) + "-" + ((crrstage + 1) % 10);
            }
            else
            {
                textMeshStage.text = "Stage " + ((crrstage / 10) + 1) + "-10";
            }

        }
        else
        {
            SetFloor();
        }

        if (GameManager.Tutorial == 0)
        {
            // The tutorial prefab gets a reference back to this object so that it can call
            // AfterTutorial; the joystick and pause button stay hidden until then.
            tuto = Instantiate(Resources.Load("TutoGamePlay")) as GameObject;
            tuto.transform.parent = pointMid;
            tuto.transform.localPosition = Vector3.zero;
            tuto.GetComponent<TutorialGamePlay>()._UIGamePlay = this.gameObject;
            sysJoytick.SetActive(false);
            Pause.SetActive(false);
        }
    }

    /*-----------Instance Cloud----------*/
    void InstanceCloud()
    {
        GameObject _cloudIns = Instantiate(_cloud, new Vector3(18f , UnityEngine.Random.Range(0f,4f), -0.5f), _cloud.transform.rotation);
        _cloudIns.GetComponent<tk2dSprite>().SetSprite("map_imgMapCloud_" + UnityEngine.Random.Range(0, 4));
        _cloudIns.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, UnityEngine.Random.Range(0.2f, 0.8f));
        _cloudIns.layer = LayerMask.NameToLayer(arrLayer[UnityEngine.Random.Range(0, 4)]);
        _cloudIns.transform.DOLocalMoveX(-7, UnityEngine.Random.Range(0.5f, 1.5f)).SetEase(Ease.Linear).SetSpeedBased().OnComplete(() => DestroyCloud(_cloudIns));

        Invoke("InstanceCloud", UnityEngine.Random.Range(1.5f, 4.5f));
    }

    void DestroyCloud(GameObject _cloudDes)
    {
        Destroy(_cloudDes);
    }

    /// <summary>
    /// Endless shows countStage + 1 because it counts from 0, while bonus towers show countStage as
    /// is because their saved floor is used directly.
    /// </summary>
    void SetFloor()
    {
        switch (crrstage)
        {
            case 50:
                textMeshStage.text = "Endless - Floor " + (countStage + 1);
                break;
            case 51:
                textMeshStage.text = "Forest - Floor " + (countStage);
                break;
            case 52:
                textMeshStage.text = "Evil- Floor " + (countStage);
                break;
            case 53:
                textMeshStage.text = "Freeze- Floor " + (countStage);
                break;
            case 54:
                textMeshStage.text = "Volcano- Floor " + (countStage);
                break;
            case 55:
                textMeshStage.text = "Mountain- Floor " + (countStage);
                break;
        }
    }

    /// <summary>
    /// Called from outside once the tutorial finishes; it restores the joystick and starts the
    /// normal-stage polling loop after 2 seconds.
    /// </summary>
    public void AfterTutorial()
    {
        sysJoytick.SetActive(true);
        Invoke("Check", 2f);
    }

    /// <summary>
    /// Counters are redrawn every frame from GameManager totals, because other objects change them;
    /// tk2dTextMesh needs Commit for new text to show.
    /// </summary>
    void Update()
    {
        textMeshCoin.text = GameManager.totalCoin.ToString();
        textMeshCoin.Commit();

        textMeshbottleHealth.text = GameManager.totalbottleHealth.ToString();
        textMeshbottleHealth.Commit();

        textMeshbottleMana.text = GameManager.totalbottleMana.ToString();
        textMeshbottleMana.Commit();
        if (GameManager.key_music == 0)
        {
            AudioGamePlay.mute = true;
        }
        else
        {
            AudioGamePlay.mute = false;
        }
    }

    GameObject bg;

    /// <summary>
    /// Loads the map prefab "MapGamePlay/Normal-{stage}-{way}" and moves the player and pet to its
    /// start point. Each way of a normal stage therefore has its own prefab.
    /// </summary>
    void InstanceBG()
    {
        string path = "MapGamePlay/Normal-" + crrstage + "-" + countWayOneStage;
        bg = Instantiate(Resources.Load(path)) as GameObject;
        _Player.position = bg.GetComponent<MapGamePlay>().pointStart.position;
        PetS.transform.position = _Player.position;
    }

    int crr;
    /// <summary>
    /// Picks a random normal map from the bonus tower's world: Random.Range with ints excludes the
    /// upper bound, so tower 51 uses stage maps 2–8 and way 0–2.
    /// </summary>
    void InstanceBGChangeBonus()
    {
        switch (crrstage - 51)
        {
            case 0: crr = UnityEngine.Random.Range(2, 9); break;
            case 1: crr = UnityEngine.Random.Range(10, 19); break;
            case 2: crr = UnityEngine.Random.Range(20, 29); break;
            case 3: crr = UnityEngine.Random.Range(30, 39); break;
            case 4: crr = UnityEngine.Random.Range(40, 49); break;
        }
        int a = UnityEngine.Random.Range(0, 3);
        string path = "MapGamePlay/Normal-" + crr + "-" + a;
        bg = Instantiate(Resources.Load(path)) as GameObject;
        _Player.position = bg.GetComponent<MapGamePlay>().pointStart.position;
        PetS.transform.position = _Player.position;
    }

    /// <summary>
    /// Same map choice as the bonus version, but the world cycles with the floor: floor 0 uses
    /// world 1 maps, floor 4 world 5, floor 5 world 1 again.
    /// </summary>
    void InstanceBGEndless()
    {
        switch (countStage % 5)
        {
            case 0: crr = UnityEngine.Random.Range(2, 9); break;
            case 1: crr = UnityEngine.Random.Range(10, 19); break;
            case 2: crr = UnityEngine.Random.Range(20, 29); break;
            case 3: crr = UnityEngine.Random.Range(30, 39); break;
            case 4: crr = UnityEngine.Random.Range(40, 49); break;
        }
        int a = UnityEngine.Random.Range(0, 3);
        string path = "MapGamePlay/Normal-" + crr + "-" + a;
        bg = Instantiate(Resources.Load(path)) as GameObject;
        _Player.position = bg.GetComponent<MapGamePlay>().pointStart.position;
        PetS.transform.position = _Player.position;
    }


    /*--------Sinh quai-----------------*/

    void S()
    {
        if (countEnemyInstance < NumberInWay[crrstage][countWayOneStage])
        {
            SinhCon();
            if (GameManager.Enemy.Count < 8)
            {
                Invoke("S", UnityEngine.Random.Range(0.4f, 0.8f));
            }
            else
            {
                CancelInvoke("S");
            }
        }
        else
        {
            CancelInvoke("S");
        }
    }
    /// <summary>
    /// Spawns the stage boss at the map's end point; IDBoss comes from SetNumberEnemyOneStage, so
    /// that must run first.
    /// </summary>
    void SinhBoss()
    {
        enemy = Instantiate(Resources.Load("Enemy/" + IDBoss) as GameObject, bg.GetComponent<MapGamePlay>().pointEnd.position, Quaternion.identity);
        GameManager.Enemy.Add(enemy);
    }

    /// <summary>
    /// Minion burst used alongside a boss; it has no quota and only stops on eight live enemies or
    /// on a win or loss.
    /// </summary>
    void STogetherBoss()
    {
        if (!(GameManager.isWin || GameManager.isLose))
        {
            SinhCon();
            if (GameManager.Enemy.Count < 8)
            {
                Invoke("STogetherBoss", UnityEngine.Random.Range(0.6f, 1f));
            }
            else
            {
                CancelInvoke("STogetherBoss");
            }
        }
        else
        {
            CancelInvoke("STogetherBoss");
        }
    }

    /// <summary>
    /// Polls every second during a boss stage and refills minions when two or fewer enemies remain.
    /// It keeps polling until GameManager.isWin or isLose is set, and then cancels the minion
    /// burst.
    /// </summary>
    void CheckBoss()
    {
        CancelInvoke("CheckBoss");
        if (checkListEnemyDie(2))
        {
            STogetherBoss();
        }
        if (!(GameManager.isLose || GameManager.isWin))
        {
            Invoke("CheckBoss", 1f);
        }
        else
        {
            CancelInvoke("STogetherBoss");
        }
    }

    /// <summary>
    /// Main normal-stage loop, polling every second. The first branch fires when the way's quota is
    /// met and no enemies remain while more ways exist: it schedules the NextStage trap and stops
    /// polling, and NextWay restarts it. The second branch fires on the last way and wins. Example:
    /// stage 0, way 1 with a quota of 8 and 0 alive gives Win.
    /// </summary>
    public void Check()
    {
        // Clears any pending duplicate first, since both AfterTutorial and NextWay schedule this
        // method.
        CancelInvoke("Check");
        if (checkListEnemyDie(2))
        {
            S();
        }
        if (checkListEnemyDie(0) && countEnemyInstance == NumberInWay[crrstage][countWayOneStage] && countWayOneStage < NumberInWay[crrstage].Length - 1 && !isNext)
        {
            isNext = true;
            CancelInvoke("S");
            StartCoroutine(NextS());
        }
        else if (checkListEnemyDie(0) && countEnemyInstance == NumberInWay[crrstage][countWayOneStage] && countWayOneStage == NumberInWay[crrstage].Length - 1 && !isWin)
        {
            isWin = true;
            CancelInvoke("S");
            Win();
        }
        else
        {
            Invoke("Check", 1f);
        }
    }

    /*--------------Sinh Boss Endless-----------------*/

    public void CheckEndLess()
    {
        if (checkListEnemyDie(2))
        {
            SEndLess();
        }
        Invoke("CheckEndLess", 1f);
    }

    void SEndLess()
    {
        SinhCon();
        if (GameManager.Enemy.Count < 8)
        {
            Invoke("SEndLess", UnityEngine.Random.Range(0.6f, 1f));
        }
        else
        {
            CancelInvoke("SEndLess");
        }
    }

    /*--------------Sinh Boss Bonus-----------------*/

    public void CheckBonus()
    {
        if (checkListEnemyDie(2))
        {
            SBonus();
        }
        Invoke("CheckBonus", 1f);
    }

    void SBonus()
    {
        SinhCon();
        if (GameManager.Enemy.Count < 8)
        {
            Invoke("SBonus", UnityEngine.Random.Range(0.6f, 1f));
        }
        else
        {
            CancelInvoke("SBonus");
        }
    }

    /// <summary>
    /// Waits 2 seconds, then places the NextStage trap at the map's end point; reaching it is what
    /// leads to NextWay.
    /// </summary>
    IEnumerator NextS()
    {
        yield return new WaitForSeconds(2f);
        Instantiate(Resources.Load("Trap/NextStage"), bg.GetComponent<MapGamePlay>().pointEnd.position, Quaternion.identity);
    }

    /// <summary>
    /// Returns true when at most "number" enemies are alive; 0 means all dead, and 2 is the refill
    /// threshold.
    /// </summary>
    bool checkListEnemyDie(int number)
    {
        bool fewLeft = false;
        if (GameManager.Enemy.Count <= number)
        {
            fewLeft = true;
        }
        else
        {
            fewLeft = false;
        }
        return fewLeft;
    }

    /// <summary>
    /// Sorts the stage's enemy ids: below 15 counts as an ordinary type; 18 or above becomes
    /// IDBoss, and the last such id wins; 15–17 is neither. SinhCon assumes the ordinary ids come
    /// first in the array.
    /// </summary>
    void SetNumberEnemyOneStage()
    {
        for (int i = 0; i < GameManager.DataInstanceEnemy[crrstage].Length; i++)
        {
            if ((GameManager.DataInstanceEnemy[crrstage][i] < 15))
            {
                countEnemyOneStage++;
            }
            else if (GameManager.DataInstanceEnemy[crrstage][i] >= 18)
            {
                IDBoss = GameManager.DataInstanceEnemy[crrstage][i];
            }
        }
    }

    /// <summary>
    /// Picks a spawn surface with a chance weighted by width. It sums the integer-truncated widths
    /// of all Left, Right and Direction platforms plus the ground, draws a number in [0, all), and
    /// walks the same order until the running total exceeds it. Example: Left widths 3 and 4, Right
    /// 5, ground 10 give all = 22; a draw of 6 passes Left[0] (3) and lands on Left[1] (7). The
    /// enemy appears at a random x across that surface, 0.2 above it.
    /// </summary>
    void SinhCon()
    {
        int all = 0;
        int j = 0;

        for (j = 0; j < bg.GetComponent<MapGamePlay>()._Left.Length; j++)
        {
            all = all + (int)bg.GetComponent<MapGamePlay>()._Left[j].bounds.size.x;
        }

        for (j = 0; j < bg.GetComponent<MapGamePlay>()._Right.Length; j++)
        {
            all = all + (int)bg.GetComponent<MapGamePlay>()._Right[j].bounds.size.x;
        }
        for (j = 0; j < bg.GetComponent<MapGamePlay>()._Direction.Length; j++)
        {
            all = all + (int)bg.GetComponent<MapGamePlay>()._Direction[j].bounds.size.x;
        }

        all = all + (int)bg.GetComponent<MapGamePlay>()._Ground.bounds.size.x;

        int before = 0;
        int number = UnityEngine.Random.Range(0, all);



        // Rotates enemy types through the ordinary ids: with 3 types, spawns 0, 1, 2, 3 use
        // indices 0, 1, 2, 0. For any other count enes keeps its previous value, so index 0 on
        // first use.
        switch (countEnemyOneStage)
        {
            case 1:
                enes = 0;
                break;
            case 2:
                enes = countEnemyInstance % 2;
                break;
            case 3:
                enes = countEnemyInstance % 3;
                break;
        }


        enemys = GameManager.DataInstanceEnemy[crrstage][enes];
        for (int i = 0; i < bg.GetComponent<MapGamePlay>()._Left.Length; i++)
        {
            before += (int)bg.GetComponent<MapGamePlay>()._Left[i].bounds.size.x;
            if (number < before)
            {
                Vector3 posS = new Vector3(UnityEngine.Random.Range(bg.GetComponent<MapGamePlay>()._Left[i].transform.position.x, bg.GetComponent<MapGamePlay>()._Left[i].transform.position.x + bg.GetComponent<MapGamePlay>()._Left[i].bounds.size.x), bg.GetComponent<MapGamePlay>()._Left[i].transform.position.y + 0.2f, 0);
                // A spawn effect prefab is placed at the same point just before the enemy itself.
                Instantiate(Resources.Load("Enemy/EnemyEnter"), posS, Quaternion.identity);
                InstanEne(enemys, posS);
                countEnemyInstance++;
                return;
            }
        }
        for (int i = 0; i < bg.GetComponent<MapGamePlay>()._Right.Length; i++)
        {
            before += (int)bg.GetComponent<MapGamePlay>()._Right[i].bounds.size.x;
            if (number < before)
            {
                Vector3 posS = new Vector3(UnityEngine.Random.Range(bg.GetComponent<MapGamePlay>()._Right[i].transform.position.x, bg.GetComponent<MapGamePlay>()._Right[i].transform.position.x + bg.GetComponent<MapGamePlay>()._Right[i].bounds.size.x), bg.GetComponent<MapGamePlay>()._Right[i].transform.position.y + 0.2f, 0);
                Instantiate(Resources.Load("Enemy/EnemyEnter"), posS, Quaternion.identity);
                InstanEne(enemys, posS);
                countEnemyInstance++;
                return;
            }
        }
        for (int i = 0; i < bg.GetComponent<MapGamePlay>()._Direction.Length; i++)
        {
            before += (int)bg.GetComponent<MapGamePlay>()._Direction[i].bounds.size.x;
            if (number < before)
            {
                Vector3 posS = new Vector3(UnityEngine.Random.Range(bg.GetComponent<MapGamePlay>()._Direction[i].transform.position.x, bg.GetComponent<MapGamePlay>()._Direction[i].transform.position.x + bg.GetComponent<MapGamePlay>()._Direction[i].bounds.size.x), bg.GetComponent<MapGamePlay>()._Direction[i].transform.position.y + 0.2f, 0);
                Instantiate(Resources.Load("Enemy/EnemyEnter"), posS, Quaternion.identity);
                InstanEne(enemys, posS);
                countEnemyInstance++;
                return;
            }
        }

        before = before + (int)bg.GetComponent<MapGamePlay>()._Ground.bounds.size.x;
        if (number < before)
        {

            Vector3 posS = new Vector3(UnityEngine.Random.Range(bg.GetComponent<MapGamePlay>()._Ground.transform.position.x, bg.GetComponent<MapGamePlay>()._Ground.transform.position.x + bg.GetComponent<MapGamePlay>()._Ground.bounds.size.x), bg.GetComponent<MapGamePlay>()._Ground.transform.position.y + 0.2f, 0);
            Instantiate(Resources.Load("Enemy/EnemyEnter"), posS, Quaternion.identity);
            InstanEne(enemys, posS);
            countEnemyInstance++;
            return;
        }
    }

    /// <summary>
    /// Every spawned enemy is added to GameManager.Enemy, the list all polling loops count; removal
    /// on death happens outside this class.
    /// </summary>
    void InstanEne(int typeEnemy, Vector3 posInstan)
    {
        enemy = Instantiate(Resources.Load("Enemy/" + typeEnemy), posInstan, Quaternion.identity) as GameObject;
        GameManager.Enemy.Add(enemy);
    }

    /// <summary>
    /// Kills counted through EnemyKilled on the current endless or bonus floor; only bosses and
    /// bonus enemies subscribe, so minions from SEndLess and SBonus do not count.
    /// </summary>
    int countEnemyBonus = 0;
    int numberS;
    /// <summary>
    /// Floors whose number is not a multiple of 5 spawn numberS enemies of id 15, 16 or 17 by
    /// tower. Multiples of 5 spawn one boss with id crrstage - 33, so tower 51 gets 18 and tower 55
    /// gets 22. OnDeath's kill targets match these counts.
    /// </summary>
    void SinhConBonus()
    {
        numberS = countStage % 5;
        if (numberS > 0)
        {
            if (crrstage == 51)
            {
                StartCoroutine(SConBonus(15));
            }
            else if (crrstage == 52)
            {
                StartCoroutine(SConBonus(16));
            }
            else
            {
                StartCoroutine(SConBonus(17));
            }
        }
        else
        {
            enemy = Instantiate(Resources.Load("Enemy/" + (crrstage - 33)), bg.GetComponent<MapGamePlay>().pointEnd.position, Quaternion.identity) as GameObject;
            enemy.GetComponent<EnemyController>().EnemyKilled += OnDeath;
            GameManager.Enemy.Add(enemy);
        }
    }

    /// <summary>
    /// Endless floors always spawn two bosses, with an id from 18 to 22 cycling with the floor:
    /// floor 0 gives 18, floor 7 gives 20.
    /// </summary>
    void SinhBossEndless()
    {
        numberS = countStage % 5;
        switch (numberS)
        {
            case 0:
            StartCoroutine(SBossEndless(18));
            break;
        case 1:
        StartCoroutine(SBossEndless(19));
            break;
        case 2:
        StartCoroutine(SBossEndless(20));
            break;
        case 3:
        StartCoroutine(SBossEndless(21));
            break;
        case 4:
        StartCoroutine(SBossEndless(22));
            break;
        }
    }
    /// <summary>
    /// Spawns numberS enemies half a second apart; numberS is read each pass, and a later
    /// SinhBossEndless or SinhConBonus overwrites it.
    /// </summary>
    IEnumerator SConBonus(int idEn)
    {
        for (int i = 0; i < numberS; i++)
        {
            enemy = Instantiate(Resources.Load("Enemy/" + idEn), bg.GetComponent<MapGamePlay>().pointEnd.position, Quaternion.identity) as GameObject;
            enemy.GetComponent<EnemyController>().EnemyKilled += OnDeath;
            GameManager.Enemy.Add(enemy);
            yield return new WaitForSeconds(0.5f);
        }
    }

    IEnumerator SBossEndless(int idEn)
    {
        for (int i = 0; i < 2; i++)
        {
            enemy = Instantiate(Resources.Load("Enemy/" + idEn), bg.GetComponent<MapGamePlay>().pointEnd.position, Quaternion.identity) as GameObject;
            enemy.GetComponent<EnemyController>().EnemyKilled += OnDeath;
            GameManager.Enemy.Add(enemy);
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Moves on to the next way or floor: it shows the "Black" overlay, parents the player to
    /// pointStand at its origin, brings the attack pet along, destroys the current map and builds
    /// the next one. Normal stages reset the per-way spawn count and restart Check after 3 s.
    /// Endless and bonus reset the kill count, advance the floor (bonus also saves it to
    /// floorEndless) and spawn the next floor's enemies.
    /// </summary>
    public void NextWay()
    {
        GameObject Bl = Instantiate(Resources.Load("Black")) as GameObject;
        Bl.transform.parent = pointMid;
        Bl.transform.localPosition = Vector3.zero;
        Bl.transform.localScale = Vector3.one;
        _Player.parent = pointStand;
        _Player.transform.localPosition = Vector3.zero;

        if (petAtk != null)
        {
            petAtk.transform.position = _Player.transform.position;
        }

        Destroy(bg);
        if (crrstage < 50)
        {
            countWayOneStage++;
            countEnemyInstance = 0;
            InstanceBG();
            // isNext is cleared only after the new map exists, so a late Check cannot trigger a
            // second trap spawn for the old way.
            isNext = false;
            Invoke("Check", 3f);
        }
        else if (crrstage == 50)
        {
            countEnemyBonus = 0;
            countStage++;
            GameManager.layer = countStage;
            isNext = false;
            GameManager.isNextOK = false;
            InstanceBGEndless();
            SinhBossEndless();
            Invoke("CheckEndLess", 3f);
            SetFloor();
        }
        else
        {
            countEnemyBonus = 0;
            countStage++;
            GameManager.floorEndless[crrstage - 51] = countStage;
            GameManager.layer = countStage;
            isNext = false;
            GameManager.isNextOK = false;
            InstanceBGChangeBonus();
            SinhConBonus();
            Invoke("CheckBonus", 3f);
            SetFloor();
        }
    }

    /// <summary>
    /// Handles EnemyKilled for bosses and bonus enemies. Endless advances after 2 kills, the two
    /// bosses. Bonus advances after as many kills as the floor spawned: 1 on a boss floor (floor %
    /// 5 == 0), otherwise floor % 5 kills, e.g. floor 13 needs 3.
    /// </summary>
    public void OnDeath(object sender, EventArgs e)
    {
        countEnemyBonus++;
        if (crrstage == 50)
        {
            if (countEnemyBonus == 2)
            {
                CheckNextEndless();
                GameManager.isNextOK = true;
                
            }
        }
        else if (crrstage > 50)
        {
            switch (countStage % 5)
            {
                case 0:
                    if (countEnemyBonus == 1)
                    {
                        CheckNextStageBonus();
                        GameManager.isNextOK = true;
                        
                    }
                    break;
                case 1:
                    if (countEnemyBonus == 1)
                    {
                        CheckNextStageBonus();
                        GameManager.isNextOK = true;
                        
                    }
                    break;
                case 2:
                    if (countEnemyBonus == 2)
                    {
                        CheckNextStageBonus();
                        GameManager.isNextOK = true;
                        
                    }
                    break;
                case 3:
                    if (countEnemyBonus == 3)
                    {
                        CheckNextStageBonus();
                        GameManager.isNextOK = true;
                        
                    }
                    break;
                case 4:
                    if (countEnemyBonus == 4)
                    {
                        CheckNextStageBonus();
                        GameManager.isNextOK = true;
                        
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Stops bonus polling. Below floor 100 it queues the NextStage trap; on floor 100 it wins and
    /// resets the tower's saved floor to 1, so the tower restarts next time.
    /// </summary>
    void CheckNextStageBonus()
    {
        CancelInvoke("CheckBonus");
        if (!isNext && countStage != 100)
        {
            isNext = true;
            CancelInvoke("SBonus");
            StartCoroutine(NextS());
        }
        else if(countStage == 100 && !isWin)
        {
            isWin = true;
            CancelInvoke("SBonus");
            GameManager.floorEndless[crrstage - 51] = 1;
            Win();
        }
    }

    /// <summary>
    /// Same as the bonus version for endless, but the final floor is countStage 99, shown as "Floor
    /// 100".
    /// </summary>
    void CheckNextEndless()
    {
        CancelInvoke("CheckEndLess");
        if (!isNext && countStage != 99)
        {
            isNext = true;
            CancelInvoke("SEndLess");
            StartCoroutine(NextS());
        }
        else if(countStage == 99 && !isWin)
        {
            isWin = true;
            CancelInvoke("SEndLess");
            Win();
        }
    }


    /// <summary>
    /// Freezes the game through timeScale 0 and opens the pause screen with a reference back to
    /// this object; Start restores the scale when the scene reloads.
    /// </summary>
    void OnclickPause()
    {
        AudioController.Instance.SoundButtonAll();
        sysJoytick.SetActive(false);
        GameObject Pause = Instantiate(Resources.Load("SystemPause")) as GameObject;
        Pause.transform.parent = pointMid;
        Pause.transform.localPosition = Vector3.zero;
        Pause.GetComponent<SystemPauseController>()._UIGamePlay = this.gameObject;
        Time.timeScale = 0;
    }

    /// <summary>
    /// Ignored once a win is recorded. Setting isLose makes the boss and endless loops stop
    /// refilling.
    /// </summary>
    public void Lose()
    {
        if (!GameManager.isWin)
        {
            GameManager.isLose = true;
            CheckshowAdsFull();
            StartCoroutine(EndLose());
        }
    }

    /// <summary>
    /// Ignored once a loss is recorded; the Complete overlay shows at once, while the results wait
    /// in EndWin.
    /// </summary>
    public void Win()
    {
        if (!GameManager.isLose)
        {
            GameManager.isWin = true;
            GameObject Complete = Instantiate(Resources.Load("Complete")) as GameObject;
            Complete.transform.parent = pointMid;
            Complete.transform.localPosition = Vector3.zero;

            CheckshowAdsFull();

            StartCoroutine(EndWin());
        }
    }

    public void ShowJoytick()
    {
        sysJoytick.SetActive(true);
    }

    /// <summary>
    /// After 4 s it shows the win screen for the stage just finished, then advances crrstage and
    /// unlocks it. Finishing stage 4 with key_stage 4 sets key_stage to 5; stage 49 and the endless
    /// or bonus modes unlock nothing.
    /// </summary>
    IEnumerator EndWin()
    {
        yield return new WaitForSeconds(4f);
        sysJoytick.SetActive(false);
        AudioController.Instance.SoundWin();
        GameObject stW = Instantiate(Resources.Load("SystemWin")) as GameObject;
        stW.GetComponent<SystemWinController>().crrStage = crrstage;
        stW.transform.parent = pointMid;
        stW.transform.localPosition = Vector3.zero;
        stW.transform.localScale = Vector3.one;
        if(crrstage < 50)
        {
            crrstage++;
        }
        if (crrstage > GameManager.key_stage && crrstage < 50)
        {
            GameManager.key_stage = crrstage;
        }

        Social.ReportScore(GameManager.countEnemy, "YOUR_LEADERBOARD_ID", (bool success) =>
        {

        });
    }

    /// <summary>
    /// The joystick is hidden before the 2 s delay so the player cannot act during the defeat
    /// pause. Mission progress entries 15 through 18 each gain one per loss.
    /// </summary>
    IEnumerator EndLose()
    {
        sysJoytick.SetActive(false);
        yield return new WaitForSeconds(2f);
        AudioController.Instance.SoundLose();
        for (int i = 15; i < 19; i++)
        {
            GameManager.progressMision[i] = GameManager.progressMision[i] + 1;
        }
        GameObject stL = Instantiate(Resources.Load("SystemLose")) as GameObject;
        stL.transform.parent = pointMid;
        stL.transform.localPosition = Vector3.zero;
        stL.transform.localScale = Vector3.one;

        Social.ReportScore(GameManager.countEnemy, "YOUR_LEADERBOARD_ID", (bool success) =>
        {

        });
    }

    GameObject petAtk;
    /// <summary>
    /// Spawns the attack pet at the map's start x on ground height and passes the attack values to
    /// it; NextWay moves it with the player when maps change.
    /// </summary>
    public void InstancePet(int atkPhy, int atkMagic)
    {
        petAtk = Instantiate(Resources.Load("PetAttack"), new Vector3(bg.GetComponent<MapGamePlay>().pointStart.position.x, bg.GetComponent<MapGamePlay>()._Ground.transform.position.y, 0), Quaternion.identity) as GameObject;

        petAtk.GetComponent<PetAtttackController>().atkPhy = atkPhy;
        petAtk.GetComponent<PetAtttackController>().atkMagic = atkMagic;

    }

    /// <summary>
    /// Toggles zoom. Anchors scale to 1.25 or 1; cameras tween 0.5 s to the same values SetCamera
    /// uses (0.8/1.0 zoomed, 1.1/1.3 normal). The button collider is off during the tween, and
    /// OpenBox re-enables it.
    /// </summary>
    void OnclickZoom()
    {
        AudioController.Instance.SoundButtonAll();
        spriteZoom.GetComponent<BoxCollider>().enabled = false;
        if (GameManager.isZoom)
        {
            GameManager.isZoom = false;
            for (int i = 0; i < cameraAnchor.Length; i++)
            {
                cameraAnchor[i].transform.DOScale(1f, 0.5f).SetEase(Ease.Linear);
            }
            // Seeds the backing fields with the current zoom values, because the tween reads its
            // start value from Size and Size1.
            _size = 0.8f;
            _size1 = 1.2f;
            DotweenSize(1.1f);
            DotweenSize1(1.3f);
            spriteZoom.SetSprite("ScaleDown");
            StartCoroutine(OpenBox());


        }
        else
        {
            GameManager.isZoom = true;
            for (int i = 0; i < cameraAnchor.Length; i++)
            {
                cameraAnchor[i].transform.DOScale(1.25f, 0.5f).SetEase(Ease.Linear);
            }
            _size = 1.1f;
            _size1 = 1.4f;
            DotweenSize(0.8f);
            DotweenSize1(1f);
            spriteZoom.SetSprite("ScaleUP");
            StartCoroutine(OpenBox());
        }
    }

    /// <summary>
    /// Calls SkillMap on every enemy in the shared list at the moment of the tap.
    /// </summary>
    public void OnclickSkillMap()
    {
        AudioController.Instance.SoundButtonAll();
        for (int i = 0; i < GameManager.Enemy.Count; i++)
        {
            GameManager.Enemy[i].GetComponent<EnemyController>().SkillMap();
        }
    }

    public void ShowToast()
    {
        ShowNotifice(4);
    }

    void ShowNotifice(int typeNoti)
    {
        GameObject _noti = Instantiate(Resources.Load("Notifice"), new Vector3(transform.position.x, 0, 0), Quaternion.identity) as GameObject;
        _noti.transform.parent = pointMid;
        _noti.transform.localPosition = new Vector3(0, -2, 0);
        _noti.GetComponent<NotificeController>().type = typeNoti;
    }

    /// <summary>
    /// Runs after the 0.5 s zoom tween: it calls FinishShake on all cameras and re-enables the zoom
    /// button.
    /// </summary>
    IEnumerator OpenBox()
    {
        yield return new WaitForSeconds(0.5f);
        FinishShake();
        spriteZoom.GetComponent<BoxCollider>().enabled = true;
    }
    void DotweenSize(float Sizeend)
    {
        DOTween.To(() => Size, x => Size = x, Sizeend, 0.5f).SetEase(Ease.Linear);
    }

    void DotweenSize1(float Sizeend)
    {
        DOTween.To(() => Size1, x => Size1 = x, Sizeend, 0.5f).SetEase(Ease.Linear);
    }

    float _size;
    /// <summary>
    /// Setting Size pushes the value to cameras 0, 2 and 3 at once, so a DOTween on this property
    /// zooms them together.
    /// </summary>
    public float Size
    {
        get
        {
            return _size;
        }

        set
        {
            _size = value;
            tk2Camera[0].ZoomFactor = _size;
            tk2Camera[2].ZoomFactor = _size;
            tk2Camera[3].ZoomFactor = _size;
        }


    }


    float _size1;
    /// <summary>
    /// Camera 1 zooms on its own scale, 0.3 above or around the others, through this separate
    /// property.
    /// </summary>
    public float Size1
    {
        get
        {
            return _size1;
        }

        set
        {
            _size1 = value;
            tk2Camera[1].ZoomFactor = _size1;
        }


    }

    /*---------------------------------------------*/

    void SetCamera()
    {
        if (GameManager.isZoom)
        {
            for (int i = 0; i < cameraAnchor.Length; i++)
            {
                cameraAnchor[i].transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
            }
            tk2Camera[0].ZoomFactor = 0.8f;
            tk2Camera[1].ZoomFactor = 1.1f;
            tk2Camera[2].ZoomFactor = 0.8f;
            tk2Camera[3].ZoomFactor = 0.8f;
            spriteZoom.SetSprite("ScaleUP");
        }
        else
        {
            for (int i = 0; i < cameraAnchor.Length; i++)
            {
                cameraAnchor[i].transform.localScale = new Vector3(1f, 1f, 0f);
            }
            tk2Camera[0].ZoomFactor = 1.1f;
            tk2Camera[1].ZoomFactor = 1.3f;
            tk2Camera[2].ZoomFactor = 1.1f;
            tk2Camera[3].ZoomFactor = 1.1f;
            spriteZoom.SetSprite("ScaleDown");

        }

    }

    public void LockCamera()
    {
        for (int i = 0; i < tk2Camera.Length; i++)
        {
            tk2Camera[i].GetComponent<CameraFollow>().Change();
        }
    }

    public void ShakeCamera()
    {
        tk2Camera[0].GetComponent<CameraFollow>().ShakeCamera();
    }

    public void FinishShake()
    {
        for (int i = 0; i < tk2Camera.Length; i++)
        {
            tk2Camera[i].GetComponent<CameraFollow>().Finish();
        }
    }

    /// <summary>
    /// On every fifth call (countAds 0, 5, 10, …), after a win from key_stage 2 or more by a player
    /// who has not rated, it asks for a rating. Otherwise, past key_stage 4 and when not VIP, a
    /// full-screen ad is shown. The counter advances on every call, win or loss.
    /// </summary>
    void CheckshowAdsFull()
    {
        if ((GameManager.countAds % 5 == 0) && GameManager.key_stage >= 2 && GameManager.rate == 0 && GameManager.isWin)
        {
            UniRate.Instance.PromptIfNetworkAvailable();
        }
        else if(GameManager.key_stage > 4 && !GameManager.isVIP)
        {
            AdsVideoController.ShowAdFull();
        }

        GameManager.countAds++;
    }
}
