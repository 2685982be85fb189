/*
 * Resets Time.timeScale to 1 so a pause does not persist, then loads MainMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InGameButtons : MonoBehaviour {
    public void BackMenu() {
        Time.timeScale = 1;
        SceneManager.LoadScene("MainMenu");
    }
}
