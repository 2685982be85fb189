/*
 * Forces Application.runInBackground on at start and turns it back on in any frame where it is
 * off; with debugLog set, it mirrors the value into runInBackgroundValue and logs each reset.
 */
using UnityEngine;

public class MyInitializations : MonoBehaviour {
    public bool debugLog;

    public bool runInBackgroundValue = true;

    private void Awake()
    {
    }

    private void Start()
    {
        Application.runInBackground = true;
    }

    private void Update()
    {
        if (debugLog)
        {
            runInBackgroundValue = Application.runInBackground;
        }
        if (!Application.runInBackground)
        {
            Application.runInBackground = true;
            if (debugLog)
            {
                Debug.Log("Re-Setting Application.runInBackground to TRUE at: " + Time.time);
            }
        }
    }
}
