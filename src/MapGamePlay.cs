/*
 * Holds Inspector-set map colliders and start and end points; Start does nothing.
 */
using UnityEngine;

public class MapGamePlay : MonoBehaviour
{
    public EdgeCollider2D[] _Left;
    public EdgeCollider2D[] _Right;
    public EdgeCollider2D[] _Direction;
    public BoxCollider2D _Ground;
    public Transform pointStart;
    public Transform pointEnd;
    
    void Start()
    {
       
    }

    
}
