/*
 * On enable, shows the end panel and reports glory points to GuiManager.EndGame. The static
 * LoadMainMenu raises an event that each enabled instance forwards to its
 * DefaultVersusModeAfterBattleScreen.
 */
using UnityEngine;

public class EndGameSetter : MonoBehaviour {
	
	delegate void GoHandler ();
	static event GoHandler MainMenu;
	
	void EndGame () {
		// If player 1 wins while player 2 took 1 round, this gives 3 - 1 = 2 points. Otherwise the
		// points equal player 1's round count.
		int points = (ResultData.playerWinner == 1) ? 3 - ResultData.player2rounds : ResultData.player1rounds;
		GuiManager.EndGame (points);
    }

	void OnEnable () {
		EndPanelShower.Show ();
		EndGame ();
		MainMenu += GoToMainMenu;
	}

	void OnDisable () {
		EndPanelShower.Hide ();
		MainMenu -= GoToMainMenu;
	}

	void GoToMainMenu () {
		GetComponent<DefaultVersusModeAfterBattleScreen> ().GoToMainMenu ();
	}
	

	public static void LoadMainMenu () {
		MainMenu ();
	}
}
