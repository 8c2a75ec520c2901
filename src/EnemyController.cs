/*
 * Drives one enemy in battle. Each frame it faces the player and walks along x until within
 * rangeAttack, then attacks every timeAttack seconds with a direct hit, a thrown BulletController
 * or a CompleteAnim placed on the player. All damage goes through gethit_damage, which Poison and
 * SkillMap also call, while Ice and Sock halt Update until EndEffect. On death it bumps
 * GameManager's mission counters, drops loot, may win a boss stage and raises EnemyKilled. Half a
 * second later it leaves GameManager.Enemy and is destroyed.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Spine.Unity;

public class EnemyController : MonoBehaviour
{
    public int id; // 0-14: minions, 15-17: bonus minions, 18-22: bosses
    public bool isBoss;
    public float hp = 1000f;
    public int atkPhy, atkMagic, armorPhy, armorMagic;
    public int typeEne; // kind of hit the player takes (get_HitEnemy)
    public float speed = 1f, rangeAttack = 1.2f, timeAttack = 2f;
    public int numberCoin = 10;
    public GameObject bullet; // projectile (BulletController or CompleteAnim), none for melee
    public GameObject blood;
    public GameObject coinDrop, itemDrop;
    public GameObject[] jewelDrop; // by typeJewel: JewelUp, JewelUpMax, JewelCraft, IJewel
    public GameObject[] pickupDrop; // Hp, Mana, Slender, Candy
    public SkeletonAnimation skeletonAnimation;

    /// <summary>
    /// Raised once per death, after the drops and the win check, with empty arguments.
    /// </summary>
    public event EventHandler EnemyKilled;

    /// <summary>
    /// maxHp is the hp captured in Start, so Poison and SkillMap scale with full health, not with
    /// what is left. countAttack starts at 0, so the first attack comes as soon as the player is in
    /// range.
    /// </summary>
    float maxHp, countAttack;
    bool isDie, isIce, isSock;
    /// <summary>
    /// lastSource is the source of the latest hit. countPoison counts poison ticks, where 0 means
    /// no poison is running.
    /// </summary>
    int lastSource, countPoison;
    GameObject _Player, eff;

    void Start()
    {
        maxHp = hp;
        _Player = GameObject.FindGameObjectWithTag("Player");
        SetAnim("run", true);
    }

    void Update()
    {
        // While frozen, Sock'ed, dead or after the round ends, the enemy neither moves nor counts
        // down its attack timer.
        if (isDie || isIce || isSock || _Player == null || GameManager.isWin || GameManager.isLose)
        {
            return;
        }
        Vector3 posPlayer = _Player.transform.position;
        if (skeletonAnimation != null)
        {
            skeletonAnimation.skeleton.flipX = posPlayer.x < transform.position.x;
        }
        countAttack -= Time.deltaTime;
        // Range is the full distance, height included, but the walk below changes only x and sets
        // z to 0.
        if (Vector3.Distance(transform.position, posPlayer) > rangeAttack)
        {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(posPlayer.x, transform.position.y, 0), speed * Time.deltaTime);
        }
        else if (countAttack <= 0)
        {
            countAttack = timeAttack;
            Attack();
        }
    }

    void SetAnim(string nameAnim, bool loop)
    {
        if (skeletonAnimation != null)
        {
            skeletonAnimation.state.SetAnimation(0, nameAnim, loop);
        }
    }

    void Attack()
    {
        SetAnim("attack", false);
        // Without a bullet prefab the hit lands on the player at once.
        if (bullet == null)
        {
            _Player.GetComponent<PlayerController>().get_HitEnemy(atkPhy, typeEne);
            return;
        }
        GameObject b = Instantiate(bullet, transform.position, Quaternion.identity);
        if (b.GetComponent<BulletController>() != null)
        {
            b.GetComponent<BulletController>().atkPhy = atkPhy;
            b.GetComponent<BulletController>().typeene = typeEne;
            // The bullet keeps its height and flies over 0.6 s to the x the player had at launch.
            b.transform.DOMoveX(_Player.transform.position.x, 0.6f).SetEase(Ease.Linear);
        }
        else
        {
            // An area attack falls where the player stands.
            b.transform.position = _Player.transform.position;
            // A bullet prefab without BulletController is expected to carry CompleteAnim.
            b.GetComponent<CompleteAnim>().atkPhy = atkPhy;
            b.GetComponent<CompleteAnim>().typeene = typeEne;
        }
    }

    public void gethit_damage(int atkPhy, int atkMagic, int way, int source, bool isCrit)
    {
        if (isDie)
        {
            return;
        }
        int damage = 0;
        // way 26 deals no damage and shows no number, but still plays the hurt sound, feeds the
        // combo with 0 and can kill if hp is already 0 or less.
        if (way != 26)
        {
            // A piercing hit goes through half of the defences.
            int defPhy = way == 1 ? armorPhy / 2 : armorPhy;
            int defMagic = way == 1 ? armorMagic / 2 : armorMagic;
            // Each part is floored at 0 before adding. For example, atkPhy 120 vs armorPhy 50 and
            // atkMagic 30 vs armorMagic 60 gives 70 + 0 = 70; with way 1 the armors halve to 25
            // and 30, giving 95 + 0 = 95. A crit doubles the result, and anything under 10 is
            // raised to 10.
            damage = Math.Max(atkPhy - defPhy, 0) + Math.Max(atkMagic - defMagic, 0);
            if (isCrit)
            {
                damage = damage * 2;
            }
            if (damage < 10)
            {
                damage = 10;
            }
            hp -= damage;
            GameObject textBlood = Instantiate(blood, transform.position + new Vector3(UnityEngine.Random.Range(-0.2f, 0.2f), UnityEngine.Random.Range(1.2f, 1.8f), 0), Quaternion.identity);
            textBlood.GetComponent<TextmeshBlood>().Blood = damage;
            textBlood.GetComponent<TextmeshBlood>().type = isCrit ? 1 : 2;
        }
        // Source 0 plays SoundEnemyHurtB, and any other source plays SoundEnemyHurtG.
        if (source == 0)
        {
            AudioController.Instance.SoundEnemyHurtB();
        }
        else
        {
            AudioController.Instance.SoundEnemyHurtG();
        }
        lastSource = source;
        // Only sources 0 and 1 feed the combo and life steal; Poison and SkillMap pass source 2.
        if (source < 2 && _Player != null)
        {
            _Player.GetComponent<PlayerController>().InstanceCombo();
            _Player.GetComponent<PlayerController>().LifeSteal(damage);
        }
        if (hp <= 0)
        {
            Die();
        }
    }

    public void Ice()
    {
        if (isDie) return;
        isIce = true;
        SetEffect("Effect/EffIce");
        // Ice and Sock share one EndEffect timer, so either one restarts it, and when it fires it
        // clears both flags.
        CancelInvoke("EndEffect");
        Invoke("EndEffect", 3f);
    }

    public void Sock()
    {
        if (isDie) return;
        isSock = true;
        SetEffect("Effect/EffSock");
        CancelInvoke("EndEffect");
        Invoke("EndEffect", 2f);
    }

    public void Poison()
    {
        if (isDie) return;
        SetEffect("Effect/EffPoison");
        // A running poison is neither restarted nor extended; only its effect object is replaced.
        if (countPoison == 0)
        {
            Poisonrun();
        }
    }

    void Poisonrun()
    {
        countPoison += 1;
        // Each tick adds armorPhy to cancel the physical armor, so the net damage is 2% of maxHp.
        // For example, maxHp 1000 loses 20 per tick, or 120 over six ticks 0.5 s apart.
        gethit_damage((int)(maxHp * 2 / 100) + armorPhy, 0, 0, 2, false);
        if (countPoison < 6)
        {
            Invoke("Poisonrun", 0.5f);
        }
        else
        {
            countPoison = 0;
            // The reset lets a later Poison start again. EndEffect also clears any Ice or Sock
            // state and removes the effect.
            EndEffect();
        }
    }

    void SetEffect(string path)
    {
        if (eff != null)
        {
            Destroy(eff);
        }
        // Effects load from Resources and ride as a child 1.5 units above the enemy. Only one is
        // kept at a time, since a new one destroys the previous one.
        eff = Instantiate(Resources.Load(path)) as GameObject;
        eff.transform.parent = transform;
        eff.transform.localPosition = new Vector3(0, 1.5f, 0);
    }

    void EndEffect()
    {
        isIce = false;
        isSock = false;
        if (eff != null)
        {
            Destroy(eff);
        }
    }

    public void SkillMap()
    {
        // Armor is cancelled as in Poisonrun, so each call costs a fifth of maxHp. For example,
        // maxHp 1000 loses 200, and five calls kill an enemy at full health.
        gethit_damage((int)(maxHp / 5) + armorPhy, 0, 0, 2, false);
    }

    void Die()
    {
        // isDie is set first, so later hits, Ice, Sock and Poison return at once.
        isDie = true;
        CancelInvoke("Poisonrun");
        GameManager.countEnemy++;
        // Mission slots 10-14 count every kill, and 24-28 count boss kills only.
        for (int i = 10; i < 15; i++)
        {
            GameManager.progressMision[i]++;
        }
        if (isBoss)
        {
            for (int i = 24; i < 29; i++)
            {
                GameManager.progressMision[i]++;
            }
        }
        // Daily slots by id: minion 3 bumps slots 3 and 23, and boss 20 bumps slot 17 (15 + 20 -
        // 18). Ids 15-17 count in none.
        if (id < 15)
        {
            GameManager.progressMisionDaily[id]++;
            GameManager.progressMisionDaily[id + 20]++;
        }
        else if (id >= 18)
        {
            GameManager.progressMisionDaily[15 + id - 18]++;
        }
        if (_Player != null)
        {
            _Player.GetComponent<PlayerController>().SetLevelBoyGirl();
            // A kill by source 1 while levelSkillGirl[2] is above 0 triggers AfterEnemyDieWithGirl
            // at the death spot.
            if (lastSource == 1 && GameManager.levelSkillGirl[2] > 0)
            {
                _Player.GetComponent<PlayerController>().AfterEnemyDieWithGirl(transform.position);
            }
        }
        Drop();
        if (isBoss)
        {
            switch (id)
            {
                case 18: AudioController.Instance.SoundBoss1Die(); break;
                case 19: AudioController.Instance.SoundBoss2Die(); break;
                case 20: AudioController.Instance.SoundBoss3Die(); break;
                case 21: AudioController.Instance.SoundBoss4Die(); break;
                default: AudioController.Instance.SoundBoss5Die(); break;
            }
            // Nothing else wins a boss stage.
            if (GameManager.stage < 50 && GameManager.stage % 10 == 9)
            {
                // The boss win covers stages 9, 19, 29, 39 and 49.
                GameObject.FindGameObjectWithTag("UIGamePlay").GetComponent<UIGamePlayController>().Win();
            }
        }
        else
        {
            AudioController.Instance.SoundEnemyDie();
        }
        if (EnemyKilled != null)
        {
            EnemyKilled(this, EventArgs.Empty);
        }
        // The die animation plays while Gone waits half a second.
        SetAnim("die", false);
        Invoke("Gone", 0.5f);
    }

    // A dead enemy stays listed until it is destroyed: the callers loop over GameManager.Enemy.
    void Gone()
    {
        GameManager.Enemy.Remove(gameObject);
        Destroy(gameObject);
    }

    void Drop()
    {
        // Every kill drops one coin object holding this enemy's numberCoin.
        GameObject coin = Instantiate(coinDrop, transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
        coin.GetComponent<CoinDrop>().numberCoin = numberCoin;
        // The tutorial battle's first kill drops the girl's item the tutorial goes on with.
        if (GameManager.Tutorial < 2 ? GameManager.countEnemy == 1 : UnityEngine.Random.Range(0, 100) < 10)
        {
            // Once Tutorial is 2 or more, an item drops 10% of the time; before that, only the
            // kill that makes countEnemy 1 drops one.
            Instantiate(itemDrop, transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
        }
        // The jewel and pickup rolls are independent (15% and 20%), so one kill can drop a coin,
        // an item, a jewel and a pickup together.
        if (UnityEngine.Random.Range(0, 100) < 15)
        {
            // Increase gems (IJewel) drop on the endless and bonus floors only.
            int typeJewel = GameManager.stage < 50 ? UnityEngine.Random.Range(0, 3) : 3;
            // typeJewel indexes jewelDrop and is written into the drop. Below stage 50 the integer
            // Range gives 0, 1 or 2, never 3; from stage 50 on it is always 3.
            GameObject jewel = Instantiate(jewelDrop[typeJewel], transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
            jewel.GetComponent<JewelDrop>().typeJewel = typeJewel;
        }
        if (UnityEngine.Random.Range(0, 100) < 20)
        {
            // One pickup, chosen uniformly from pickupDrop.
            Instantiate(pickupDrop[UnityEngine.Random.Range(0, pickupDrop.Length)], transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
        }
    }
}
