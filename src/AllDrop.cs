/*
 * Lets a dropped item bounce up to twice off platforms, then freezes it as a bobbing pickup listed
 * in GameManager.ListItemDrop. Update clamps x to -4.8..10 and z to 0.
 */
using UnityEngine;
using DG.Tweening;

public class AllDrop : MonoBehaviour {
	public GameObject spriteItem;
	public GameObject Eff;
	int count;

	void Update(){
		transform.position = new Vector3 (Mathf.Clamp(transform.position.x,-4.8f,10f), transform.position.y, 0f);
	}

	void OnCollisionEnter2D(Collision2D target){
		// A bounce only counts when the short box cast just under the item finds the Platform
		// layer. A hit without that only reparents the item to the surface.
		if (count < 2) {
			if (target.gameObject.CompareTag ("Platform") || target.gameObject.CompareTag ("Ground") || target.gameObject.CompareTag ("Left") || target.gameObject.CompareTag ("Right")) {
				transform.parent = target.transform;
				if (Physics2D.BoxCast (transform.position + new Vector3 (0f, 0.2f, 0f), new Vector2 (0.3f, 0.1f), 0f, Vector2.down, 0.3f, 1 << LayerMask.NameToLayer ("Platform")).collider != null) {
					GetComponent<Rigidbody2D> ().AddForce (Vector2.up * 200f);
					count++;
				}
			}
		} else {
			// Once count reaches 2, the next collision of any tag freezes the item as a kinematic
			// trigger and bobs its sprite 0.1 up and down forever.
			Eff.SetActive (true);
			GetComponent<BoxCollider2D> ().isTrigger = true;
			GetComponent<Rigidbody2D> ().isKinematic = true;
			GameManager.ListItemDrop.Add (this.gameObject);
			spriteItem.transform.DOLocalMoveY (spriteItem.transform.localPosition.y + 0.1f, 1f).SetEase (Ease.Linear).SetLoops (-1, LoopType.Yoyo);
		}
	}
	
}
