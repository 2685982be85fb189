/*
 * Manages a booster pack earned by glory points, stored under current_goals, with a ClockManager
 * countdown sized from the pack. Opening needs the points to reach gloryPointsRequired; it clears
 * them, restarts the clock, opens the pack, saves firstGlory, schedules a local notification for
 * the countdown's end and raises OnOpen.
 */
using System;
using UnityEngine;

public class GloryRewardManager : MonoBehaviour {
    public static GloryRewardManager instanceR;
    public BoosterPackInfo boosterPack;
    public int gloryPointsRequired = 5;
    private ClockManager clock;

    public static GloryRewardManager instance {
        get {
            if (instanceR == null) {
                instanceR = FindObjectOfType<GloryRewardManager>();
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

    public int gloryPoints {
        get { return SerializationManager.ReadFileInt("current_goals"); }
        // While the countdown runs after the first open, any assignment stores 0, so points
        // accumulate only once it reaches zero.
        set { SerializationManager.SaveFile("current_goals", IsAvailable() ? value : 0); }
    }

    public bool IsAvailable() {
        return clock.timeLeft == TimeSpan.Zero || !SerializationManager.ReadFileBool("firstGlory");
    }

    public bool CanOpen() {
        return (gloryPoints >= gloryPointsRequired);
    }

    public void Open() {
        if (!CanOpen()) return;
        gloryPoints = 0;
        clock.RestartTime();
        boosterPack.OpenBoosterPack();
        SerializationManager.SaveFile("firstGlory", true);
        // Delay in seconds is the clock's duration plus one, e.g. 1 h 30 min gives 5401.
        NotificationsManager.CreateNotification("GloryReward", "Your glory reward is ready!", "You can already collect your reward.", clock.hours * 3600 + clock.mins * 60 + clock.secs + 1);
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
