/*
 * Shows one of two weapon objects based on this object's local Y angle: exactly 270 shows the
 * left-side weapon, and any other angle shows the right. DisableObject hides both.
 */
using UnityEngine;

public class FixObjectListener : MonoBehaviour
{
    public GameObject rightSideWeapon;
    public GameObject leftSideWeapon;

    public void EnableObject()
    {       
        if (gameObject.transform.localEulerAngles.y == 270)
        {
            leftSideWeapon.SetActive(true);
            rightSideWeapon.SetActive(false);
        }
        else
        {           
            leftSideWeapon.SetActive(false);
            rightSideWeapon.SetActive(true);
        }
    }

    public void DisableObject()
    {
        leftSideWeapon.SetActive(false);
        rightSideWeapon.SetActive(false);
    }
}
