/*
 * Turns a set of XWeaponTrail effects and their parent object on and off, treating the first
 * trail's parent as the parent of them all. Start and DisableWeaponTrail deactivate every trail
 * and hide that parent. EnableWeaponTrail acts only when yoda is set and picks trail 0 or trail 1
 * from this object's local Y angle. EnableWeaponTrailSpecial activates every trail. A hit made by
 * player 2 deactivates every trail but leaves the parent active.
 */
using UnityEngine;
using Xft;

public class FixEnableWeaponTrail : MonoBehaviour
{
    public XWeaponTrail[] weaponTrail;

    public bool yoda;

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
        if (UFE.GetPlayer2() == hitter)
        {
            foreach (XWeaponTrail x in weaponTrail)
                x.Deactivate();
        }
    }

    void Start()
    {
        foreach (XWeaponTrail x in weaponTrail)
            x.Deactivate();

        weaponTrail[0].transform.parent.gameObject.SetActive(false);
    }

    public void DisableWeaponTrail()
    {
        foreach (XWeaponTrail x in weaponTrail)
            x.Deactivate();

        weaponTrail[0].transform.parent.gameObject.SetActive(false);
    }

    public void EnableWeaponTrail()
    {
        if (yoda)
        {
            // Angles under 91 use trail 0 and show the parent. Exactly 270 switches to trail 1 and
            // leaves the parent as it is. Any other angle changes nothing.
            if (gameObject.transform.localEulerAngles.y < 91)
            {
                weaponTrail[0].Activate();
                weaponTrail[1].Deactivate();

                weaponTrail[0].transform.parent.gameObject.SetActive(true);
            }         
        }

        if (yoda)
        {
            if (gameObject.transform.localEulerAngles.y == 270)
            {
                weaponTrail[0].Deactivate();
                weaponTrail[1].Activate();
            }
        }
            

    }

    public void EnableWeaponTrailSpecial()
    {
        foreach (XWeaponTrail x in weaponTrail)
        {
            x.Activate();
            weaponTrail[0].transform.parent.gameObject.SetActive(true);
        }
    }
}
