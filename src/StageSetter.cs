/*
 * Shows the current championship stage from StageManager and starts a championship match on it.
 * LoadStage sets up UFE and game state through GameSetup (player character, random CPU, rival
 * name, stage and versus mode), then calls UFE.StartGame and sends analytics; WaitToLoad does the
 * same after showing the loading panel and waiting two seconds. A leaderboard query can replace
 * the rival's name with a random player id when its scores arrive.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using EasyMobile;

public class StageSetter : MonoBehaviour
{
    [Header("UI References")]
    public GameObject loadingPanel;
    public Text stageName;
    public Image stageLogo;
    public Image stageIcon;

    private void Start()
    {
        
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
        // Redrawn on enable and whenever StageManager raises OnChangeStage.
        StageInfo stage = StageManager.GetCurrentStage();

        stageName.text = stage.stageName;
        stageLogo.sprite = stage.logo;
        stageIcon.sprite = stage.icon;
    }

    private IEnumerator CoLoad()
    {
        loadingPanel.SetActive(true);

        // WaitForSeconds uses scaled time, so the delay stretches when Time.timeScale is lowered.
        yield return new WaitForSeconds(2f);

        LoadStage();
    }

    public void WaitToLoad()
    {
        StartCoroutine(CoLoad());
    }

    public void LoadStage()
    {
        // GameSetup must run before UFE.StartGame so the player, stage and mode are already set
        // when the game starts.
        GameSetup();

        Debug.Log("Load stage " + StageManager.GetCurrentStage().sceneName);
        UFE.StartGame(0.5f);

        AnalyticsManager.instance.SendEvent("Play", "Championship", string.Empty, -1);
        AnalyticsManager.instance.SendEvent("Selection", GuiManager.GetSelectedItem().itemName, string.Empty, -1);
    }

    private void GameSetup()
    {
        UFE.SetPlayer1(GuiManager.GetSelectedItem().character);
        EndPanelShower.ShowInputs();
        SkillSetter.SetSkins();
        GuiManager.SelectRandomCPU();
        RivalNameManager.SetName();
        GetLeaderboarsPlayer();
        UFE.SetStage(StageManager.GetCurrentStage().sceneName);
        UFE.gameMode = GameMode.VersusMode;
        GuiManager.currentGameMode = GuiManager.GameModes.Championship;
        loadingPanel.SetActive(true);
    }

    private void GetLeaderboarsPlayer()
    {
        // Scores are requested only when a local game-services user exists; they arrive later,
        // asynchronously, through OnScoresLoaded.
        if (GameServices.LocalUser != null)
        {
            GameServices.LoadScores("Rank", 10, 20, UnityEngine.SocialPlatforms.TimeScope.Today, UnityEngine.SocialPlatforms.UserScope.Global, OnScoresLoaded);
        }
    }

    private void OnScoresLoaded(string leaderboardName, UnityEngine.SocialPlatforms.IScore[] scores)
    {
        // An empty or missing result leaves the name set by RivalNameManager.SetName; otherwise
        // one score is picked at random, since the int Random.Range excludes its upper bound.
        if (scores != null && scores.Length > 0)
        {
            int i = Random.Range(0, scores.Length);

            RivalNameManager.currentName = scores[i].userID;
        }
    }
}
