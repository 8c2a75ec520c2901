/*
 * Drives a single projectile from spawn to removal. Start chooses a motion from type: a straight
 * tween, an upward or downward arc, a drop, a slow slide, or a physics push, aimed by isright, and
 * always schedules a timed Destroy. OnTriggerEnter2D then routes contacts by type: 10 and above
 * only affect the Player, and lower types only affect Enemy objects through EnemyController.
 * KillEnemy reads the shared GameManager.Enemy list for splash hits, and the CheckEffPet methods
 * roll a pet effect against GameManager gear arrays.
 */
using DG.Tweening;
using UnityEngine;

public class BulletController : MonoBehaviour
{
    /// <summary>
    /// Selects both the motion in Start and the contact rule; types with no Start case, such as 0,
    /// 8 or 10 and above, get no movement here and only the timed Destroy.
    /// </summary>
    public int type;
    /// <summary>
    /// 0 sends the bullet toward +x; any other value sends it toward -x.
    /// </summary>
    public int isright;
    public int atkPhy,atkMagic,typeene;
    public int EffPet;
    public bool isCrit;
    public GameObject EffectbulletHero;
    float distance;
    /// <summary>
    /// Waypoints for DOPath: index 0 is the bending control point and index 1 is the end point.
    /// </summary>
    private Vector3[] posAttack = new Vector3[2];
    // Start is called before the first frame update
    void Start()
    {
        switch (type) {
            case 1:
            if (isright == 0)
            {
                // Covers 6.3 units in 0.7 s at constant speed, about 9 units per second, and
                // finishes before the 1 s timed Destroy, so DeleteObject's impact effect plays.
                this.transform.DOMoveX(this.transform.position.x + 6.3f, 0.7f).SetEase(Ease.Linear).OnComplete(DeleteObject);
            }
            else
            {
                this.transform.DOMoveX(this.transform.position.x - 6.3f, 0.7f).SetEase(Ease.Linear).OnComplete(DeleteObject);
            }
            break;
            case 2:
            if (isright == 0)
            {
                // Starting at (0,0), the end is (6.3,0.2) and the control point is (3.15,1.5), so
                // the path rises 1.5 mid-flight and lands 0.2 higher.
                posAttack[1] = this.transform.position + new Vector3(6.3f,0.2f, 0);
                posAttack[0] = new Vector3((posAttack[1].x + this.transform.position.x) / 2, this.transform.position.y + 1.5f, 0);
                this.transform.DOPath(posAttack, 0.8f, PathType.CatmullRom, PathMode.TopDown2D, 10, null).SetLookAt(0.1f).SetEase(Ease.Linear).OnComplete(DeleteObject);
            }
            else
            {
                posAttack[1] = this.transform.position + new Vector3(-6.3f,0.2f, 0);
                posAttack[0] = new Vector3((posAttack[1].x + this.transform.position.x) / 2, this.transform.position.y + 1.5f, 0);
                this.transform.DOPath(posAttack, 0.8f, PathType.CatmullRom, PathMode.TopDown2D, 10, null).SetLookAt(0.1f).SetEase(Ease.Linear).OnComplete(DeleteObject);
            }
            break;
            case 3:
            if (isright == 0)
            {
                // Mirrors case 2 downward: the control point sits 1.5 below the start and the end
                // 0.2 below.
                posAttack[1] = this.transform.position + new Vector3(6.3f,-0.2f, 0);
                posAttack[0] = new Vector3((posAttack[1].x + this.transform.position.x) / 2, this.transform.position.y - 1.5f, 0);
                this.transform.DOPath(posAttack, 0.8f, PathType.CatmullRom, PathMode.TopDown2D, 10, null).SetLookAt(0.1f).SetEase(Ease.Linear).OnComplete(DeleteObject);
            }
            else
            {
                posAttack[1] = this.transform.position + new Vector3(-6.3f,-0.2f, 0);
                posAttack[0] = new Vector3((posAttack[1].x + this.transform.position.x) / 2, this.transform.position.y - 1.5f, 0);
                this.transform.DOPath(posAttack, 0.8f, PathType.CatmullRom, PathMode.TopDown2D, 10, null).SetLookAt(0.1f).SetEase(Ease.Linear).OnComplete(DeleteObject);
            }
            break;
            case 4:
            if (isright == 0)
            {
                // Drops 4.5 straight down, bowing 0.7 toward the facing side at half height; from
                // (0,0) facing right the path is (0.7,-2.25) then (0,-4.5).
                posAttack[1] = this.transform.position + new Vector3(0,-4.5f, 0);
                posAttack[0] = new Vector3(this.transform.position.x+0.7f, (posAttack[1].y + this.transform.position.y) / 2,0);
                this.transform.DOPath(posAttack, 0.8f, PathType.CatmullRom, PathMode.TopDown2D, 10, null).SetLookAt(0.1f).SetEase(Ease.Linear).OnComplete(DeleteObject);
            }
            else
            {
                posAttack[1] = this.transform.position + new Vector3(0, -4.5f, 0);
                posAttack[0] = new Vector3(this.transform.position.x - 0.7f, (posAttack[1].y + this.transform.position.y) / 2, 0);
                this.transform.DOPath(posAttack, 0.8f, PathType.CatmullRom, PathMode.TopDown2D, 10, null).SetLookAt(0.1f).SetEase(Ease.Linear).OnComplete(DeleteObject);
            }
            break;
            case 5:
            if (isright == 0)
            {
                // This 2 s tween has no OnComplete; the 1 s timed Destroy below removes the bullet
                // after about 2.5 units without an impact effect.
                this.transform.DOMoveX(this.transform.position.x + 5f, 2).SetEase(Ease.Linear);
            }
            else
            {
                this.transform.DOMoveX(this.transform.position.x - 5f, 2).SetEase(Ease.Linear);
            }
            break;
            case 6:
            if (isright == 0)
            {
                // A one-time push of 400 along x; the resulting speed depends on the Rigidbody2D's
                // mass.
                GetComponent<Rigidbody2D>().AddForce(Vector2.right*400);
            }
            else
            {
                GetComponent<Rigidbody2D>().AddForce(-Vector2.right*400);
            }
            break;
        }

        // Physics bullets live 3.5 s and all others 1 s; the path tweens (0.7–0.8 s) complete
        // before this timer.
        if(type!=6)
        Destroy(this.gameObject, 1f);
        else
        Destroy(this.gameObject, 3.5f);
    }
    /// <summary>
    /// Runs on tween completion and spawns the impact effect at the final position before removal.
    /// </summary>
    void DeleteObject()
    {
        Instantiate(EffectbulletHero, this.transform.position, Quaternion.identity);
        Destroy (this.gameObject);

    }

    private void OnTriggerEnter2D(Collider2D target) {

        // Type 10 also spawns the poison effect at the player; any enemy-fired type passes atkPhy
        // and typeene to the player.
        if (type >= 10)//Attack player
        {
            if (target.gameObject.CompareTag("Player"))
            {
                if(type==10)
                    Instantiate(Resources.Load("EffPoison"), target.gameObject.transform.position, Quaternion.identity);
                target.gameObject.GetComponent<PlayerController>().get_HitEnemy(atkPhy,typeene);
                Destroy(this.gameObject);
            }
        }
        else//Attack Enemy
        {
            if (target.gameObject.CompareTag("Enemy"))
            {
                if (type < 5)//nomal attack
                {
                    // Type 0 is not destroyed on contact, so it can strike every enemy it passes
                    // through until its timer ends.
                    if (type == 0)//Heroattack+Skill
                    {
                        target.gameObject.GetComponent<EnemyController>().gethit_damage(atkPhy, atkMagic, 1, 1, isCrit);
                        Instantiate(EffectbulletHero, target.gameObject.transform.position, Quaternion.identity);
                        CheckEffPetWhenAttackG(target.gameObject);
                    }
                    else//attackHero withPet Girl
                    {
                        // Types 1–4 pass 0 as the third argument, splash within 1.3 units, and
                        // then destroy the bullet; KillEnemy runs first because it reads this
                        // bullet's position.
                        target.gameObject.GetComponent<EnemyController>().gethit_damage(atkPhy, atkMagic, 0, 1, isCrit);
                        KillEnemy(1.3f,0,target.gameObject);
                        Instantiate(EffectbulletHero, this.transform.position, Quaternion.identity);
                        CheckEffPetWhenAttackG(target.gameObject);
                        Destroy(this.gameObject);
                    }

                }
                else if (type == 5)//Ice Magic
                {
                    // Pierces like type 0 and applies Ice to every enemy it touches.
                    target.gameObject.GetComponent<EnemyController>().gethit_damage(atkPhy, atkMagic, 1, 1, isCrit);
                    target.gameObject.GetComponent<EnemyController>().Ice();
                }
                else if (type == 6)//GetattackEnemy
                {
                    target.gameObject.GetComponent<EnemyController>().gethit_damage(atkPhy, atkMagic, 1, 1, isCrit);
                    CheckEffPetWhenAttackB(target.gameObject);
                }
                else if (type == 8)//Boss_Melf attack
                {
                    // Applies fixed arguments that ignore the bullet's attack fields; types 7 and
                    // 9 match no branch and do nothing on contact.
                    target.gameObject.GetComponent<EnemyController>().gethit_damage(0, 0, 26, 1, false);
                }
            }
        }
    }
    /// <summary>
    /// Damages every other enemy within distanceAttack and within 0.2 vertically, skipping hitEnemy,
    /// which already took the direct hit. For example, an enemy 1.0 away with a 0.1 height gap is
    /// hit, but one with a 0.3 gap is not.
    /// </summary>
    void KillEnemy(float distanceAttack, int way,GameObject hitEnemy) {
        for (int i = 0; i < GameManager.Enemy.Count; i++)
        {
            distance =Vector3.Distance(this.transform.position,GameManager.Enemy[i].transform.position);
            if (distance < distanceAttack) {
                if (Mathf.Abs(this.transform.position.y - GameManager.Enemy[i].transform.position.y) <= 0.2f)
                {
                    if(GameManager.Enemy[i]!=hitEnemy)
                    GameManager.Enemy[i].GetComponent<EnemyController>().gethit_damage(atkPhy, atkMagic, way, 1, isCrit);
                }
            }
        }
    }
    /// <summary>
    /// Rolls 0–99; the effect fires when the roll is below wearBoy[6]+15, so a value of 10 gives
    /// 25%, and 85 or more always fires. EffPet 1 calls Sock, 2 Ice and 3 Poison; any other value
    /// does nothing.
    /// </summary>
    void CheckEffPetWhenAttackB(GameObject ene) {
       int a =Random.Range(0,100);
        if (a < GameManager.wearBoy[6] + 15) {
            switch (EffPet)
            {
                case 1:
                ene.GetComponent<EnemyController>().Sock();
                break;
                case 2:
                ene.GetComponent<EnemyController>().Ice();
                break;
                case 3:
                ene.GetComponent<EnemyController>().Poison();
                break;
            }

        }
    }
    /// <summary>
    /// Same roll as CheckEffPetWhenAttackB, but it uses wearGirl[6] and serves types 0–4.
    /// </summary>
    void CheckEffPetWhenAttackG(GameObject ene) {
        int a = Random.Range(0, 100);
        if (a < GameManager.wearGirl[6] + 15)
        {
            switch (EffPet)
            {
                case 1:
                ene.GetComponent<EnemyController>().Sock();
                break;
                case 2:
                ene.GetComponent<EnemyController>().Ice();
                break;
                case 3:
                ene.GetComponent<EnemyController>().Poison();
                break;
            }

        }
    }
}
