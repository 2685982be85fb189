/*
 * Rewrites its Text every frame with the countdown from the assigned ClockManager until new shop
 * items appear.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopTimerSetter : MonoBehaviour
{
    private Text myText;
    public ClockManager clock;

    private void Awake()
    {
        myText = GetComponent<Text>();
    }

    private void Update()
    {
        myText.text = "New items will appear in " + clock.GetCurrentTime(true);
    }
}
