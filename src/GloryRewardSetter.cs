/*
 * Drives the glory-reward button from GloryRewardManager's availability and open state. SetSkin
 * chooses one of three sprites and overlays and writes the points progress. While the waiting
 * overlay is visible, Update copies the clock's remaining time each frame. Redraws go through
 * DelaySetSkin's half-second wait. They are triggered when the clock finishes or restarts, when
 * the manager opens a reward, and once after the manager instance first exists. OpenPack opens
 * only when the manager allows it.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class GloryRewardSetter : MonoBehaviour
{
    [Header("Skins")]
    public GameObject toOpenSkin;
    public GameObject nextInSkin;
    public GameObject openSkin;
    [Header("UI References")]
    public Button openButton;
    public Text amount;
    public Text time;
    private ClockManager clock;

    //COURTINES
    IEnumerator WaitToInstance()
    {
        // Waits frame by frame for the singleton, then one extra frame before the first delayed
        // redraw.
        while (GloryRewardManager.instance == null)
        {
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForEndOfFrame();
        DelaySetSkin();
    }
    public void OpenPack()
    {
        if (!GloryRewardManager.instance.CanOpen()) return;

        GloryRewardManager.instance.Open();
    }
    void SetSkin()
    {
        // Available and openable gives the complete sprite; available but not openable gives the
        // active sprite; anything else gives the empty sprite.
        GetComponent<Image>().sprite = Resources.Load<Sprite>(("UIReferences/Rewards/" +
            (GloryRewardManager.instance.IsAvailable() && GloryRewardManager.instance.CanOpen() ?
            "RewardComplete" :
            (GloryRewardManager.instance.IsAvailable() && !GloryRewardManager.instance.CanOpen() ?
            "RewardActive" :
            "RewardNone"))));
        // The overlays follow the same cases, except that unavailable but openable matches none of
        // them, leaving all three hidden.
        toOpenSkin.SetActive(GloryRewardManager.instance.IsAvailable() &&
            !GloryRewardManager.instance.CanOpen());
        nextInSkin.SetActive(!GloryRewardManager.instance.IsAvailable() &&
            !GloryRewardManager.instance.CanOpen());
        openSkin.SetActive(GloryRewardManager.instance.IsAvailable() &&
            GloryRewardManager.instance.CanOpen());
        // Progress reads current over required, e.g. "3/10".
        amount.text = GloryRewardManager.instance.gloryPoints + "/" + GloryRewardManager.instance.gloryPointsRequired;
    }

    //AUTO
    void Awake()
    {
        clock = GetComponent<ClockManager>();
    }
    void OnEnable()
    {
        // Reads GloryRewardManager.instance directly, so the manager must exist when this object
        // is enabled.
        SetSkin();
        clock.OnFinishWait += DelaySetSkin;
        GloryRewardManager.OnOpen += DelaySetSkin;
        clock.OnRestart += DelaySetSkin;
    }
    void OnDisable()
    {
        clock.OnFinishWait -= DelaySetSkin;
        GloryRewardManager.OnOpen -= DelaySetSkin;
        clock.OnRestart -= DelaySetSkin;
    }
    void Start()
    {
        StartCoroutine(WaitToInstance());

        openButton.onClick.AddListener(OpenPack);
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
    IEnumerator WaitSet()
    {
        yield return new WaitForSeconds(0.5f);
        SetSkin();
    }
}
