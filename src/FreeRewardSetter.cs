/*
 * Drives the free-reward button from FreeRewardManager's availability and open state. SetSkin
 * picks the sprite and which of two overlays shows. While the waiting overlay is visible, Update
 * writes the clock's remaining time every frame. Redraws go through DelaySetSkin, which waits half
 * a second before calling SetSkin. They are triggered when the clock finishes or restarts, when
 * the manager opens a reward, and once after the manager instance exists. Opening also schedules a
 * local notification timed to the clock's countdown.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class FreeRewardSetter : MonoBehaviour
{
    [Header("Skins")]
    public GameObject nextInSkin;
    public GameObject openSkin;
    [Header("UI References")]
    public Button openButton;
    public Text time;
    private ClockManager clock;

    //COURTINES
    IEnumerator WaitToInstance()
    {
        // Polls once per frame until the singleton exists, then waits one more frame before the
        // first delayed redraw.
        while (FreeRewardManager.instance == null)
        {
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForEndOfFrame();
        DelaySetSkin();
    }
    public void OpenPack()
    {
        if (!FreeRewardManager.instance.CanOpen()) return;

        FreeRewardManager.instance.Open();

        // The delay in seconds is hours, minutes and seconds from the clock plus one: 1 h 2 min 5
        // s gives 3600 + 120 + 5 + 1 = 3726.
        NotificationsManager.CreateNotification("FreeReward", "Your free reward is ready!",
            "You can already collect your reward.", (clock.hours * 3600) + (clock.mins * 60) + clock.secs + 1);
    }
    void SetSkin()
    {
        // The complete sprite needs both available and openable; every other combination uses the
        // empty sprite.
        GetComponent<Image>().sprite = Resources.Load<Sprite>(("UIReferences/Rewards/" +
            (FreeRewardManager.instance.IsAvailable() && FreeRewardManager.instance.CanOpen() ?
            "RewardComplete" :
            "RewardNone")));
        nextInSkin.SetActive(!FreeRewardManager.instance.IsAvailable() &&
            !FreeRewardManager.instance.CanOpen());
        openSkin.SetActive(FreeRewardManager.instance.IsAvailable() &&
            FreeRewardManager.instance.CanOpen());
    }

    //AUTO
    void Awake()
    {
        clock = GetComponent<ClockManager>();
    }
    void OnEnable()
    {
        // Reads FreeRewardManager.instance directly, so the manager must exist by the time this
        // object is enabled.
        SetSkin();
        clock.OnFinishWait += DelaySetSkin;
        FreeRewardManager.OnOpen += DelaySetSkin;
        clock.OnRestart += DelaySetSkin;
    }
    void OnDisable()
    {
        clock.OnFinishWait -= DelaySetSkin;
        FreeRewardManager.OnOpen -= DelaySetSkin;
        clock.OnRestart -= DelaySetSkin;
    }
    void Start()
    {
        StartCoroutine(WaitToInstance());

        openButton.onClick.AddListener(OpenPack);

        clock = GetComponent<ClockManager>();
    }
    void Update()
    {
        if (nextInSkin.activeSelf)
        {
            time.text = clock.GetCurrentTime(false);
        }
    }

    //DELAYS
    void DelaySetSkin()
    {
        StartCoroutine(WaitSet());
    }
    /// <summary>
    /// Each trigger starts its own coroutine, so several triggers close together each redraw once
    /// after their own 0.5 s wait.
    /// </summary>
    IEnumerator WaitSet()
    {
        yield return new WaitForSeconds(0.5f);
        SetSkin();
    }
}
