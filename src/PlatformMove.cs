/*
 * Sends a platform on an endless linear back-and-forth from its starting position, with direction
 * and distance chosen by type.
 */
using UnityEngine;
using DG.Tweening;

public class PlatformMove : MonoBehaviour
{
    public int type;

    void Start()
    {
        Move();
    }

    void Move(){
        if (type == 0) {
            // Type 0 goes 2 units right, type 1 goes 2.5 units down, and any other type goes 1.5
            // units left. Each leg takes two seconds, and the Yoyo loop with -1 repeats the return
            // forever.
            transform.DOMoveX(transform.position.x+2,2).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        }else if (type == 1) {
            transform.DOMoveY(transform.position.y - 2.5f, 2).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        }else{
            transform.DOMoveX(transform.position.x - 1.5f, 2).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        }
    }
}
