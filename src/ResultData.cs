/*
 * Tracks round wins per player and the match winner in static fields, reset on each enable, by
 * handling UFE's round-end and game-end events while enabled.
 */
using UnityEngine;

public class ResultData : MonoBehaviour {
	public static int player1rounds;
    public static int player2rounds;
	public static int playerWinner = 0;
	// Use this for initialization
	void Init () {
	playerWinner = 0;
	player1rounds = 0;
	player2rounds = 0;
	}
	void OnEnable() {
        Init();
		UFE.OnGameEnds += GameEnd;
		UFE.OnRoundEnds += RoundEnd;
    }
	void OnDisable() {
		UFE.OnGameEnds -= GameEnd;
		UFE.OnRoundEnds -= RoundEnd;
    }
	
	void GameEnd(CharacterInfo winner, CharacterInfo loser){
		playerWinner = winner.playerNum;
	}
	
	void RoundEnd(CharacterInfo winner, CharacterInfo loser){
		// A winner whose playerNum is neither 1 nor 2 adds to neither count.
		if (winner.playerNum == 1 ) {
			player1rounds++;
		}else if (winner.playerNum == 2 ){
			player2rounds++;
		}
	}
}
