/*
 * Activates only the character object at currentIndex and deactivates the rest, on enable and also
 * in the editor, because of ExecuteInEditMode.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class SkinSetter : MonoBehaviour
{
    public int currentIndex;
    public bool show;

    public List<GameObject> characters;

    private void OnEnable()
    {
        SetSkin();
    }

    private void Update()
    {
        // Ticking show in the inspector acts as a one-shot refresh; clearing it makes the skin
        // apply only once.
        if (show)
        {
            show = false;
            SetSkin();
        }
    }

    public void SetSkin()
    {
        for (int i = 0; i < characters.Count; i++)
        {
            characters[i].SetActive(currentIndex == i);
        }
    }
}
