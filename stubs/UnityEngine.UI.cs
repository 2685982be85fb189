// Stand-in for Unity's UI, events, scene management, social platform types, Unity IAP's product
// metadata and Unity Analytics (namespaces UnityEngine.UI, .Events, .SceneManagement,
// .EventSystems, .SocialPlatforms, .Purchasing, .Analytics): only what the game's scripts call,
// holding the values that Unity would draw.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToList()) call();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class Scrollbar : Selectable
    {
        public float value;
    }

    public class Slider : Selectable
    {
        public float value;
    }

    public class InputField : Selectable
    {
        public string text = string.Empty;
    }

    public class ScrollRect : UIBehaviour
    {
        public Scrollbar horizontalScrollbar;
        public Scrollbar verticalScrollbar;
        public float horizontalNormalizedPosition;
        public float verticalNormalizedPosition;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>
    /// LoadScene takes effect at the next frame: the current scene's objects are unloaded and the
    /// named scene becomes the active one, which the host then builds.
    /// </summary>
    public static class SceneManager
    {
        internal static string pending;
        static Scene active = new Scene { name = "MainMenu" };

        public static void LoadScene(string sceneName) { pending = sceneName; }
        public static Scene GetActiveScene() { return active; }

        internal static void LoadPending()
        {
            if (pending == null) return;
            Host.DestroyAll();
            active = new Scene { name = pending };
            pending = null;
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public enum TimeScope { Today, Week, AllTime }
    public enum UserScope { Global, FriendsOnly }

    public interface IScore
    {
        string userID { get; }
        long value { get; }
    }

    public interface ILocalUser
    {
        string userName { get; }
        Texture2D image { get; }
    }
}

namespace UnityEngine.Purchasing
{
    public class ProductMetadata
    {
        public string localizedPriceString;
    }
}

namespace UnityEngine.Analytics
{
    /// <summary>The analytics service: events are logged, nothing is sent.</summary>
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Debug.Log("Analytics: " + customEventName + " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
        }
    }
}
