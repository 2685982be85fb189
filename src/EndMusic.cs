/*
 * Each frame, loops every clip except "BattleWon" and plays "Time of Heroes_looped_short" at half
 * volume, all others at full.
 */
using UnityEngine;

public class EndMusic : MonoBehaviour {
    public AudioSource music;

	// Update is called once per frame
	void Update () {
        if (music.clip != null){
            music.loop = music.clip.name != "BattleWon";
            music.volume = (music.clip.name != "Time of Heroes_looped_short") ? 1f : 0.5f;
        }
	}
}
