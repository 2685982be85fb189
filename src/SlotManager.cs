/*
 * Manages one booster-pack slot with a countdown clock, and every slot registers in a static list.
 * Persistent state lives in SerializationManager files: the slot's pack id, its finished flag, and
 * one shared slotWorking key that names the single slot whose timer runs. SlotButtton starts a
 * filled slot when no other slot is running, or claims a finished one, and the clock's
 * OnFinishWait marks the slot finished. Each state change raises the static OnChangeState, which
 * makes every enabled slot recompute its displayed state.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SlotManager : MonoBehaviour {
    public delegate void EventHandler ();
    /// <summary>
    /// Every enabled slot subscribes its StateSetter, so a change in one slot refreshes all of
    /// them.
    /// </summary>
    public static event EventHandler OnChangeState;
    [Header ("Setup")]
    public string slotId;

    [Header ("References")]
	public static List<SlotManager>  slotList;
    private ClockManager clock;

    public enum slotStates {Empty, Start, Working, Claim, Locked};
    /// <summary>
    /// Assigning this backing field directly skips the notification that the slotState setter
    /// sends.
    /// </summary>
    public slotStates slotStateR;
    public slotStates slotState {
        get {
            return slotStateR;
        }
        set {
            // Only a real change notifies, and this ends the cycle: StateSetter sets slotState,
            // NotifyChange reruns every StateSetter, and that second pass assigns the same values,
            // so it stops.
            bool change = slotStateR != value;
            slotStateR = value;
            if (change)
                NotifyChange ();
        }
    }

    public string boosterPackInfoId {
        get {
            // "none" means no pack is stored, and it is also returned when the file is missing.
            return SerializationManager.ReadFileString ("booster_" + slotId, "none");
        }
        set {
            SerializationManager.SaveFile ("booster_" + slotId, value);
        }
    }

    bool finished {
        get {
            return SerializationManager.ReadFileBool (slotId, false);
        }
        set {
            SerializationManager.SaveFile (slotId, value);
            // Finishing frees the shared running-slot key so another slot can start.
            if (value)
                slotWorking = "none";
        }
    }

    string slotWorking {
        get {
            // The key is shared by all slots and stores one id at a time, so at most one slot's
            // timer counts as running.
            return SerializationManager.ReadFileString ("slotWorking", "none");
        }
        set {
            SerializationManager.SaveFile ("slotWorking", value);
            // Assigning this slot's own id restarts its clock.
            if (value == slotId)
                clock.RestartTime ();
        }
    }

    public bool IsWorking () {
        return (slotWorking == slotId);
    }

    public bool IsAvailable () {
        return (boosterPackInfoId == "none");
    }

    public bool CanBeStarted () {
        // A slot can start only when no slot is running and it holds a pack.
        return (slotWorking == "none" && !IsAvailable ());
    }

    void StartSlot () {
        slotWorking = slotId;
        clock.RestartTime ();
        var myBooster = GuiManager.GetBoosterPackById (boosterPackInfoId);
        // The notification delay is the pack's duration in seconds plus one: 1 h 30 m 0 s gives
        // 3600 + 1800 + 0 + 1 = 5401.
        NotificationsManager.CreateNotification (slotId, "Your Chest is ready!", "You can already collect your reward.", myBooster.hours * 3600 + myBooster.mins * 60 + myBooster.secs+1);
    }

    /// <summary>
    /// A finished slot is claimed and a startable slot starts; a running, empty or blocked slot
    /// ignores the press.
    /// </summary>
    public void SlotButtton () {
        if (finished) {
            OpenBoosterPack ();
            StateSetter ();
        } else {
            if (IsWorking ())
                return;
            if (CanBeStarted ()) {
                StartSlot ();
                StateSetter ();
            } else {
                if (IsAvailable ())
                    return;
                else
                    return;
            }
        }
    }

    /// <summary>
    /// The checks run in priority order. A finished slot shows Claim even though it still holds its
    /// pack. A filled slot blocked by another running slot falls through to Locked.
    /// </summary>
    void StateSetter () {
        if (finished) {
            slotState = slotStates.Claim;
        } else if (IsWorking ()) {
            slotState = slotStates.Working;
        } else if (CanBeStarted ()) {
            slotState = slotStates.Start;
        } else if (IsAvailable ()) {
            slotState = slotStates.Empty;
        } else {
            slotState = slotStates.Locked;
        }
        AlertManager.NotifyAlert ();
    }

    void SlotFinish () {
        // Only the running slot can finish, so a clock event on an idle slot changes nothing.
        if (!IsWorking ())
            return;
        finished = true;
        StateSetter ();
    }

    public void FillSlot (BoosterPackInfo booster) {
        // A null booster empties the slot.
        boosterPackInfoId = (booster != null) ? booster.id : "none";
        InitClock ();
        StateSetter ();
    }

    void OpenBoosterPack () {
        // GetReward looks the pack up by boosterPackInfoId, so it must run before the id is reset
        // to "none".
        finished = false;
        GetReward ();
        boosterPackInfoId = "none";
        // Setting finished to false leaves slotWorking alone, and OnlyNow can open a slot that is
        // still running, so the key is released here; a slot that finished normally has already
        // released it.
        if (IsWorking ())
            slotWorking = "none";
        StateSetter ();
        NotificationsManager.CancelNotification(slotId);
    }

    public void OpenNow () {
        // With too few hard coins, the coin panel is shown and the slot is left untouched.
        if (GuiManager.hardCoins < CalculatePriceToOpenNow ()) {
            CoinsPanels.ShowHardCoins ();
            return;
        }
        GuiManager.hardCoins -= CalculatePriceToOpenNow ();
        OpenBoosterPack ();
    }

    void GetReward () {
        //MAKE REWARD
        GuiManager.GetBoosterPackById (boosterPackInfoId).OpenBoosterPack ();
    }

    void InitList () {
        // The first slot to reach Start creates the shared list, and later slots append to it.
        if (slotList == null)
            slotList = new List<SlotManager>();
        slotList.Add(this);
    }

    void DestroyList () {
        // Destroying any one slot drops the whole shared list, and the next slot to reach Start
        // begins a new list.
        slotList = null;
    }

    public int CalculatePriceToOpenNow () {
        // The price is one hard coin per 20 minutes left, rounded, plus one. For 50 minutes, 2.5
        // rounds to even, giving 2, so the price is 3. With no time left the price is 1.
        int price = System.Convert.ToInt32(clock.timeLeft.TotalMinutes / 20) + 1;
        return price;
    }

    void InitClock () {
        // Returns early when the slot holds no pack, so no pack lookup runs.
        if (IsAvailable () || boosterPackInfoId == "none")
            return;
        var myBooster = GuiManager.GetBoosterPackById (boosterPackInfoId);
        clock.hours = myBooster.hours;
        clock.mins = myBooster.mins;
        clock.secs = myBooster.secs;
        clock.totalTime = new TimeSpan(myBooster.hours, myBooster.mins, myBooster.secs);
    }

    public static void NotifyChange () {
        if (OnChangeState != null) OnChangeState();
    }

    void OnEnable () {
        // Runs again on every enable after Awake's call, reloading the clock from the stored pack.
        InitClock();
        clock.OnFinishWait += new ClockManager.EventHandler (SlotFinish);
        OnChangeState += new EventHandler (StateSetter);
    }

    void OnDisable () {
        clock.OnFinishWait -= new ClockManager.EventHandler (SlotFinish);
        OnChangeState -= new EventHandler (StateSetter);
    }

    void OnDestroy () {
        DestroyList ();
    }

    void Awake () {
        // The ClockManager must be on the same GameObject, because InitClock and the event hookups
        // use it.
        clock = GetComponent<ClockManager>();
        InitClock();
    }

    void Start () {
        InitList();
        // After registering, the slot notifies every enabled slot, so all of them refresh their
        // state at startup.
        NotifyChange();
    }
}
