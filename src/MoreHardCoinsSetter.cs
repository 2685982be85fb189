/*
 * Hard-coin shop panel, mirroring the coin panel with the currencies swapped. A rewarded ad grants
 * watchAmount hard coins. Exchanging changePrice coins grants changeAmount hard coins. SetSkin
 * fills the labels and picks good or bad art from ad readiness and the coin balance. It runs on
 * enable and on each coin change while enabled. A flag set when this panel starts an ad makes the
 * shared reward event pay only for that ad.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class MoreHardCoinsSetter : MonoBehaviour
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
        // Each Button is taken from the Image objects, which must each carry one.
        watchButton.GetComponent<Button>().onClick.AddListener(WatchButton);
        changeButton.GetComponent<Button>().onClick.AddListener(ChangeButton);
    }

    //EVENTS
    void OnEnable()
    {
        SetSkin();
        GuiManager.OnChangeCoins += SetSkin;
        Adman.OnGetReward += GetReward;
    }
    void OnDisable()
    {
        GuiManager.OnChangeCoins -= SetSkin;
        Adman.OnGetReward -= GetReward;
    }

    //FUNCTIONS
    void SetSkin()
    {
        watchAmountText.text = watchAmount.ToString();
        // Ad readiness is read only when SetSkin runs, on enable or a coin change.
        watchButton.sprite = Resources.Load<Sprite>("UIReferences/" +
            (Adman.instance.CheckRewardedAdIsReady() ?
            "ButtonGood" :
            "ButtonBad"));
        changeAmountText.text = changeAmount.ToString();
        // Button art depends on coins and refreshes on the coins change event.
        changeButton.sprite = Resources.Load<Sprite>("UIReferences/" +
            (GuiManager.coins >= changePrice ?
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
        AnalyticsManager.instance.SendEvent("VideoReward", "GetHardCoins", string.Empty, -1);
    }
    void GetReward()
    {
        // Adman rewards are shared by every screen, so only this panel's own ad pays out.
        if (!active) return;
        // Cleared before paying, so a repeated reward event grants nothing.
        active = false;
        GuiManager.hardCoins += watchAmount;
        MsgManager.SendMsg("Congratulations, you have obtained " + watchAmount + " ORBS.");
    }
    void ChangeButton()
    {
        // Short balances do nothing; otherwise coins are taken, then hard coins added, then the
        // message is sent.
        if (GuiManager.coins < changePrice) return;

        GuiManager.coins -= changePrice;
        GuiManager.hardCoins += changeAmount;

        MsgManager.SendMsg("Congratulations, you have obtained " + changeAmount + " ORBS.");
    }
}
