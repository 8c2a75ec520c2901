/*
 * Bounces a dropped coin on platforms and then brings it to the player. It bounces up to three
 * times off surfaces that have a platform below. The next collision after that turns it into a
 * trigger and jumps it toward the player, and Update then homes it in. A 4.5-second timer starts
 * the homing anyway, and every frame the coin is kept within fixed horizontal bounds.
 */
using UnityEngine;
using DG.Tweening;

public class CoinDrop : MonoBehaviour
{
    bool isComplete =false;
    int count=0;
    GameObject _Player;
    public int numberCoin;
    float numberscale;
    int random;

    void Start()
    {
        _Player=GameObject.FindGameObjectWithTag("Player");
        Invoke("completeWay2",4.5f);

        // Bigger stacks look bigger: numberCoin 20 gives 0.5 + 0.1 = 0.6.
        numberscale=0.5f+0.005f*numberCoin;
        transform.localScale=new Vector3(numberscale,numberscale,numberscale);

        // The integer Range excludes its maximum, so this is 0 or 1, fixing the coin's bounce
        // direction for its whole life.
        random=Random.Range(0,2);
    }

    void Update()
    {
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, -5.2f, 10.2f), transform.position.y, 0);

        if(isComplete)
        {
            transform.position=Vector3.MoveTowards(transform.position,_Player.transform.position+new Vector3(0,Random.Range(0.3f,0.6f)),10*Time.deltaTime);
        }
    }

    void OnCollisionEnter2D(Collision2D target)
    {
        if(count<3)
        {
            if(target.gameObject.CompareTag("Platform") || target.gameObject.CompareTag("Ground")||target.gameObject.CompareTag("Left")||target.gameObject.CompareTag("Right")) 
            {
                transform.parent=target.transform;
                var hit= Physics2D.BoxCast(transform.position, new Vector2(0.3f, 0.1f), 0f, Vector2.down,0.3f, 1 << LayerMask.NameToLayer("Platform"));
                // A bounce only happens and counts when a Platform-layer surface lies within 0.3
                // units below, so pure wall hits neither push nor count.
                if(hit.collider!=null)
                {
                    
                    if(random==0)
                    {
                        GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(0.1f,0.35f),1)*Random.Range(220,280));
                    }else
                    {
                        GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-0.35f,-0.1f),1)*Random.Range(220,280));
                    }
                    
                    count++;
                }
                  
            }
        }else
        {
            GetComponent<BoxCollider2D>().isTrigger=true;
            GetComponent<Rigidbody2D>().gravityScale=0;

            transform.DOJump(_Player.transform.position+new Vector3(Random.Range(-0.2f,0.2f),Random.Range(0f,0.7f),0),5,1,Random.Range(1.1f,1.6f),false).SetEase(Ease.Linear).OnComplete(completeWay).SetDelay(Random.Range(0f,0.85f));
            
        }
    }

    void completeWay2()
    {
        GetComponent<BoxCollider2D>().isTrigger=true;

        isComplete=true;
        
    }
    void completeWay()
    {
        isComplete=true;
        
    }
}
