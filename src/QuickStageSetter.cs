/*
 * Lets the player step left or right through GuiManager.stages, shows the chosen stage's name,
 * logo and icon, and loads that stage's scene as a quick race. The chosen index is stored through
 * SerializationManager under "currentQuickStage", so it survives between sessions, and every write
 * to it redraws the view.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using EasyMobile;

public class QuickStageSetter : MonoBehaviour
{
    [Header("UI References")]
    public GameObject loadingPanel;
    public Text stageName;
    public Image stageLogo;
    public Image stageIcon;
    public Button stageButton;
    public Button leftButton;
    public Button rightButton;

    public int currentQuickStage
    {
        get { return SerializationManager.ReadFileInt("currentQuickStage", 0); }
        // Out-of-range writes wrap around: with 5 stages, setting -1 stores 4 and setting 5 stores
        // 0, so Left and Right cycle without end.
        set
        {
            int finalValue = value;

            if (finalValue < 0)
            {
                finalValue = GuiManager.stages.Count - 1;
            }
            else if (finalValue >= GuiManager.stages.Count)
            {
                finalValue = 0;
            }

            SerializationManager.SaveFile("currentQuickStage", finalValue);
            SetStage();
        }
    }

    private void Start()
    {
        stageButton.onClick.AddListener(LoadStage);
        leftButton.onClick.AddListener(Left);
        rightButton.onClick.AddListener(Right);
    }

    private void OnEnable()
    {
        SetStage();

        StageManager.OnChangeStage += SetStage;
    }

    private void OnDisable()
    {
        StageManager.OnChangeStage -= SetStage;
    }

    private void SetStage()
    {
        // Also runs whenever StageManager raises OnChangeStage, so the view follows stage changes
        // made elsewhere; the index is read back from storage on each call.
        StageInfo finalStage = GuiManager.stages[currentQuickStage];

        stageName.text = finalStage.stageName;
        stageLogo.sprite = finalStage.logo;
        stageIcon.sprite = finalStage.icon;
    }

    public void Left()
    {
        currentQuickStage--;
    }

    public void Right()
    {
        currentQuickStage++;
    }

    public void LoadStage()
    {
        // GameSetup runs first, so currentGameMode is already QuickRace and the loading panel is
        // visible when the scene load starts.
        GameSetup();

        Debug.Log("Load stage " + GuiManager.stages[currentQuickStage].sceneName);
        SceneManager.LoadScene(GuiManager.stages[currentQuickStage].sceneName);

        AnalyticsManager.instance.SendEvent("Play", "Quick Race", string.Empty, -1);
    }

    private void GameSetup()
    {
        GuiManager.currentGameMode = GuiManager.GameModes.QuickRace;
        loadingPanel.SetActive(true);
    }
}
