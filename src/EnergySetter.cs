using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The saved energy, and the label that mirrors it and updates on each change.
/// </summary>
public class EnergySetter : MonoBehaviour {
	public delegate void EventHandler ();
	public static EventHandler OnChangeEnergy;

	Text myText;

	public static int energyAmount {
		get { return SerializationManager.ReadFileInt ("energyAmount"); }
		set {
			SerializationManager.SaveFile ("energyAmount", value);
			if (OnChangeEnergy != null)
				OnChangeEnergy ();
		}
	}

	void Awake () {
		myText = GetComponent<Text> ();
	}

	void OnEnable () {
		SetValue ();
		OnChangeEnergy += SetValue;
	}

	void OnDisable () {
		OnChangeEnergy -= SetValue;
	}

	void SetValue () {
		myText.text = energyAmount.ToString ();
	}
}
