/*
 * Activates target on enable and, if target still exists, deactivates it on disable.
 */
using UnityEngine;

public class EnableSync : MonoBehaviour {
    public GameObject target;
    void OnEnable(){
        target.SetActive(true);
    }

    void OnDisable(){
    if (target != null)
        target.SetActive(false);
    }
}
