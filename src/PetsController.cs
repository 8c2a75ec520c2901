/*
 * Makes a pet follow the player and, when isAuto is 1, collect dropped items. Each frame it copies
 * the player's facing, then either walks straight to the item chosen by FindTarget or keeps near
 * the player. Beyond one unit it steps toward a point behind and above the player. Within one unit
 * it starts a single half-second x tween to one unit behind. isMove and the stored tween stop
 * tweens from piling up, and ChangeIsMove lets outside code allow a new one. Touching a tagged
 * pickup in auto mode adds it to GameManager totals, removes it from the shared list and destroys
 * it.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Spine;
using Spine.Unity;
using Spine.Unity.Examples;
using UnityEngine.U2D;

public class PetsController : MonoBehaviour
{
    public int isAuto;
    int mapIndex;
    int crrS;
    public tk2dSpriteAnimator anim;
    float distance;
    float distance1;
    public bool isMove;
    public PlayerController Player;
    bool isGetCoin;
    bool isRight;
    Tween _tweenMove;
    GameObject _target;
    /// <summary>
    /// Bottle amount per map group, read with mapIndex; six entries cover stages 0 to 59.
    /// </summary>
    int[] bonusMH={300,600,1500,2000,3000,3000};
    string[] nameAnim={"Pet1","Pet2","Pet3","Pet4","Pet5","Pet6"};
    string[] nameAnimUP={"Pet1UP","Pet2UP","Pet3UP","Pet4UP","Pet5UP","Pet6UP"};
    
    void Start()
    {
        // Integer division groups every ten stages: stage 25 gives map 2.
        mapIndex=GameManager.stage/10;
    }

    void Update()
    {
        isRight=Player.isright;
        distance = Mathf.Abs(transform.position.x - Player.transform.position.x);
        // isGetCoin changes only in auto mode, so otherwise the pet always follows the player.
        if(isAuto==1)
        {
            if(_target==null)
            {
                FindTarget();
                isGetCoin=false;
                
            }else
            {
                distance1 = Mathf.Abs(transform.position.x -_target.transform.position.x);
                isGetCoin=true;
                // Killing the follow tween and clearing isMove lets a fresh tween start once the
                // item is gone.
                _tweenMove.Kill();
                isMove=false;
            }
        }
        
        
        if(!isGetCoin)
        {
            if( distance >1)
            {
                // Each frame beyond one unit, any pending tween is dropped and Move takes one step
                // at 3 units per second.
                _tweenMove.Kill();
                Move();
            }else 
            {
                // isMove keeps the tween from restarting every frame. It stays set after the
                // tween's final Move until ChangeIsMove or a new target clears it.
                if(!isMove)
                {
                    if(isRight)
                    {
                        _tweenMove=transform.DOMoveX(Player.transform.position.x-1,0.5f).SetEase(Ease.Linear).OnComplete(Move);
                        transform.localScale=new Vector3(-1,1,1);
                       
                    }else
                    {
                        _tweenMove=transform.DOMoveX(Player.transform.position.x+1,0.5f).SetEase(Ease.Linear).OnComplete(Move);
                        transform.localScale=new Vector3(1,1,1);
                        
                    }
                    isMove=true;
                }
                
                
            }
        }else
        {
            if(transform.position.x<_target.transform.position.x)
            {
                transform.localScale=new Vector3(-1,1,1);
            }else
            {
                transform.localScale=new Vector3(1,1,1);
            }
            // Moves on both axes toward the item at 5 units per second; once the pickup is
            // destroyed, Unity's null check on _target sends Update back to FindTarget.
            transform.position = Vector3.MoveTowards(transform.position , _target.transform.position, 5 * Time.deltaTime);
        }
    }

    void Move()
    {
        // Facing right, the goal is the player plus (-1, 1.5), otherwise plus (1, 1.5), so the pet
        // trails one unit behind and above. An x scale of -1 pairs with the player facing right.
        if(isRight)
        {
            transform.position=Vector3.MoveTowards(transform.position,Player.transform.position-new Vector3(1,-1.5f,0),3*Time.deltaTime);
            transform.localScale=new Vector3(-1,1,1);
        }else
        {
            transform.position=Vector3.MoveTowards(transform.position,Player.transform.position+new Vector3(1,1.5f,0),3*Time.deltaTime);
            transform.localScale=new Vector3(1,1,1);
        }
        isMove=true;
    }
    void FindTarget()
    {
        
        // Keeps the last non-null item within 20 units horizontally, not the nearest, and
        // overwrites distance1 as it scans.
        for(int i=0;i<GameManager.ListItemDrop.Count;i++)
        {
            
            if(GameManager.ListItemDrop[i]!=null)
            {
                
                    distance1 = Mathf.Abs(transform.position.x - GameManager.ListItemDrop[i].transform.position.x);
                    if(distance1<20)
                    {
                        _target = GameManager.ListItemDrop[i];
                       
                    }
                    
            }
                

        }
    }
    public void ChangeIsMove()
    {
        _tweenMove.Kill();
        isMove=false;
    }

    public void ChangeAnim(int typePet,int levelID)
    {
        // levelID 0 plays the base clip for typePet and any other value plays its UP clip; typePet
        // must be 0 to 5.
        if(levelID==0)
        {
            anim.Play(nameAnim[typePet]);
        }else anim.Play(nameAnimUP[typePet]);
        
        
    }
    void OnTriggerEnter2D(Collider2D target)
    {
        // Each pickup branch updates its counter, then removes the object from ListItemDrop before
        // destroying it, so the shared list no longer holds it.
        if(isAuto==1)
        {
            if (target.gameObject.CompareTag("Item"))
            {
                AudioController.Instance.SoundTakeItem();
                target.gameObject.GetComponent<ItemDrop>().AddItemToList();
                GameManager.ListItemDrop.Remove(target.gameObject);
                Destroy(target.gameObject);
                
            }else if (target.gameObject.CompareTag("JewelCraft"))
            {
                AudioController.Instance.SoundTakeItem();
                GameManager.JewelCraft[target.gameObject.GetComponent<JewelDrop>().type]+=1;
                GameManager.ListItemDrop.Remove(target.gameObject);
                Destroy(target.gameObject);
            }else if (target.gameObject.CompareTag("JewelUp"))
            {
                AudioController.Instance.SoundTakeItem();
                GameManager.numberJewelUP[target.gameObject.GetComponent<JewelDrop>().type]+=1;
                GameManager.ListItemDrop.Remove(target.gameObject);
                Destroy(target.gameObject);
            }else if (target.gameObject.CompareTag("JewelUpMax"))
            {
                AudioController.Instance.SoundTakeItem();
                GameManager.numberJewelUPMax[target.gameObject.GetComponent<JewelDrop>().type]+=1;
                GameManager.ListItemDrop.Remove(target.gameObject);
                Destroy(target.gameObject);
            }
            else if (target.gameObject.CompareTag("Hp"))
            {
                AudioController.Instance.SoundTakeItem();
                // Bottles add the map's bonus: on stage 25, health gains 1500.
                GameManager.totalbottleHealth+=bonusMH[mapIndex];
                GameManager.ListItemDrop.Remove(target.gameObject);
                Destroy(target.gameObject);
            }
            else if (target.gameObject.CompareTag("Mana"))
            {
                AudioController.Instance.SoundTakeItem();
                GameManager.totalbottleMana+=bonusMH[mapIndex];
                GameManager.ListItemDrop.Remove(target.gameObject);
                Destroy(target.gameObject);
            }
            else if (target.gameObject.CompareTag("Slender"))
            {
                AudioController.Instance.SoundTakeItem();
                GameManager.numberSlender++;
                GameManager.ListItemDrop.Remove(target.gameObject);
                Destroy(target.gameObject);
            }else if (target.gameObject.CompareTag("Candy"))
            {
                
                // Candy and IJewel pickups play no sound.
                GameManager.numberCandy++;
                GameManager.ListItemDrop.Remove(target.gameObject);
                Destroy(target.gameObject);
            }else if (target.gameObject.CompareTag("IJewel"))
            {
                
                GameManager.numberJewelIncrease[target.gameObject.GetComponent<JewelDrop>().type]++;
                GameManager.ListItemDrop.Remove(target.gameObject);
                Destroy(target.gameObject);
            }
        }
    }
}
