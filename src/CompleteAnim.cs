/*
 * Drives a short-lived effect or attack object whose behaviour is chosen by the integer type.
 * Start hooks it to either a tk2d sprite animator or a Spine skeleton. Both destroy the object
 * when their animation completes and switch on its BoxCollider2D at a named animation event. While
 * the collider is on, OnTriggerEnter2D deals atkPhy and atkMagic damage to the player or to
 * enemies, depending on type. Some types also apply Ice, Sock or Poison.
 */
using DG.Tweening;
using Spine.Unity;
using UnityEngine;

public class CompleteAnim : MonoBehaviour
{
    public int type; //type=0:side //1:gamePlayController//2:bossController//3:trap//4: combo//5: skill1 boy//6:skill2 boy//7: skill pet//8: skill boss//9: skill3 boy//10
    public int atkPhy, atkMagic;
    public int EffPet;
    //0: no eff//1:sock//2: ice//3:poison

    public tk2dSpriteAnimator anim;
    public SkeletonAnimation skeleAnim;

    public int typeene;
    public bool isCrit;
    public int isBoy;
    GameObject _UIGamePlay;
    // Start is called before the first frame update
    void Start()
    {
        _UIGamePlay = GameObject.FindGameObjectWithTag("UIGamePlay");
        // Types 0, 4, 5, 7, 8, 9 and 10 use the tk2d animator. Every other type, such as 1, 2, 3
        // and 6, needs skeleAnim set, because its state is subscribed in the else branch.
        if(type==0 || type==4 || type==5 || type==7 || type==8 || type ==9||type==10)
        {
            //tk2d anim
            anim.AnimationCompleted += CompleteAnimation;
            anim.AnimationEventTriggered += TriggerHand;
            // Type 8 shakes the camera as soon as it starts, which relies on the UIGamePlay object
            // found above.
            if (type==8)
            {
                ShakeCamera();
            }
        }else
        {
            //spine anim
            skeleAnim.state.Complete += CompleteSkeletonAnim;
            skeleAnim.state.Event += ActiveSkill;
        }
        
    }
    void CompleteAnimation(tk2dSpriteAnimator a, tk2dSpriteAnimationClip clip)
    {
        Destroy(gameObject);
    }

    private void OnTriggerEnter2D(Collider2D target)
    {
        // Types 1, 2 and 10 hit the Player; disabling the collider on first contact means each
        // object damages the player at most once.
        if (type==1 || type==2 || type==10)
        {
            if (target.gameObject.CompareTag("Player"))
            {
                GetComponent<BoxCollider2D>().enabled = false;
                target.GetComponent<PlayerController>().get_HitEnemy(atkPhy, typeene);
                if (type==1) //ene1
                {
                    target.GetComponent<PlayerController>().CheckTroi();
                }
            }
        }else if (type!=5)//skill1 player
        {
            // Every remaining type except 5 hits objects tagged Enemy. The collider stays on, so
            // one object can damage several enemies. Type 5 deals no damage through this method.
            if(target.gameObject.CompareTag("Enemy"))
            {
                target.gameObject.GetComponent<EnemyController>().gethit_damage(atkPhy, atkMagic, 1, isBoy, isCrit);
                // After the damage, type 6 adds Ice, type 4 adds Sock, and types 7, 8 and 9 roll
                // for the pet effect; other enemy-hitting types only deal damage.
                if (type==6)
                {
                    target.gameObject.GetComponent<EnemyController>().Ice();
                } 
                else if(type==4)
                {
                    target.gameObject.GetComponent<EnemyController>().Sock();
                } 
                else if(type==7)
                {
                    CheckEffPetWhenAttackG(target.gameObject); //skill pet
                } 
                else if(type==8||type==9)
                {
                    CheckEffPetWhenAttackB(target.gameObject); //skill boss or skill 3 boy
                } 
            }
           
        }

    }
    void TriggerHand(tk2dSpriteAnimator a, tk2dSpriteAnimationClip clip, int frameno)
    {
        // For EffSkill3Boy the hitbox is enabled and the object drops 4.5 units in 0.1 seconds,
        // shaking the camera when the move completes.
        if(clip.name== "EffSkill3Boy")
        {
            GetComponent<BoxCollider2D>().enabled = true;
            transform.DOMoveY(transform.position.y - 4.5f, 0.1f).SetEase(Ease.Linear).OnComplete(ShakeCamera);
        }else if(clip.name=="EffSkill1Boy")
        {
            GetComponent<BoxCollider2D>().enabled = true;
        }
    }
    void ShakeCamera()
    {
        _UIGamePlay.GetComponent<UIGamePlayController>().ShakeCamera();
    }
    void CompleteSkeletonAnim(Spine.AnimationState state, int trackIndex, int count)
    {
        Destroy(gameObject);
    }
    void ActiveSkill(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        // Only a Spine event whose string form is attack enables the hitbox, and only for types 2
        // and 6; other events and types are ignored.
        if(e.ToString()=="attack")
        {
            if(type==2 || type==6)
            {
                GetComponent<BoxCollider2D>().enabled = true;
            }
        }
    }
    /// <summary>
    /// Rolls an integer from 0 to 99 and applies the EffPet status when it is below wearBoy[6] plus
    /// 15. For example, wearBoy[6] = 10 gives a threshold of 25, so 25 of the 100 values succeed, a
    /// 25% chance; a sum of 100 or more always succeeds. EffPet 0, or any value outside 1 to 3,
    /// applies nothing.
    /// </summary>
    void CheckEffPetWhenAttackB(GameObject ene)
    {
        int i = Random.Range(0, 100);
        if (i < GameManager.wearBoy[6]+15)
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
    /// <summary>
    /// Same roll as CheckEffPetWhenAttackB, but the chance comes from wearGirl[6].
    /// </summary>
    void CheckEffPetWhenAttackG(GameObject ene)
    {
        int i = Random.Range(0, 100);
        if (i < GameManager.wearGirl[6]+15)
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
