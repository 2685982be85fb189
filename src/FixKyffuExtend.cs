/*
 * While makeExtend is set, Update copies the world positions of four target transforms onto the
 * arm, forearm, hand and collarbone each frame. This runs after each change the Animator makes
 * during Update. ExtendArm and DisextendArm only toggle the flag. Rotations are never copied. Once
 * the flag is cleared, the bones simply stop being overridden.
 */
using UnityEngine;

public class FixKyffuExtend : MonoBehaviour
{
    public Transform arm;
    public Transform targetArm;
    public Transform forearm;
    public Transform targetForearm;
    public Transform hand;
    public Transform targetHand;
    public Transform collarbone;
    public Transform targetCollarbone;

    private Transform originalPosArm;
    private Transform originalPosForearm;
    private Transform originalPosHand;
    private Transform originalPosCollarbone;
    private bool makeExtend;

    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        // Transform is a reference type, so these fields point at the same bone objects rather
        // than holding snapshots of their positions.
        originalPosArm = arm;
        originalPosForearm = forearm;
        originalPosHand = hand;
        originalPosCollarbone = collarbone;
    }

    // Update is called once per frame
    void Update()
    {
        if (makeExtend)
        {
            arm.transform.position = targetArm.transform.position;
            forearm.transform.position = targetForearm.transform.position;
            hand.transform.position = targetHand.transform.position;
            collarbone.transform.position = targetCollarbone.transform.position;
        }
    }

    public void ExtendArm()
    {
        makeExtend = true;

    }
    public void DisextendArm()
    {
        makeExtend = false;
    }
}
