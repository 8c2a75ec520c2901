/*
 * Drags the main camera sideways while a touch moves or the left mouse button is held and the
 * pointer ray hits no collider. The camera's y stays at 0 and its z at -10.
 */
using UnityEngine;

public class CameraMenuShopController : MonoBehaviour {

    private Vector3 Origin;
    private Vector3 Diference;

    private bool Move;

    public int type;

    void Update()
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved) || Input.GetMouseButton(0)) && !Physics.Raycast(ray, out hit))
        {
            // Origin is captured once per drag, and Diference is the pointer's world point
            // relative to the camera. The new camera x is Origin.x minus that offset.
            Diference = (Camera.main.ScreenToWorldPoint(Input.mousePosition) ) - Camera.main.transform.position;

            if (!Move)
            {
                Move = true;
                Origin = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            }
        }
        else
            Move = false;

        // type 0 clamps x to 0..4.1 and any other type clamps it to 0..2.
        if (Move && type == 0)
            Camera.main.transform.position = new Vector3(Mathf.Clamp(Origin.x - Diference.x, 0f, 4.1f),
            0f, -10f);
        else  if (Move)
            Camera.main.transform.position = new Vector3(Mathf.Clamp(Origin.x - Diference.x, 0, 2f),
            0f, -10f);
  
    }
}
