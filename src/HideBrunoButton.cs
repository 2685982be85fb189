/*
 * Deactivates its GameObject on enable when the saved topsecret flag is true.
 */
using UnityEngine;

public class HideBrunoButton : MonoBehaviour {
    private void OnEnable()
    {
        if (SerializationManager.ReadFileBool("topsecret"))
        {
            gameObject.SetActive(false);
        }
    }
}
