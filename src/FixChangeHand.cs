/*
 * Each frame, shows the left-hand object and hides the right one when this object's local Y angle
 * is exactly 270, and does the reverse for any other angle.
 */
using UnityEngine;

public class FixChangeHand : MonoBehaviour
{
    public GameObject rightHandObject;
    public GameObject leftHandObject;

    // Update is called once per frame
    void Update()
    {
        if (gameObject.transform.localEulerAngles.y == 270)
        {
            rightHandObject.SetActive(false);
            leftHandObject.SetActive(true);
        }
        else
        {
            leftHandObject.SetActive(false);
            rightHandObject.SetActive(true);
        }
    }
}
