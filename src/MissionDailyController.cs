/*
 * Shows a daily kill-mission panel and pays out its rewards. Each mission is an index into
 * parallel tables of targets, rewards and localized names, and that index selects a button, a red
 * "ready" dot and a "received" marker. OnEnable resets the selection to the first mission and
 * redraws the panel, OnclickMission changes the selection, and OnclickReceive credits the reward
 * to GameManager's static totals before redrawing. Progress and claim state live in
 * GameManager.progressMisionDaily and GameManager.receiveMisionDaily, so other code can change
 * them between redraws, and only a redraw updates the panel.
 */
using System;
using UnityEngine;

public class MissionDailyController : MonoBehaviour
{
    /// <summary>
    /// Kill target per mission, indexed like the name tables: indices 0 to 14 need 20 kills, 15 to
    /// 19 need 5, and 20 to 34 need 100. A mission counts as complete once its
    /// GameManager.progressMisionDaily entry reaches this value.
    /// </summary>
    private int[] maxMission = new int[]
    {
        20,
        20,
        20,
        20,
        20,
        20,
        20,
        20,
        20,
        20,
        20,
        20,
        20,
        20,
        20,
        5,
        5,
        5,
        5,
        5,
        100,
        100,
        100,
        100,
        100,
        100,
        100,
        100,
        100,
        100,
        100,
        100,
        100,
        100,
        100
    };

    /// <summary>
    /// Reward pair per mission. Element 0 is credited both as coins and as experience, and is shown
    /// in both reward labels. Element 1 picks the extra reward: 0 gives 600 mana and 600 health
    /// bottles (shown as x1), 1 gives 1800 of each (shown as x3), and 10 gives 10 diamonds.
    /// </summary>
    private int[][] BonusType = new int[][]
    {
        new int[]
        {
            1000,
            0
        },
        new int[]
        {
            1000,
            0
        },
        new int[]
        {
            1000,
            0
        },
        new int[]
        {
            1000,
            0
        },
        new int[]
        {
            1000,
            0
        },
        new int[]
        {
            1000,
            0
        },
        new int[]
        {
            1000,
            0
        },
        new int[]
        {
            1000,
            0
        },
        new int[]
        {
            1000,
            0
        },
        new int[]
        {
            1000,
            0
        },
        new int[]
        {
            1000,
            0
        },
        new int[]
        {
            1000,
            0
        },
        new int[]
        {
            1000,
            0
        },
        new int[]
        {
            1000,
            0
        },
        new int[]
        {
            1000,
            0
        },
        new int[]
        {
            5000,
            10
        },
        new int[]
        {
            5000,
            10
        },
        new int[]
        {
            5000,
            10
        },
        new int[]
        {
            5000,
            10
        },
        new int[]
        {
            5000,
            10
        },
        new int[]
        {
            5000,
            1
        },
        new int[]
        {
            5000,
            1
        },
        new int[]
        {
            5000,
            1
        },
        new int[]
        {
            5000,
            1
        },
        new int[]
        {
            5000,
            1
        },
        new int[]
        {
            5000,
            1
        },
        new int[]
        {
            5000,
            1
        },
        new int[]
        {
            5000,
            1
        },
        new int[]
        {
            5000,
            1
        },
        new int[]
        {
            5000,
            1
        },
        new int[]
        {
            5000,
            1
        },
        new int[]
        {
            5000,
            1
        },
        new int[]
        {
            5000,
            1
        },
        new int[]
        {
            5000,
            1
        },
        new int[]
        {
            5000,
            1
        }
    };

    /// <summary>
    /// Vietnamese mission titles, used when the system language is Vietnamese. Index i must match
    /// the same mission in every other table.
    /// </summary>
    private string[] nameMissionVN = new string[]
    {
        "Chiến Binh Nấm(1)",
        "Nấm Độc(1)",
        "Heo Rừng(1)",
        "Thỏ Ma(1)",
        "Rắn Độc(1)",
        "Ma Cây(1)",
        "Chiến Binh Heo(1)",
        "Phù Thủ Xương(1)",
        "Chiến Binh Xương(1)",
        "Búa Xương(1)",
        "Hồn ma đá(1)",
        "Nữ Xác Sống(1)",
        "Heo Xác Sống(1)",
        "Hồn Ma Nữ(1)",
        "Ma Vương(1)",
        "Gấu Điên",
        "Quỷ Địa Ngục",
        "Thần Chết",
        "Cửu Vĩ Hồ",
        "Lão Đại Vương",
        "Chiến Binh Nấm(2)",
        "Nấm Độc(2)",
        "Heo Rừng(2)",
        "Thỏ Ma(2)",
        "Rắn Độc(2)",
        "Ma Cây(2)",
        "Chiến Binh Heo(2)",
        "Phù Thủ Xương(2)",
        "Chiến Binh Xương(2)",
        "Búa Xương(2)",
        "Hồn ma đá(2)",
        "Nữ Xác Sống(2)",
        "Heo Xác Sống(2)",
        "Hồn Ma Nữ(2)",
        "Ma Vương(2)"
    };

    /// <summary>
    /// Vietnamese task descriptions, shown in texteshOrderMission for the selected mission.
    /// </summary>
    private string[] nameprogressVN = new string[]
    {
        "Tiêu diệt 20 chiến binh nấm",
        "Tiêu diệt 20 nấm độc",
        "Tiêu diệt 20 heo rừng",
        "Tiêu diệt 20 thỏ ma",
        "Tiêu diệt 20 rắn độc",
        "Tiêu diệt 20 ma cây",
        "Tiêu diệt 20 Chiến Binh Heo",
        "Tiêu diệt 20 Phù Thủ Xương",
        "Tiêu diệt 20 chiến binh xương",
        "Tiêu diệt 20 búa xương",
        "Tiêu diệt 20 hồn ma đá",
        "Tiêu diệt 20 nữ xác sống",
        "Tiêu diệt 20 heo xác sống",
        "Tiêu diệt 20 hồn ma nữ",
        "Tiêu diệt 20 ma vương",
        "Giết 5 gấu điên",
        "Giết 5 quỷ địa ngục",
        "Giết 5 thần chết",
        "Giết 5 cửu vĩ hồ",
        "Giết 5 lão đại vương",
        "Tiêu diệt 100 chiến binh nấm",
        "Tiêu diệt 100 nấm độc",
        "Tiêu diệt 100 heo rừng",
        "Tiêu diệt 100 thỏ ma",
        "Tiêu diệt 100 rắn độc",
        "Tiêu diệt 100 ma cây",
        "Tiêu diệt 100 Chiến Binh Heo",
        "Tiêu diệt 100 Phù Thủ Xương",
        "Tiêu diệt 100 chiến binh xương",
        "Tiêu diệt 100 búa xương",
        "Tiêu diệt 100 hồn ma đá",
        "Tiêu diệt 100 nữ xác sống",
        "Tiêu diệt 100 heo xác sống",
        "Tiêu diệt 100 hồn ma nữ",
        "Tiêu diệt 100 ma vương"
    };

    /// <summary>
    /// English titles, used for every system language other than Vietnamese.
    /// </summary>
    private string[] nameMissionEN = new string[]
    {
        "Mushroom Warrior(1)",
        "Mushroom Archer(1)",
        "Boar(1)",
        "Devil Rabbit(1)",
        "Poison Snake(1)",
        "Devil’s Tree(1)",
        "Pig Warrior(1)",
        "Bone Witch(1)",
        "Sword Skeleton(1)",
        "Axe Skeleton(1)",
        "Ghost of Rock(1)",
        "Zombie Woman(1)",
        "Zombie Pig(1)",
        "Woman Ghost(1)",
        "Ghost of King(1)",
        "Crazy Bear",
        "Hellfire",
        "Reaper",
        "Ahri",
        "Phantom",
        "Mushroom Warrior(2)",
        "Mushroom Archer(2)",
        "Boar(2)",
        "Devil Rabbit(2)",
        "Poison Snake(2)",
        "Devil’s Tree(2)",
        "Pig Warrior(2)",
        "Bone Witch(2)",
        "Sword Skeleton(2)",
        "Axe Skeleton(2)",
        "Ghost of Rock(2)",
        "Zombie Woman(2)",
        "Zombie Pig(2)",
        "Woman Ghost(2)",
        "Ghost of King(2)"
    };

    /// <summary>
    /// English task descriptions, parallel to nameprogressVN.
    /// </summary>
    private string[] nameprogressEN = new string[]
    {
        "Kill 20 Mushroom Warrior",
        "Kill 20 Mushroom Archer",
        "Kill 20 Boar",
        "Kill 20 Devil Rabbit",
        "Kill 20 Poison Snake",
        "Kill 20 Devil’s Tree",
        "Kill 20 Pig Warrior",
        "Kill 20 Bone Witch",
        "Kill 20 Sword Skeletong",
        "Kill 20 Axe Skeleton",
        "Kill 20 Ghost of Rock",
        "Kill 20 Zombie Woman",
        "Kill 20 Zombie Pig",
        "Kill 20 Woman Ghost",
        "Kill 20 Ghost of King",
        "Kill 5 Crazy Bear",
        "Kill 5 Hellfire",
        "Kill 5 Reaper",
        "Kill 5 Ahri",
        "Kill 5 Phantom",
        "Kill 100 Mushroom Warrior",
        "Kill 100 Mushroom Archer",
        "Kill 100 Boar",
        "Kill 100 Devil Rabbit",
        "Kill 100 Poison Snake",
        "Kill 100 Devil’s Tree",
        "Kill 100 Pig Warrior",
        "Kill 100 Bone Witch",
        "Kill 100 Sword Skeleton",
        "Kill 100 Axe Skeleton",
        "Kill 100 Ghost of Rock",
        "Kill 100 Zombie Woman",
        "Kill 100 Zombie Pig",
        "Kill 100 Woman Ghost",
        "Kill 100 Ghost of King"
    };

    /// <summary>
    /// Heading for the selected mission. Settext sets it to the title in upper case.
    /// </summary>
    public tk2dTextMesh textMeshNameMission;

    public tk2dTextMesh texteshOrderMission;

    public tk2dTextMesh texteshprogressMission;

    /// <summary>
    /// Both this label and textMeshCoin show BonusType[idbtn][0], because one amount is paid as
    /// both coins and experience.
    /// </summary>
    public tk2dTextMesh textMeshExp;

    public tk2dTextMesh textMeshCoin;

    public tk2dTextMesh textMeshBonusDiamond;

    /// <summary>
    /// One label per mission in the list. Its length sets how many missions SettextMission,
    /// SetPointRed and the received-marker loop walk through, so every per-mission table and array
    /// must be at least this long.
    /// </summary>
    public tk2dTextMesh[] textMeshNameAllMission;

    /// <summary>
    /// Per-mission selection buttons. SetMission indexes them by the same mission index that idbtn
    /// holds.
    /// </summary>
    public GameObject[] btnMission;

    /// <summary>
    /// Claim button, shown only for a completed mission whose reward has not been taken.
    /// </summary>
    public GameObject btnReceive;

    /// <summary>
    /// Per-mission markers, shown when the mission's receive counter is nonzero.
    /// </summary>
    public GameObject[] received;

    /// <summary>
    /// Per-mission red dots marking a reward that is ready to claim.
    /// </summary>
    public GameObject[] pointRed;

    public GameObject bonusDiamond;

    public GameObject bonusPet;

    /// <summary>
    /// Three item reward slots. SetBonusMission always addresses slots 0 to 2, so this array and
    /// textMeshNumberbonus need at least three entries.
    /// </summary>
    public GameObject[] BonusItem;

    public tk2dSprite[] spriteItem;

    public tk2dTextMesh[] textMeshNumberbonus;

    /// <summary>
    /// Index of the selected mission. It is reset to 0 on every enable and set from the clicked
    /// button's IndexController, and it indexes all the tables.
    /// </summary>
    private int idbtn;

    private void OnEnable()
    {
        // The panel always reopens on the first mission, whatever was selected before it was
        // disabled.
        this.idbtn = 0;
        // List labels are filled only here, so a change of system language while the panel is
        // enabled shows up only after it is re-enabled.
        this.SettextMission();
        this.SetMission();
        this.SetPointRed();
    }

    private void OnclickMission(tk2dUIItem uiitem)
    {
        AudioController.Instance.SoundButtonAll();
        // The mission index comes from the IndexController on the clicked object, not from its
        // position in btnMission.
        this.idbtn = uiitem.gameObject.GetComponent<IndexController>().index;
        this.SetMission();
    }

    private void SetBonusMission(int numberbonus, int numbertext)
    {
        // Shows the first numberbonus slots and hides the rest. For example, (2, 3) shows slots 0
        // and 1, hides slot 2, and sets every label to "x3". Passing (0, 0) hides all three.
        for (int i = 0; i < 3; i++)
        {
            if (i < numberbonus)
            {
                this.BonusItem[i].SetActive(true);
            }
            else
            {
                this.BonusItem[i].SetActive(false);
            }
            // The count is written to all three labels, hidden ones included, so each slot shows
            // the same multiplier.
            this.textMeshNumberbonus[i].text = "x" + numbertext.ToString();
            this.textMeshNumberbonus[i].Commit();
        }
    }

    private void SetMission()
    {
        for (int i = 0; i < this.btnMission.Length; i++)
        {
            if (i == this.idbtn)
            {
                // Turning off the selected button's collider stops it from taking clicks, so
                // reselecting the current mission does not trigger another redraw.
                this.btnMission[i].GetComponent<BoxCollider>().enabled = false;
                this.btnMission[i].GetComponent<tk2dSprite>().SetSprite("ui_taskScene_btUI_itemTitle");
            }
            else
            {
                this.btnMission[i].GetComponent<BoxCollider>().enabled = true;
                this.btnMission[i].GetComponent<tk2dSprite>().SetSprite("ui_taskScene_btUI_itemTitleNoSel");
            }
        }
        // Settext does the redraw for the new idbtn, so every change of selection goes through
        // SetMission.
        this.Settext();
    }

    private void SettextMission()
    {
        for (int i = 0; i < this.textMeshNameAllMission.Length; i++)
        {
            // The language is checked per label. Any language other than Vietnamese falls back to
            // English.
            if (Application.systemLanguage == SystemLanguage.Vietnamese)
            {
                this.textMeshNameAllMission[i].text = this.nameMissionVN[i];
            }
            else
            {
                this.textMeshNameAllMission[i].text = this.nameMissionEN[i];
            }
            this.textMeshNameAllMission[i].Commit();
        }
    }

    private void SetPointRed()
    {
        for (int i = 0; i < this.textMeshNameAllMission.Length; i++)
        {
            // A dot appears only when the target is reached and the receive counter is still 0.
            // For example, progress 20 with target 20 and counter 0 shows the dot, while progress
            // 19 or a nonzero counter hides it.
            if (GameManager.progressMisionDaily[i] >= this.maxMission[i])
            {
                if (GameManager.receiveMisionDaily[i] == 0)
                {
                    this.pointRed[i].SetActive(true);
                }
                else
                {
                    this.pointRed[i].SetActive(false);
                }
            }
            else
            {
                this.pointRed[i].SetActive(false);
            }
        }
    }

    private void Settext()
    {
        if (Application.systemLanguage == SystemLanguage.Vietnamese)
        {
            this.textMeshNameMission.text = this.nameMissionVN[this.idbtn].ToUpper();
            this.texteshOrderMission.text = this.nameprogressVN[this.idbtn];
        }
        else
        {
            this.textMeshNameMission.text = this.nameMissionEN[this.idbtn].ToUpper();
            this.texteshOrderMission.text = this.nameprogressEN[this.idbtn];
        }
        // The pet reward is always hidden here; no path in this class turns it on.
        this.bonusPet.SetActive(false);
        this.textMeshNameMission.Commit();
        this.texteshOrderMission.Commit();
        this.textMeshExp.text = this.BonusType[this.idbtn][0].ToString();
        this.textMeshExp.Commit();
        this.textMeshCoin.text = this.BonusType[this.idbtn][0].ToString();
        this.textMeshCoin.Commit();
        // A value of 10 or more is treated as a diamond reward. The diamond label shows the value
        // itself, and the item slots are cleared.
        if (this.BonusType[this.idbtn][1] >= 10)
        {
            this.bonusDiamond.SetActive(true);
            this.SetBonusMission(0, 0);
            this.textMeshBonusDiamond.text = this.BonusType[this.idbtn][1].ToString();
            this.textMeshBonusDiamond.Commit();
        }
        else
        {
            this.bonusDiamond.SetActive(false);
            // Values below 10 other than 0 and 1 match no case, so the item slots and sprites keep
            // whatever the previous mission set.
            switch (this.BonusType[this.idbtn][1])
            {
                case 0:
                    this.SetBonusMission(2, 1);
                    this.spriteItem[0].SetSprite("ui_drugScene_0");
                    this.spriteItem[1].SetSprite("ui_drugScene_1");
                    break;
                case 1:
                    this.SetBonusMission(2, 3);
                    this.spriteItem[0].SetSprite("ui_drugScene_0");
                    this.spriteItem[1].SetSprite("ui_drugScene_1");
                    break;
            }
        }
        // Progress beyond the target is shown as target/target. For example, 27 kills on a 20-kill
        // mission shows "20/20".
        if (GameManager.progressMisionDaily[this.idbtn] >= this.maxMission[this.idbtn])
        {
            this.texteshprogressMission.text = this.maxMission[this.idbtn].ToString() + "/" + this.maxMission[this.idbtn].ToString();
            this.texteshprogressMission.Commit();
            // The claim button depends on the receive counter being 0, so a claimed mission cannot
            // be claimed again from this panel.
            if (GameManager.receiveMisionDaily[this.idbtn] == 0)
            {
                this.btnReceive.SetActive(true);
            }
            else
            {
                this.btnReceive.SetActive(false);
            }
        }
        else
        {
            this.texteshprogressMission.text = GameManager.progressMisionDaily[this.idbtn].ToString() + "/" + this.maxMission[this.idbtn].ToString();
            this.texteshprogressMission.Commit();
            this.btnReceive.SetActive(false);
        }
        // Every mission's received marker is refreshed, not just the selected one, so the list
        // stays correct after a claim.
        for (int i = 0; i < this.textMeshNameAllMission.Length; i++)
        {
            if (GameManager.receiveMisionDaily[i] == 0)
            {
                this.received[i].SetActive(false);
            }
            else
            {
                this.received[i].SetActive(true);
            }
        }
    }

    private void OnclickReceive()
    {
        AudioController.Instance.SoundButtonAll();
        // The counter is incremented rather than set to 1. Everything else only compares it with
        // 0, so any nonzero value means claimed.
        GameManager.receiveMisionDaily[this.idbtn]++;
        GameManager.totalCoin += this.BonusType[this.idbtn][0];
        // Experience is credited with the same amount as the coins, which can trigger one or more
        // level-ups.
        this.CheckLevelBoyGirl(this.BonusType[this.idbtn][0]);
        switch (this.BonusType[this.idbtn][1])
        {
            case 0:
                GameManager.totalbottleMana += 600;
                GameManager.totalbottleHealth += 600;
                break;
            case 1:
                GameManager.totalbottleMana += 1800;
                GameManager.totalbottleHealth += 1800;
                break;
            case 10:
                GameManager.totalDiamon += 10;
                break;
        }
        // The redraw happens after the counter changes, which hides the claim button and shows the
        // received marker.
        this.Settext();
        this.SetPointRed();
        // This runs after the coin credit, so coin missions can record the new total.
        this.CheckMissisonCoin();
        this.SetPointRed();
    }

    private void CheckMissisonCoin()
    {
        // Entries 6 to 9 of GameManager.progressMision hold the highest coin total seen so far.
        // They only ever rise, so spending coins later does not lower them.
        for (int i = 6; i < 10; i++)
        {
            if (GameManager.totalCoin > GameManager.progressMision[i])
            {
                GameManager.progressMision[i] = GameManager.totalCoin;
            }
        }
    }

    private void CheckLevelBoyGirl(int EXP)
    {
        GameManager.Exp += EXP;
        this.SetLevelBoyGirl();
    }

    private void SetLevelBoyGirl()
    {
        // Levels up while Exp covers the cost of the current level, given by maxExp[lvBoy - 1],
        // and lvBoy is below 100. Each level-up recurses, so one large credit can raise several
        // levels. Suppose maxExp[0] were 500 and maxExp[1] were 800, and Exp reached 1400 at level
        // 1: the first call leaves Exp at 900 and level 2, and the second leaves Exp at 100 and
        // level 3.
        if (GameManager.Exp >= GameManager.maxExp[GameManager.lvBoy - 1] && GameManager.lvBoy < 100)
        {
            GameManager.Exp -= GameManager.maxExp[GameManager.lvBoy - 1];
            GameManager.lvBoy++;
            // lvGirl rises with lvBoy but is never checked; only lvBoy limits leveling.
            GameManager.lvGirl++;
            if (GameManager.lvBoy == 100)
            {
                // At the level cap any leftover experience is dropped, so Exp stays at 0 at level
                // 100.
                GameManager.Exp = 0;
            }
            this.SetLevelBoyGirl();
        }
    }
}
