/*
 * Drives a summoned pet that lives ten seconds, walks along its row to an enemy and attacks it
 * through Spine animations. Update picks a target and approaches it. Within 1.5 units it plays the
 * attack clip once half a second has passed since the last one. That clip's Spine event calls
 * AttackNone to damage enemies in front. The end of a clip other than run or idle clears the flags
 * so the cycle can repeat.
 */
using UnityEngine;
using Spine;
using Spine.Unity;
using Spine.Unity.Examples;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;
using EasyUI.PickerWheelUI;
using UnityEngine.UI;

public class PetAtttackController : MonoBehaviour{
    float distance;
    float distance1;
    bool isright;
    bool isComplete=true;
    bool isattack;
	bool isAttacking;
    bool isHave;
    GameObject _target;
    /// <summary>
    /// Seconds since the last attack clip finished; gates the next attack.
    /// </summary>
    float currentTime;
    public int atkPhy;
    public int atkMagic;
    SkeletonAnimation skeletonAnimationHead;

    void Start()
    {
        skeletonAnimationHead = GetComponent<SkeletonAnimation>();
        skeletonAnimationHead.state.Complete += AnimationComplete;
		skeletonAnimationHead.state.Event += ActiveSkill;

        Destroy(gameObject,10);
        
    }

    void Update()
    {
        if(_target==null)
        {
            // isHave stays false for this frame even if a target is found, so chasing starts on
            // the next frame.
            FindTarget();
            isHave=false;
        }else
        {
            distance = Mathf.Abs(transform.position.x - _target.transform.position.x);
            isHave=true;
            
        }
        currentTime += Time.deltaTime;
        if(isHave)
        {
            if(Mathf.Abs(transform.position.y - _target.transform.position.y)<=0.2f)
            {
                if(!GameManager.isWin && !GameManager.isLose )
                {
                    if(!isattack && isComplete && !isAttacking)
                    {
                        if(transform.position.x<_target.transform.position.x)
                        {
                            transform.Translate(Vector2.right*5 * Time.deltaTime);
                            skeletonAnimationHead.skeleton.flipX=false;
                            SetAnim("run", true );
                            
                        }else
                        {
                            transform.Translate(-Vector2.right*5 * Time.deltaTime);
                            skeletonAnimationHead.skeleton.flipX=true; 
                            SetAnim("run", true );
                            
                        }
                        
                        
                    }
                    
                    // Between 1.5 and 2.5 units the flags keep their state, so the pet neither
                    // walks nor resets; past 2.5 they clear and it chases again.
                    if(distance<1.5f && _target!=null)
                    {
                        if(Mathf.Abs(transform.position.y - _target.transform.position.y)<=0.2f && isComplete)
                        {
                            isattack=true;
                            isAttacking=true;
                            FlipMove();
                            
                            // With currentTime 0.3 the pet idles in place; with 0.6 it starts the
                            // attack, and isComplete blocks a restart until AnimationComplete. At
                            // exactly 0.5 neither branch runs.
                            if(currentTime>0.5f)
                            {
                                SetAnim("attack", false );
                                isComplete=false;
                                
                            }
                            else if(currentTime<0.5f)
                            {
                                isAttacking = true;
                                SetAnim("idle", true );
                                
                            }
                        }   
                    }
                
                    if(distance>2.5f && _target!=null)
                    {
                        isattack=false;    
                        isAttacking = false;     
                        isComplete=true;
                    }
                    
                }else
                {
                    SetAnim("idle", false );
                }
                
            }else
            {
                SetAnim("idle", true ); 
            }
        }else
        {
            SetAnim("idle", true ); 
            
        }
        
        
    }
    void FindTarget()
    {
        // Takes the last listed enemy within 20 units whose y is within 0.2, not the closest, and
        // overwrites distance with a straight-line value.
        for(int i=0;i<GameManager.Enemy.Count;i++)
        {
            distance = Vector3.Distance(transform.position, GameManager.Enemy[i].transform.position);
            if(distance<20)
            {
                if(Mathf.Abs(transform.position.y -GameManager.Enemy[i].transform.position.y)<=0.2f)
                {
                    _target = GameManager.Enemy[i];
                }
            }
        }
    }

    void SetAnim (string nameAnim, bool loop) {
        
			// Skips the call when the clip is already playing, so Update can request the same
			// looping clip every frame without restarting it; the loop flag is then ignored.
			if (skeletonAnimationHead.AnimationName != nameAnim) {
				skeletonAnimationHead.state.SetAnimation(0, nameAnim, loop);
               

			}
        
	}

    void FlipMove()
    {
        if(transform.position.x<_target.transform.position.x)
        {
            // isright is only set here, just before an attack clip can start, so AttackNone uses
            // the facing from the latest approach.
            isright=true;
            skeletonAnimationHead.skeleton.flipX=false;
        }else
        {
            isright=false;
            skeletonAnimationHead.skeleton.flipX=true;
        }
    }

    private void ActiveSkill( Spine.AnimationState state, int trackIndex, Spine.Event e )
    {
        if(e.ToString() =="attack")
        {
           AttackNone();
        }
    }

    private void AnimationComplete(Spine.AnimationState state, int trackIndex, int count)
    {
         // A finished clip whose state string is neither run nor idle restarts the cooldown and
         // clears all attack flags.
         if (state.ToString() !="run" && state.ToString() != "idle")
         {
            currentTime=0;
            isAttacking = false; 
            isattack = false;
            isComplete=true;
         }
    }

    void AttackNone()
    {
        for(int i=0;i<GameManager.Enemy.Count;i++)
        {
            distance = Vector3.Distance(transform.position, GameManager.Enemy[i].transform.position);
            if(distance<2)
            {
                // Hits each enemy within 2 units on the side the pet faces: to the left when
                // isright is false, to the right or at the same x when it is true. The continue
                // skips the second check after a hit.
                if(GameManager.Enemy[i].transform.position.x<transform.position.x && !isright) 
                {
                    GameManager.Enemy[i].GetComponent<EnemyController>().gethit_damage(atkPhy,atkMagic,0,2,false);
                    continue;
                }
            }
            if(distance<2)
            {
                if(GameManager.Enemy[i].transform.position.x>=transform.position.x && isright) 
                {
                    GameManager.Enemy[i].GetComponent<EnemyController>().gethit_damage(atkPhy,atkMagic,0,2,false);
                }
            }
        }
    }
}
