/*
 * In LateUpdate, which runs after animation for the frame, sets this object's local position to
 * zero while the current MecanimControl clip name contains "fallingFrom", "ground" or "stand", and
 * to pos for any other clip.
 */
using UnityEngine;

public class FixLocalPos : MonoBehaviour {

    public Vector3 pos;
    MecanimControl mc;

    void GetControl()
    {
        mc = GetComponent<MecanimControl>();
    }
    // Update is called once per frame
    void LateUpdate()
    {
        // A LateUpdate with no cached control only looks it up and skips positioning for that
        // frame.
        if (mc == null)
        {
            GetControl();
            return;
        }
        if (mc.currentAnimationData.clipName.Contains("fallingFrom") || mc.currentAnimationData.clipName.Contains("ground") || mc.currentAnimationData.clipName.Contains("stand"))
        {
            transform.localPosition = Vector3.zero;
        }
        else
        {
            transform.localPosition = pos;
        }
    }
}
