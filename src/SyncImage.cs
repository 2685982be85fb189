/*
 * Each frame, copies target's enabled flag onto this GameObject's Image, writing it only when the
 * two differ.
 */
using UnityEngine;
using UnityEngine.UI;

public class SyncImage : MonoBehaviour {
    public Image target;

    Image img;

    void Awake(){
        img = GetComponent<Image>();
    }
    void Update () {
		if (target.enabled != img.enabled){
            img.enabled = target.enabled;
        }
	}
}
