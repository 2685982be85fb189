/*
 * Plays a sequence of meshes like a flipbook. Start collects the children of child 3 into the
 * special list and the children of child 4 into the ultimate list. GoEnableCoroutine starts a
 * coroutine that hides child 0's renderer and shows each mesh in turn for meshTime seconds, hiding
 * the one before. At the end it restores child 0's renderer. So the children must be ordered with
 * the main renderer at index 0 and the two mesh groups at 3 and 4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FixKyffuMultiMesh : MonoBehaviour
{

    private List<GameObject> lChildsSpecial = new List<GameObject>();
    private List<GameObject> lChildsUltimate = new List<GameObject>();

    public float meshTime = 0.03f;

    void Start()
    {
        foreach (Transform child in transform.GetChild(3).transform)
        {
            lChildsSpecial.Add(child.gameObject);
        }

        foreach (Transform child in transform.GetChild(4).transform)
        {
            lChildsUltimate.Add(child.gameObject);
        }
    }

    public void GoEnableCoroutine(int attack)
    {
        StartCoroutine(EnableGameobjects(meshTime, attack));
    }

    /// <summary>
    /// attack 0 plays the special list and any other value plays the ultimate list. An empty list
    /// runs no steps and leaves child 0's renderer untouched.
    /// </summary>
    IEnumerator EnableGameobjects(float frecuency, int attack)
    {
        if (attack == 0)
        {
            for (int i = 0; i < lChildsSpecial.Count; i++)
            {
                transform.GetChild(0).GetComponent<Renderer>().enabled = false;

                lChildsSpecial[i].gameObject.SetActive(true);

                if (i != 0)
                {
                    lChildsSpecial[i - 1].gameObject.SetActive(false);
                }

                // With three meshes: step 0 shows mesh 0; step 1 shows mesh 1 and hides mesh 0;
                // step 2 shows mesh 2, hides mesh 1, then at once hides mesh 2 and turns child 0
                // back on. The coroutine then waits one more interval before it ends.
                if (i == lChildsSpecial.Count - 1)
                {
                    lChildsSpecial[i].gameObject.SetActive(false);
                    transform.GetChild(0).GetComponent<Renderer>().enabled = true;
                }

                yield return new WaitForSeconds(frecuency);
            }
        }
        else
        {
            for (int i = 0; i < lChildsUltimate.Count; i++)
            {
                transform.GetChild(0).GetComponent<Renderer>().enabled = false;

                lChildsUltimate[i].gameObject.SetActive(true);

                if (i != 0)
                {
                    lChildsUltimate[i - 1].gameObject.SetActive(false);
                }

                if (i == lChildsUltimate.Count - 1)
                {
                    lChildsUltimate[i].gameObject.SetActive(false);
                    transform.GetChild(0).GetComponent<Renderer>().enabled = true;
                }

                yield return new WaitForSeconds(frecuency);
            }
        }     
    }
}
