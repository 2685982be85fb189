/// <summary>
/// Tracks the current stage index in SerializationManager. Setting a value different from the
/// stored one saves it, sets showNewStage, raises OnChangeStage and unlocks that stage's listed
/// items; setting the same value only saves. AutoSetCurrentStage takes the last stage, in list
/// order, whose rankRequired is within the rank, stopping at the first that exceeds it and
/// defaulting to 0, e.g. requirements 0, 5, 10 with rank 7 give stage 1. GetCurrentStage returns
/// null when the index is past the list.
/// </summary>
public static class StageManager {
    public delegate void EventHandler();

    public static event EventHandler OnChangeStage;
    public static bool showNewStage = false;

    public static int currentStage {
        get { return SerializationManager.ReadFileInt("currentStage"); }
        set {
            bool changeStage = false;
            if (SerializationManager.ReadFileInt("currentStage") != value) {
                changeStage = true;
            }
            SerializationManager.SaveFile("currentStage", value);
            if (changeStage) {
                showNewStage = true;
                NotifyChangeStage();
                UnlockStageItems();
            }
        }
    }

    private static void NotifyChangeStage() {
        if (OnChangeStage != null) {
            OnChangeStage();
        }
    }

    public static StageInfo GetCurrentStage() {
        StageInfo stage = null;
        if (GuiManager.stages.Count > currentStage) {
            stage = GuiManager.stages[currentStage];
        }
        return stage;
    }

    public static void AutoSetCurrentStage() {
        int stage = 0;
        for (int i = 0; i < GuiManager.stages.Count; i++) {
            if (GuiManager.stages[i].rankRequired <= GuiManager.rank) {
                stage = i;
            }else{
                break;
            }
        }
        currentStage = stage;
    }

    public static void UnlockStageItems() {
        foreach (ItemInfo info in GetCurrentStage().unlockedItems) {
            info.unlocked = true;
        }
    }
}
