/// <summary>
/// Stores music, sound effect and vibration flags through SerializationManager, each defaulting to
/// true when unsaved. Every setter saves and then raises the single OnChangeSetting event, so
/// listeners learn that some setting changed but not which one and must reread the properties.
/// </summary>
public static class SettingsManager {
    public delegate void EventHandler();

    public static event EventHandler OnChangeSetting;

    public static bool music {
        get { return SerializationManager.ReadFileBool("music", true); }
        set {
            SerializationManager.SaveFile("music", value);
            NotifyChangeSetting();
        }
    }

    public static bool soundFx {
        get { return SerializationManager.ReadFileBool("soundFx", true); }
        set {
            SerializationManager.SaveFile("soundFx", value);
            NotifyChangeSetting();
        }
    }

    public static bool vibration {
        get { return SerializationManager.ReadFileBool("vibration", true); }
        set {
            SerializationManager.SaveFile("vibration", value);
            NotifyChangeSetting();
        }
    }

    public static void NotifyChangeSetting() {
        if (OnChangeSetting != null) {
            OnChangeSetting();
        }
    }
}
