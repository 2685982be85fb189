using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's way of building a scene: objects are made under an inactive root, their components
/// wired, and the root activated, as a loaded scene is.
/// </summary>
public static class Scene
{
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent == null || !active) go.SetActive(false);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
            go.SetActive(active);
        }
        return go;
    }

    /// <summary>A child object holding T and, first, the other components named.</summary>
    public static T Add<T>(string name, GameObject parent, params System.Type[] before) where T : Component
    {
        GameObject go = Obj(name, parent);
        foreach (System.Type type in before) go.AddComponent(type);
        return go.AddComponent<T>();
    }

    /// <summary>A child label: a Text, filled by the component T beside it.</summary>
    public static Text Label<T>(string name, GameObject parent) where T : Component
    {
        return Add<T>(name, parent, typeof(Text)).GetComponent<Text>();
    }
}
