/*
 * On start, flips chosen axes of this object's local scale when its player's character faces local
 * Y 270. The facing is read from the first child of player 1's or player 2's ControlsScript,
 * chosen by PlayerTag.playerNum. Each set flag negates that axis, e.g. x alone turns (1,1,1) into
 * (-1,1,1).
 */
using UnityEngine;

public class InverseScale : MonoBehaviour
{
    public bool x;
    public bool y;
    public bool z;

    PlayerTag playerTag;
    void Start()
    {
        if (playerTag == null)
        playerTag = GetComponent<PlayerTag>();
     

        if (playerTag.playerNum == 1 && UFE.GetPlayer1ControlsScript().transform.GetChild(0).transform.localEulerAngles.y == 270 || playerTag.playerNum == 2 && UFE.GetPlayer2ControlsScript().transform.GetChild(0).transform.localEulerAngles.y == 270)
        {
            Vector3 s = transform.localScale;

            if (x)
                s.x *= -1;

            if (y)
                s.y *= -1;

            if (z)
                s.z *= -1;

            transform.localScale = s;
        }   
    }
}
