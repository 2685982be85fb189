/*
 * Fills the end-of-match pop-up from two static events. The end-game event opens the panel, sets
 * the win or lose text, shows a random tip only on a loss, and reports the rank score and, on a
 * win, an achievement. The reward event then shows each reward row only when its amount is nonzero
 * or a pack exists, fills the texts and lights the stars. Both handlers are attached while the
 * object is enabled. The button resets the time scale and loads the main menu scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class EndPanelSetter : MonoBehaviour
{
    [Header("UI References")]
    public GameObject popUp;
    public Text result;
    public List<Toggle> stars;
    public GameObject resourcePx;
    public GameObject resourceRank;
    public GameObject resourceCoins;
    public GameObject resourceHardCoins;
    public GameObject resourcePack;
    public Text pxText;
    public Text rankText;
    public Text coinsText;
    public Text hardCoinsText;
    public Text packText;
    public Image packIcon;
    public Text extraCoinsText;
    public Text advice;
    public Button button;
    /// <summary>
    /// Tips for the loss screen; the list needs at least one entry, since an empty list makes the
    /// random index 0 out of range.
    /// </summary>
    public List<string> advices = new List<string>()
    {
        "You can improve your skills in the upgrades menu."
        ,"Wait for the best chance to use your skills."
        ,"You can defend from enemy attacks walking backwards."
        ,"Jump to avoid enemy projectiles."
        ,"Refill your energy bar after an ultimate to cast it again."
        ,"Hit your enemy to gain more energy."
        ,"Try to win!"
        ,"Try not to lose!"
        };

    void Start()
    {
        button.onClick.AddListener(ButtonAction);
    }

    //EVENTS
    void OnEnable()
    {
        // Handlers are added on enable and removed on disable, so a disabled panel ignores both
        // events.
        GuiManager.OnEndGame += SetEndPanel;
        RewardManager.OnGetReward += SetRewards;
    }
    void OnDisable()
    {
        GuiManager.OnEndGame -= SetEndPanel;
        RewardManager.OnGetReward -= SetRewards;
    }

    //FUNCTIONS
    void SetEndPanel(int points)
    {
        popUp.SetActive(true);

        // Two or more points count as a win: 2 gives "YOU WIN", 1 gives "YOU LOSE".
        result.text = points >= 2 ? "YOU WIN" : "YOU LOSE";

        advice.gameObject.SetActive(points < 2);
        // The integer Random.Range excludes its upper bound, so any index from 0 to Count-1 can be
        // picked; the text is set on wins too but stays hidden.
        advice.text = advices[Random.Range(0, advices.Count)];

        // The submitted score is the static GuiManager.rank, not the points passed to this
        // handler.
        GameServicesManager.instance.SubmitScore("Rank", GuiManager.rank);
        if(points >= 2)
        {
            GameServicesManager.instance.ReportAchievement("FirstWin");
        }
    }
    void SetRewards(RewardManager.RewardData rewardData)
    {
        SetStars(rewardData.gloryPoints);

        resourcePx.SetActive(rewardData.px > 0);
        // The rank row shows for any nonzero change, including a loss of rank.
        resourceRank.SetActive(rewardData.rank != 0);
        resourceCoins.SetActive(rewardData.coins > 0);
        resourceHardCoins.SetActive(rewardData.hardCoins > 0);
        resourcePack.SetActive(rewardData.pack != null);

        pxText.text = "+" + rewardData.px;
        // Only positive values get a plus sign; negatives keep the minus from ToString, e.g. 3
        // gives "+3" and -3 gives "-3".
        rankText.text = (rewardData.rank > 0 ?
            "+" + rewardData.rank :
            rewardData.rank.ToString());
        coinsText.text = "+" + rewardData.coins;
        hardCoinsText.text = "+" + rewardData.hardCoins;
        if(rewardData.pack != null)
        {
            packText.text = rewardData.pack.packName;
            packIcon.sprite = rewardData.pack.icon;
            extraCoinsText.text = "+" + rewardData.extraCoins;
            // An unsaved pack shows the extra-coins text and a grey icon; a saved pack hides that
            // text and draws the icon white.
            extraCoinsText.gameObject.SetActive(!rewardData.packSaved);
            packIcon.color = rewardData.packSaved ? Color.white : Color.grey;
        }
    }
    void SetStars(int gloryPoints)
    {
        // Lights the first gloryPoints toggles: with 5 stars and 3 points, indices 0 to 2 are on
        // and 3 to 4 off; zero or less lights none.
        for(int i = 0; i < stars.Count; i++)
        {
            stars[i].isOn = gloryPoints > i;
        }
    }

    void ButtonAction()
    {
        // Sets the time scale back to 1 before loading, so the menu does not keep whatever time
        // scale the match left.
        Time.timeScale = 1;
        SceneManager.LoadScene("MainMenu");
    }

}
