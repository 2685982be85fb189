/*
 * Shows the main menu while this object is enabled and hides it when disabled.
 */
using UnityEngine;

public class OnEnableUFE : MonoBehaviour {
    private void OnEnable()
    {
        ShowMainMenu.Show();
    }

    private void OnDisable()
    {
        ShowMainMenu.Hide();
    }
}
