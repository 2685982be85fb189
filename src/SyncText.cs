/*
 * Each frame, makes the attached Text enabled exactly when the target Image is, writing the flag
 * only when the two differ.
 */
using UnityEngine;
using UnityEngine.UI;

public class SyncText : MonoBehaviour {

    public Image target;
    Text label;
    void Awake(){
        label = GetComponent<Text>();
    }
	
	// Update is called once per frame
	void Update () {
	    if (target.enabled != label.enabled){
            label.enabled = target.enabled;
        }
	}
}
