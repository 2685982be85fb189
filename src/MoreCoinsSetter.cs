/*
 * Coin shop panel with two offers. Watching a rewarded ad grants watchAmount coins. Exchanging
 * changePrice hard coins grants changeAmount coins. SetSkin fills the labels and chooses good or
 * bad button art from ad readiness and the hard-coin balance. It runs on enable and on each
 * hard-coin change while enabled. A flag set when this panel starts an ad lets the shared reward
 * event pay out once, and only for that ad.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class MoreCoinsSetter : MonoBehaviour
{
    [Header("Watch Setup")]
    public int watchAmount;
    [Header("Change Setup")]
    public int changeAmount;
    public int changePrice;
    [Header("UI References")]
    public Text watchAmountText;
    public Image watchButton;
    public Text changeAmountText;
    public Image changeButton;
    public Text changeButtonText;

    // Start is called before the first frame update
    void Start()
    {
        // Each Button is fetched from the Image fields, so both Image objects must carry a Button.
        watchButton.GetComponent<Button>().onClick.AddListener(WatchButton);
        changeButton.GetComponent<Button>().onClick.AddListener(ChangeButton);
    }

    //EVENTS
    void OnEnable()
    {
        SetSkin();
        GuiManager.OnChangeHardCoins += SetSkin;
        Adman.OnGetReward += GetReward;
    }
    void OnDisable()
    {
        GuiManager.OnChangeHardCoins -= SetSkin;
        Adman.OnGetReward -= GetReward;
    }

    //FUNCTIONS
    void SetSkin()
    {
        watchAmountText.text = watchAmount.ToString();
        // Ad readiness is read only on enable and when hard coins change, so the button art can be
        // stale.
        watchButton.sprite = Resources.Load<Sprite>("UIReferences/" +
            (Adman.instance.CheckRewardedAdIsReady() ?
            "ButtonGood" :
            "ButtonBad"));
        changeAmountText.text = changeAmount.ToString();
        // Affordable at equality: 30 hard coins against a price of 30 is good, 29 is bad.
        changeButton.sprite = Resources.Load<Sprite>("UIReferences/" +
            (GuiManager.hardCoins >= changePrice ?
            "ButtonGood" :
            "ButtonBad"));
        changeButtonText.text = changePrice.ToString();
    }

    private bool active = false;
    void WatchButton()
    {
        // With no ad ready nothing happens and the flag stays off.
        if (!Adman.instance.CheckRewardedAdIsReady()) return;

        active = true;
        Adman.instance.ShowRewardedAd();
        AnalyticsManager.instance.SendEvent("VideoReward", "GetCoins", string.Empty, -1);
    }
    void GetReward()
    {
        // Adman rewards are shared by every screen, so only this panel's own ad pays out.
        if (!active) return;
        // Cleared before paying, so a second reward event pays nothing.
        active = false;
        GuiManager.coins += watchAmount;
        MsgManager.SendMsg("Congratulations, you have obtained " + watchAmount + " COINS.");
    }
    void ChangeButton()
    {
        // Short balances do nothing; otherwise the price is taken before the coins are added and
        // the message is sent.
        if (GuiManager.hardCoins < changePrice) return;

        GuiManager.hardCoins -= changePrice;
        GuiManager.coins += changeAmount;

        MsgManager.SendMsg("Congratulations, you have obtained " + changeAmount + " COINS.");
    }
}
