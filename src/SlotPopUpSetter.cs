/*
 * Opens a pop-up describing one booster-pack slot whenever any code calls the static
 * NotifyOpenPopUp with that slot, as long as this component is enabled. SetSkin keeps the slot and
 * its ClockManager and shows the buttons and texts that fit the slot's state and the pack's
 * contents. Update then keeps the countdown and open-now price live while the slot is working. The
 * two buttons call back into the stored slot only if it is still in a state that allows the
 * action.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SlotPopUpSetter : MonoBehaviour
{
    [Header("UI References")]
    public GameObject popUp;
    public Text title;
    public Button actionButton;
    public Button openNowButton;
    public Text openNowPrice;
    public Text coinsText;
    public Text hardCoinsText;
    public Text cardsText;
    public Text timeText;

    public List<GameObject> arrows;

    public delegate void EventHandlerSlot(SlotManager slot);
    public static event EventHandlerSlot OnOpenPopUp;

    private SlotManager currentSlot;
    private ClockManager clock;

    public static void NotifyOpenPopUp(SlotManager slot)
    {
        if (OnOpenPopUp != null)
        {
            OnOpenPopUp(slot);
        }
    }

    private void Start()
    {
        actionButton.onClick.AddListener(ButtonAction);
        openNowButton.onClick.AddListener(ButtonOpenNow);
    }

    private void OnEnable()
    {
        OnOpenPopUp += SetSkin;
    }

    private void OnDisable()
    {
        OnOpenPopUp -= SetSkin;
    }

    public void SetSkin(SlotManager slot)
    {
        popUp.SetActive(true);

        currentSlot = slot;
        clock = slot.GetComponent<ClockManager>();

        // The action button appears only in Claim (labelled Open) and Start (labelled Start), the
        // open-now group only in Working, and the time row in every state except Claim.
        actionButton.gameObject.SetActive(slot.slotState == SlotManager.slotStates.Claim || slot.slotState == SlotManager.slotStates.Start);
        actionButton.GetComponentInChildren<Text>(true).text = slot.slotState == SlotManager.slotStates.Claim ? "Open" : "Start";
        openNowButton.transform.parent.gameObject.SetActive(slot.slotState == SlotManager.slotStates.Working);
        timeText.transform.parent.gameObject.SetActive(slot.slotState != SlotManager.slotStates.Claim);

        // Only the arrow whose index matches the slot id is shown, for example arrows[2] for
        // slotId "Slot2"; any other id shows none.
        for (int i = 0; i < arrows.Count; i++)
        {
            arrows[i].SetActive(slot.slotId == "Slot" + i);
        }

        BoosterPackInfo pack = GuiManager.GetBoosterPackById(slot.boosterPackInfoId);

        title.text = pack.packName;

        // Start and Locked show the pack's full wait with zero parts left out, so 1 hour, 0 mins
        // and 30 secs gives "1h30secs" and all zeros give an empty text; Working leaves the text
        // for Update to fill.
        if (slot.slotState == SlotManager.slotStates.Start || slot.slotState == SlotManager.slotStates.Locked)
        {
            string time = pack.hours > 0 ? pack.hours + "h" : string.Empty;
            time += pack.mins > 0 ? pack.mins + "mins" : string.Empty;
            time += pack.secs > 0 ? pack.secs + "secs" : string.Empty;

            timeText.text = time;
        }
        else if (slot.slotState == SlotManager.slotStates.Claim)
        {
            timeText.text = "0secs";
        }

        // A range is shown as "min - max", or just "0" when both bounds are zero.
        coinsText.text = (pack.minCoins == 0 && pack.maxCoins == 0) ? "0" : pack.minCoins + " - " + pack.maxCoins;
        hardCoinsText.text = (pack.minHardCoins == 0 && pack.maxHardCoins == 0) ? "0" : pack.minHardCoins + " - " + pack.maxHardCoins;
        cardsText.text = "x" + pack.GetAmountOfCards();
        openNowPrice.text = slot.CalculatePriceToOpenNow().ToString();
        // The open-now button uses the bad sprite when the player's hard coins are below the
        // open-now price.
        openNowButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("UIReferences/" + (GuiManager.hardCoins < slot.CalculatePriceToOpenNow() ? "ButtonBad" : "ButtonGood"));
    }

    private void ButtonAction()
    {
        // The state is checked again at click time, since the slot can have changed since the
        // pop-up was drawn.
        if (currentSlot.slotState != SlotManager.slotStates.Claim && currentSlot.slotState != SlotManager.slotStates.Start) return;

        currentSlot.SlotButtton();
    }

    private void ButtonOpenNow()
    {
        if (currentSlot.slotState != SlotManager.slotStates.Working) return;

        currentSlot.OpenNow();
    }

    private void Update()
    {
        // Refreshes only while a slot is stored and working; in other states the texts set by
        // SetSkin stay as they are.
        if (currentSlot == null || clock == null || currentSlot.slotState != SlotManager.slotStates.Working) return;

        timeText.text = clock.GetCurrentTime(true);
        openNowPrice.text = currentSlot.CalculatePriceToOpenNow().ToString();
        openNowButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("UIReferences/" + (GuiManager.hardCoins < currentSlot.CalculatePriceToOpenNow() ? "ButtonBad" : "ButtonGood"));
    }
}
