using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Message popup, reached through the static SendMsg on every enabled instance.
/// </summary>
public class MsgManager : MonoBehaviour {
	public GameObject popUp;
	public Text msgText;

	private delegate void MsgHandler (string msg);
	private static MsgHandler Sender;

	void OnEnable () {
		Sender += ShowMsg;
	}

	void OnDisable () {
		Sender -= ShowMsg;
	}

	void ShowMsg (string msg) {
		msgText.text = msg;
		popUp.SetActive (true);
	}

	public static void SendMsg (string msg) {
		if (Sender != null)
			Sender (msg);
	}
}
