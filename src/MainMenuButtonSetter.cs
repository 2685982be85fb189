/*
 * Wires this object's Button to EndGameSetter.LoadMainMenu.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class MainMenuButtonSetter : MonoBehaviour
{
    private Button button;

    void Awake()
    {
        button = GetComponent<Button>();
        // Added in Awake, so the listener exists before the first frame.
        button.onClick.AddListener(GoToMainMenu);
    }

    void GoToMainMenu()
    {
        EndGameSetter.LoadMainMenu();
    }
}
