/// <summary>
/// Exposes player and team names as static properties backed by SerializationManager, defaulting to
/// New Player and New Team when nothing is saved. Each setter saves the value and then raises its
/// own change event, skipped when no handler is attached; reads always go to storage.
/// </summary>
public static class PlayerManager {
    public delegate void EventHandler();

    public static EventHandler OnChangeName;
    public static EventHandler OnChangeTeam;

    public static string playerName {
        get { return SerializationManager.ReadFileString("playerName", "New Player"); }
        set {
            SerializationManager.SaveFile("playerName", value);
            NotifyChangeName();
        }
    }

    public static string teamName {
        get { return SerializationManager.ReadFileString("teamName", "New Team"); }
        set {
            SerializationManager.SaveFile("teamName", value);
            NotifyChangeTeam();
        }
    }

    public static void NotifyChangeName() {
        if (OnChangeName != null) {
            OnChangeName();
        }
    }

    public static void NotifyChangeTeam() {
        if (OnChangeTeam != null) {
            OnChangeTeam();
        }
    }
}
