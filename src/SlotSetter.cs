/*
 * Draws one booster-pack slot from the SlotManager and ClockManager on the same GameObject: the
 * pack icon and total wait, the skin for the current state, and, while working, a live countdown
 * and open-now price. It redraws on enable and whenever SlotManager raises its static
 * OnChangeState, so every enabled slot redraws when any slot changes state. Each of its buttons
 * opens the shared slot pop-up through SlotPopUpSetter.NotifyOpenPopUp.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SlotSetter : MonoBehaviour
{
    [Header("UI References")]
    public List<Text> totalTimeTexts;
    public Text timeText;
    public Text priceText;
    public List<Image> icons;
    public List<Button> buttons;
    public GameObject emptySkin;
    public GameObject openSkin;
    public GameObject lockedSkin;
    public GameObject startSkin;
    public GameObject workingSkin;

    private SlotManager slotManager;
    private ClockManager clock;

    private void OnEnable()
    {
        // slotManager used here is assigned in Awake, which runs before OnEnable.
        SetSlot();

        SlotManager.OnChangeState += SetSlot;
    }

    private void OnDisable()
    {
        SlotManager.OnChangeState -= SetSlot;
    }

    private void Awake()
    {
        slotManager = GetComponent<SlotManager>();
        clock = GetComponent<ClockManager>();

        foreach (Button button in buttons)
        {
            button.onClick.AddListener(ButtonAction);
        }
    }

    private void SetSlot()
    {
        BoosterPackInfo boosterPack = null;

        // When boosterPackInfoId is "none", no pack is looked up: the pack texts and icons keep
        // their previous content, and only the state skins change.
        if (slotManager.boosterPackInfoId != "none")
        {
            boosterPack = GuiManager.GetBoosterPackById(slotManager.boosterPackInfoId);

            foreach (Text text in totalTimeTexts)
            {
                // Zero parts are left out, so 2 hours, 0 mins and 0 secs gives "2h".
                string time = boosterPack.hours > 0 ? boosterPack.hours + "h" : string.Empty;
                time += boosterPack.mins > 0 ? boosterPack.mins + "mins" : string.Empty;
                time += boosterPack.secs > 0 ? boosterPack.secs + "secs" : string.Empty;

                text.text = time;
            }

            foreach (Image icon in icons)
            {
                icon.sprite = boosterPack.icon;
            }

            if (slotManager.slotState == SlotManager.slotStates.Working)
            {
                // The price turns red when hard coins are below the open-now price.
                priceText.color = GuiManager.hardCoins < slotManager.CalculatePriceToOpenNow() ? Color.red : Color.white;
                priceText.text = slotManager.CalculatePriceToOpenNow().ToString();
            }
        }

        // Each skin is active only while slotState matches its state.
        emptySkin.SetActive(slotManager.slotState == SlotManager.slotStates.Empty);
        openSkin.SetActive(slotManager.slotState == SlotManager.slotStates.Claim);
        lockedSkin.SetActive(slotManager.slotState == SlotManager.slotStates.Locked);
        startSkin.SetActive(slotManager.slotState == SlotManager.slotStates.Start);
        workingSkin.SetActive(slotManager.slotState == SlotManager.slotStates.Working);
    }

    private void Update()
    {
        // Only a working slot is refreshed each frame, keeping the countdown and price current.
        if (slotManager.slotState != SlotManager.slotStates.Working) return;

        timeText.text = clock.GetCurrentTime(false);

        priceText.color = GuiManager.hardCoins < slotManager.CalculatePriceToOpenNow() ? Color.red : Color.white;
        priceText.text = slotManager.CalculatePriceToOpenNow().ToString();
    }

    private void ButtonAction()
    {
        SlotPopUpSetter.NotifyOpenPopUp(slotManager);
    }
}
