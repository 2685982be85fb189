/*
 * Moves objectToMove between two stored poses. TargetTransform copies the local position and
 * rotation of targetTransform, and OrigenTransform copies those of origenTransform. Any UFE hit
 * event puts it back at the origin pose. The handler is added in OnEnable and removed in
 * OnDisable, so a disabled component gets no hit callbacks.
 */
using UnityEngine;

public class FixChangeTransform : MonoBehaviour
{
    public GameObject objectToMove;

    public Transform targetTransform;
    public Transform origenTransform;

    private void OnEnable()
    {
        UFE.OnHit += Hit;
    }

    private void OnDisable()
    {
        UFE.OnHit -= Hit;
    }


    private void Hit(HitBox strokeHitBox, MoveInfo move, CharacterInfo hitter)
    {

        objectToMove.transform.localPosition = origenTransform.localPosition;
        objectToMove.transform.localRotation = origenTransform.localRotation;

    }

    private void TargetTransform()
    {
        objectToMove.transform.localPosition = targetTransform.localPosition;
        objectToMove.transform.localRotation = targetTransform.localRotation;
    }
    private void OrigenTransform()
    {
        objectToMove.transform.localPosition = origenTransform.localPosition;
        objectToMove.transform.localRotation = origenTransform.localRotation;
    }
}
