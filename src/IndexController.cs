/*
 * Gives a game object one public integer, index, that can be set in the inspector.
 */
using UnityEngine;

public class IndexController : MonoBehaviour
{
    public int index;
}
