/*
 * Once, at start, moves this object by offset in world space by adding each component of offset to
 * its current position.
 */
using UnityEngine;

public class ReposProjectile : MonoBehaviour
{
    Transform character;
    public Vector3 offset;

    void Start()
    {
        character = UFE.GetPlayer1ControlsScript().transform;
        transform.position = new Vector3(transform.position.x + offset.x, transform.position.y + offset.y, transform.position.z + offset.z);                        
    }    
}
