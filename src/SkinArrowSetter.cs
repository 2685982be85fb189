/*
 * Follows an ItemArrowSetter: each time it raises OnChangeItem, the index of its currently chosen
 * item is copied into the SkinSetter on this GameObject, and that skin is shown.
 */
using UnityEngine;

public class SkinArrowSetter : MonoBehaviour
{
    public ItemArrowSetter character;
    private SkinSetter skinSetter;

    private void Awake()
    {
        skinSetter = GetComponent<SkinSetter>();
    }

    private void OnEnable()
    {
        character.OnChangeItem += SetSkin;
    }

    private void OnDisable()
    {
        character.OnChangeItem -= SetSkin;
    }

    private void SetSkin()
    {
        skinSetter.currentIndex = character.items[character.currentItem].index;
        skinSetter.SetSkin();
    }
}
