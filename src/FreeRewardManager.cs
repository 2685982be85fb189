/*
 * Manages a free booster pack gated by a ClockManager countdown sized from the pack's hours,
 * minutes and seconds. It can open when the countdown is at zero or firstFree is not yet saved, so
 * the first open is always allowed; opening restarts the clock, opens the pack, saves the flag and
 * raises OnOpen.
 */
using System;
using UnityEngine;

public class FreeRewardManager : MonoBehaviour {
    public static FreeRewardManager instanceR;
    public BoosterPackInfo boosterPack;
    private ClockManager clock;

    /// <summary>
    /// The getter finds a scene instance and sets up its clock, so callers can use it before its
    /// Awake runs.
    /// </summary>
    public static FreeRewardManager instance {
        get {
            if (instanceR == null) {
                instanceR = FindObjectOfType<FreeRewardManager>();
                if (instanceR != null) instanceR.GetClock();
            }
            return instanceR;
        }
        set {
            instanceR = value;
        }
    }

    private void Awake() {
        if (instance == null) {
            instance = this;
            GetClock();
        }
    }

    private void OnDestroy() {
        instance = null;
    }

    public void GetClock() {
        clock = GetComponent<ClockManager>();
        clock.SetTotalTime(boosterPack.hours, boosterPack.mins, boosterPack.secs);
    }

    public bool IsAvailable() {
        return clock.timeLeft == TimeSpan.Zero || !SerializationManager.ReadFileBool("firstFree");
    }

    public bool CanOpen() {
        return (IsAvailable());
    }

    public void Open() {
        if (!CanOpen()) return;
        clock.RestartTime();
        boosterPack.OpenBoosterPack();
        SerializationManager.SaveFile("firstFree", true);
        NotifyOpen();
    }

    public delegate void EventHandler();

    public static EventHandler OnOpen;

    public static void NotifyOpen() {
        if (OnOpen != null) {
            OnOpen();
        }
    }
}
