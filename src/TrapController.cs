/*
 * Controls an enemy trap whose typeTrap selects its behaviour. Type 0 is a moving trap. It picks a
 * direction once in Start, runs toward the player's side at 2 units per second, stays clamped
 * inside a horizontal band and destroys itself after 6 seconds. Types 1 to 4 are animated with
 * Spine. A Spine event named attack plays the sound for that type and enables the trap's
 * BoxCollider2D. The first animation completion destroys the trap. On touching the Player, every
 * type deals get_HitEnemy(0, 25) and then applies a status effect that depends on its type.
 */
using UnityEngine;
using Spine.Unity;
using Spine;
public class TrapController : MonoBehaviour
{
    public int typeTrap;
    public SkeletonAnimation skeletonTrap;
    private GameObject _Player;
    private bool isRight;
    // Start is called before the first frame update
    void Start()
    {
        // Both Spine handlers are attached for every type, but each one checks typeTrap itself, so
        // type 0 ignores animation completion and attack events.
        skeletonTrap.state.Complete += AnimationComplete;
        skeletonTrap.state.Event += ActiveSkill;
        _Player = GameObject.FindGameObjectWithTag("Player");
        if (typeTrap == 0)
        {
            Destroy(gameObject, 6f);
            // The direction is fixed at spawn and never updated. A trap at exactly the player's x
            // goes left.
            if (transform.position.x < _Player.transform.position.x)
            {
                isRight = true;
            }
            else
            {
                isRight = false;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (typeTrap == 0)
        {
            // Keeps x within -4.8 to 10 and forces z to 0 every frame. The velocity below still
            // pushes outward, so a trap at an edge stays pinned there until its 6 seconds run out.
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, -4.8f, 10f), transform.position.y, 0);
            if (isRight)
            {
                // Only the horizontal velocity is overwritten, so gravity and other vertical
                // motion from the Rigidbody2D are kept.
                GetComponent<Rigidbody2D>().velocity = new Vector2(2, GetComponent<Rigidbody2D>().velocity.y);
            }
            else
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(-2, GetComponent<Rigidbody2D>().velocity.y);
            }
        }

    }
    void AnimationComplete(Spine.AnimationState state, int trackIndex, int count)
    {
        if (typeTrap != 0)
        {
            Destroy(gameObject);
        }
    }
    void ActiveSkill(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        // Only the event named attack matters here. The collider is enabled at that moment, so the
        // trap's hit is tied to this point in the animation.
        if (e.ToString() == "attack")
        {
            if (typeTrap != 0)
            {
                if (typeTrap == 1)
                {
                    AudioController.Instance.SoundTrap2();
                }
                if (typeTrap == 2)
                {
                    AudioController.Instance.SoundTrap3();
                }
                if (typeTrap == 3)
                {
                    AudioController.Instance.SoundTrap4();
                }
                if (typeTrap == 4)
                {
                    AudioController.Instance.SoundTrap5();
                }
                GetComponent<BoxCollider2D>().enabled = true;
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.CompareTag("Player"))
        {

            // Types 1 and 3 both poison, type 2 freezes, type 0 calls Sock and type 4 calls Skull.
            // Any other typeTrap value does nothing on contact.
            switch (typeTrap)
            {
                case 0:
                    target.gameObject.GetComponent<PlayerController>().get_HitEnemy(0, 25);
                    target.gameObject.GetComponent<PlayerController>().Sock();
                    break;
                case 1:
                    target.gameObject.GetComponent<PlayerController>().get_HitEnemy(0, 25);
                    target.gameObject.GetComponent<PlayerController>().Poison();
                    break;
                case 2:
                    target.gameObject.GetComponent<PlayerController>().get_HitEnemy(0, 25);
                    target.gameObject.GetComponent<PlayerController>().Ice();
                    break;
                case 3:
                    target.gameObject.GetComponent<PlayerController>().get_HitEnemy(0, 25);
                    target.gameObject.GetComponent<PlayerController>().Poison();
                    break;
                case 4:
                    target.gameObject.GetComponent<PlayerController>().get_HitEnemy(0, 25);
                    target.gameObject.GetComponent<PlayerController>().Skull();
                    break;
            }

        }
    }
}
