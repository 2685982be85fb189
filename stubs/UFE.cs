// Stand-in for the fighting engine (UFE and its types), which runs the fights. A plain stand-in: it
// keeps what the game sets up, starts a match of two players, and lets the host (example, tests)
// raise what a fight raises: round begin and end, hits and game end.
using UnityEngine;

public enum GameMode { VersusMode }

public class CharacterInfo : ScriptableObject
{
    public int playerNum;
    public float currentGaugePoints;
    public float maxGaugePoints;
}

public class StageOptions
{
    public string stageName;
}

public class HitBox { }
public class MoveInfo { }

public class MecanimAnimationData
{
    public string clipName;
}

public class MecanimControl : MonoBehaviour
{
    public MecanimAnimationData currentAnimationData = new MecanimAnimationData();
}

/// <summary>A match player; its object is named "Player1" or "Player2", its model is child 0.</summary>
public class ControlsScript : MonoBehaviour
{
    public CharacterInfo myInfo;

    public void AddGauge(float gaugeGain)
    {
        myInfo.currentGaugePoints = System.Math.Min(myInfo.currentGaugePoints + gaugeGain, myInfo.maxGaugePoints);
    }
}

/// <summary>The engine's after-battle screen.</summary>
public class DefaultVersusModeAfterBattleScreen : MonoBehaviour
{
    public void GoToMainMenu()
    {
        gameObject.SetActive(false);
        if (UFE.mainMenuScreen != null) UFE.mainMenuScreen.SetActive(true);
    }
}

public static class UFE
{
    public delegate void GameBeginHandler(CharacterInfo player1, CharacterInfo player2, StageOptions stage);
    public delegate void ResultHandler(CharacterInfo winner, CharacterInfo loser);
    public delegate void RoundBeginsHandler(int roundNumber);
    public delegate void HitHandler(HitBox strokeHitBox, MoveInfo move, CharacterInfo hitter);

    public static event GameBeginHandler OnGameBegin;
    public static event ResultHandler OnGameEnds;
    public static event ResultHandler OnRoundEnds;
    public static event RoundBeginsHandler OnRoundBegins;
    public static event HitHandler OnHit;

    public static GameMode gameMode;
    public static CharacterInfo player1Character;
    public static CharacterInfo player2Character;
    public static bool[] cpu = new bool[3];
    public static string stage;

    /// <summary>Given by the host: the engine's main-menu screen (the object with OnEnableUFE).</summary>
    public static GameObject mainMenuScreen;

    static ControlsScript player1;
    static ControlsScript player2;

    public static void SetPlayer1(CharacterInfo character) { player1Character = character; }
    public static void SetPlayer2(CharacterInfo character) { player2Character = character; }
    public static void SetCPU(int player, bool cpuToggle) { cpu[player] = cpuToggle; }
    public static void SetStage(string stageName) { stage = stageName; }

    public static CharacterInfo GetPlayer1() { return player1 == null ? null : player1.myInfo; }
    public static CharacterInfo GetPlayer2() { return player2 == null ? null : player2.myInfo; }
    public static ControlsScript GetPlayer1ControlsScript() { return player1; }
    public static ControlsScript GetPlayer2ControlsScript() { return player2; }

    /// <summary>Closes the main-menu screen, makes the match's two players and begins the game.</summary>
    public static void StartGame(float fadeTime)
    {
        if (mainMenuScreen != null) mainMenuScreen.SetActive(false);
        player1 = Spawn("Player1", player1Character, 1);
        player2 = Spawn("Player2", player2Character, 2);
        if (OnGameBegin != null) OnGameBegin(player1.myInfo, player2.myInfo, new StageOptions { stageName = stage });
    }

    static ControlsScript Spawn(string name, CharacterInfo character, int playerNum)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        new GameObject(character.name).transform.SetParent(go.transform);
        var controls = go.AddComponent<ControlsScript>();
        controls.myInfo = Object.Instantiate(character);
        controls.myInfo.playerNum = playerNum;
        go.SetActive(true);
        return controls;
    }

    // The host's part: what a fight raises.
    public static void FireRoundBegins(int roundNumber) { if (OnRoundBegins != null) OnRoundBegins(roundNumber); }
    public static void FireRoundEnds(CharacterInfo winner, CharacterInfo loser) { if (OnRoundEnds != null) OnRoundEnds(winner, loser); }
    public static void FireGameEnds(CharacterInfo winner, CharacterInfo loser) { if (OnGameEnds != null) OnGameEnds(winner, loser); }
    public static void FireHit(CharacterInfo hitter) { if (OnHit != null) OnHit(new HitBox(), new MoveInfo(), hitter); }
}
