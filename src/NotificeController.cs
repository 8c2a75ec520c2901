/*
 * Shows a short notice picked by type in Vietnamese or English, then fades it out and destroys it.
 */
using UnityEngine;

public class NotificeController : MonoBehaviour {
	public tk2dTextMesh textMeshNotifice;
	private float alpha = 1.0f;

	public int type;
	// Use this for initialization
	void Start () {
		// Types 0–4 each pick a message, and any other value keeps the text already on the mesh.
		// The English text for types 1 and 2 is the same.
		if (type == 0) {
			if (Application.systemLanguage == SystemLanguage.Vietnamese)
				textMeshNotifice.text = "Bạn phải bỏ đồ vào trước khi ép ngọc";
			else
				textMeshNotifice.text = "Error!";
		} else if (type == 1) {
			if (Application.systemLanguage == SystemLanguage.Vietnamese)
				textMeshNotifice.text = "Bạn cần mở thêm ô trống để ép ngọc";
			else
				textMeshNotifice.text = "You have not enough box";

		} else if (type == 2) {
			if (Application.systemLanguage == SystemLanguage.Vietnamese)
				textMeshNotifice.text = "Đã hết chỗ để ép ngọc";
			else
				textMeshNotifice.text = "You have not enough box";

		} else if (type == 3) {
			if (Application.systemLanguage == SystemLanguage.Vietnamese)
				textMeshNotifice.text = "Chúc mừng bạn đã ép ngọc thành công!";
			else
				textMeshNotifice.text = "Craft successfully!";
		} else if (type == 4) {
			if (Application.systemLanguage == SystemLanguage.Vietnamese)
				textMeshNotifice.text = "Bạn chưa phải là VIP!";
			else
				textMeshNotifice.text = "You are not VIP!";
		}
		textMeshNotifice.Commit();
		displaytextMesh ();
	}

	/// <summary>
	/// Fades through a self-scheduling Invoke, dropping alpha by 0.05 every 0.1 s. Starting from
	/// 1.0, alpha falls below 0 after about 20 calls, roughly two seconds, and the object is then
	/// destroyed.
	/// </summary>
	void displaytextMesh(){
		alpha -= 0.05f;
			
		Invoke ("displaytextMesh", 0.1f);
		textMeshNotifice.color = new Color (1, 1, 1, alpha);
		GetComponent<tk2dSlicedSprite> ().color = new Color (0, 0, 0, alpha);

		if (alpha < 0) {
			Destroy (gameObject);
		}
	}

}
