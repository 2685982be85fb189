/*
 * On enable, writes the current stage's required rank, prefixed with a plus sign, into the sibling
 * Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrentStageRankSetter : MonoBehaviour {

	Text myText;

	void Awake () {
		myText = GetComponent<Text> ();
	}

	void OnEnable () {
		myText.text = "+" + StageManager.GetCurrentStage ().rankRequired;
	}
}
