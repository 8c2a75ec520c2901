/*
 * Places a sensor under its parent and uses contacts with colliders tagged Platform to switch
 * BoxPlayer on or off. Type 0 sits 1.12 units above the parent and turns BoxPlayer off. Any other
 * type sits at the parent's origin and turns it back on. Update resets the local position every
 * frame, so the offset holds whatever the parent does.
 */
using UnityEngine;
public class TriggerPlatform : MonoBehaviour
{
    public int type;
    public BoxCollider2D BoxPlayer;

    // Update is called once per frame
    void Update()
    {
        if (type == 0)
        {
            transform.localPosition = new Vector3(0, 1.12f, 0);
        }
        else
        {
            transform.localPosition = new Vector3(0, 0, 0);
        }
    }
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.CompareTag("Platform"))
        {
            if (type == 0)
            {
                BoxPlayer.enabled = false;
            }
            else
            {
                BoxPlayer.enabled = true;
            }
        }
    }
}
