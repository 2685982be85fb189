/*
 * On each enable, writes PlayerManager.playerName into the attached Text when player is 1,
 * otherwise RivalNameManager.currentName.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnlinePlayerNameSetter : MonoBehaviour {
    public int player;
    Text myText;

    void Awake(){
        myText = GetComponent<Text>();
    }
    void OnEnable(){
        SetName();
    }

    void SetName(){
        myText.text = (player == 1) ? PlayerManager.playerName : RivalNameManager.currentName;
    }
}
