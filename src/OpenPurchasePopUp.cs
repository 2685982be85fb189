/*
 * Activates popUp on every times-th enable, counted across all instances by a static counter, and
 * skips counting when topsecret is saved.
 */
using UnityEngine;

public class OpenPurchasePopUp : MonoBehaviour {
    public GameObject popUp;

    public int times = 3;
    private static int count = 0;

    private void OnEnable()
    {
        if (SerializationManager.ReadFileBool("topsecret"))
        {
            return;
        }
        count++;
        if (count >= times)
        {
            popUp.SetActive(true);
            count = 0;
        }
    }
}
