/*
 * On start, if the object tagged "Player" faces local Y 270, mirrors this object's local Y angle
 * by negating it, e.g. 90 becomes -90.
 */
using UnityEngine;

public class FixParticleRotation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (GameObject.FindGameObjectWithTag("Player").transform.localEulerAngles.y == 270)
        {
            Vector3 s = transform.localEulerAngles;
            s.y = s.y * -1;

            // Negating 0 still gives 0, so that case is turned to 180 instead.
            if (s.y == 0)
                s.y = 180;

            transform.localEulerAngles = s;
        }
           
    }   
}
