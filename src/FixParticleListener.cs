/*
 * Turns hand particle effects and indexed unique effects on and off, and clears them when this
 * component's character is hit. The character is identified only by the parent object's name,
 * "Player1" or "Player2". The hand to use follows this object's local Y angle: exactly 270 means
 * the right-hand effect, any other angle the left. The unique effects are addressed by array
 * index.
 */
using UnityEngine;

public class FixParticleListener : MonoBehaviour
{
    public GameObject leftHandParticleEffect;
    public GameObject rightHandParticleEffect;
    public GameObject[] uniqueParticleEffect;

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
        // The hitter is the attacker, so only the component under the other player's parent
        // reacts. A hit by player 1 clears effects under "Player2", and any other hitter clears
        // those under "Player1".
        if (UFE.GetPlayer1() == hitter)
        {
            if (transform.parent.name == "Player2")
            {
                if (uniqueParticleEffect != null)
                {
                    foreach (GameObject g in uniqueParticleEffect)
                    {
                        if (g != null)
                        g.SetActive(false);
                    }
                }              
            }
                
            // This runs separately from the unique loop and skips each hand effect that is null.
            if (transform.parent.name == "Player2" && (rightHandParticleEffect != null || leftHandParticleEffect != null))
            {
                if (leftHandParticleEffect != null) leftHandParticleEffect.SetActive(false);
                if (rightHandParticleEffect != null) rightHandParticleEffect.SetActive(false);
            }   
        }
        else
        {
            if (transform.parent.name == "Player1")
            {
                if (uniqueParticleEffect != null)
                {
                    foreach (GameObject g in uniqueParticleEffect)
                    {
                        if (g != null)
                            g.SetActive(false);
                    }
                }
            }
                

            if (transform.parent.name == "Player1" && (rightHandParticleEffect != null || leftHandParticleEffect != null))
            {
                if (leftHandParticleEffect != null) leftHandParticleEffect.SetActive(false);
                if (rightHandParticleEffect != null) rightHandParticleEffect.SetActive(false);
            }
        }
            
    }

    public void EnableParticleEffect()
    {
        if (gameObject.transform.localEulerAngles.y == 270)
        {
            rightHandParticleEffect.SetActive(true);
        }
        else
        {
            leftHandParticleEffect.SetActive(true);
        }
    }

    public void DisableParticleEffect()
    {
        if (gameObject.transform.localEulerAngles.y == 270)
        {
            rightHandParticleEffect.SetActive(false);
        }
        else
        {
            leftHandParticleEffect.SetActive(false);
        }
    }

    public void EnableUniqueParticle(int i)
    {
        if (uniqueParticleEffect != null)
        {
            // Only a null array is skipped; i must be a valid index whose entry is not null.
            uniqueParticleEffect[i].SetActive(true);
        }         
    }

    public void DisableUniqueParticle(int i)
    {
        if (uniqueParticleEffect != null)
        {
            uniqueParticleEffect[i].SetActive(false);
        }
    }
}
