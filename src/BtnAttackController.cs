/*
 * Forwards an EasyTouch touch-down to Player.OnclickAttack only when the touched object is this
 * GameObject, and holds the event subscription only while the component is enabled.
 */
using HedgehogTeam.EasyTouch;
using UnityEngine;

public class BtnAttackController : MonoBehaviour
{
    public PlayerController Player;
    private void OnEnable()
    {
        EasyTouch.On_TouchDown += BtnAttack;
    }
    private void OnDisable()
    {
        EasyTouch.On_TouchDown -= BtnAttack;
    }
    private void BtnAttack(Gesture gesture)
    {
        if (gesture.pickedObject != null && gesture.pickedObject == this.gameObject)
        {
            Player.OnclickAttack();
        }
    }

}
