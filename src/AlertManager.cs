/*
 * Stores a list of ids through SerializationManager under the key "lastUnlockedBoxer" and raises
 * OnAlert after each change. Every access to lastUnlockedBoxer reads or writes storage, so callers
 * edit the returned list and assign it back.
 */
using System.Collections.Generic;
using UnityEngine;

public static class AlertManager
{
    public delegate void EventHandler();

    public static event EventHandler OnAlert;

    public static List<string> lastUnlockedBoxer
    {
        get
        {
            return (List<string>)SerializationManager.ReadFileObject("lastUnlockedBoxer", new List<string>());
        }
        set
        {
            SerializationManager.SaveFile("lastUnlockedBoxer", value);
        }
    }

    public static void AddItem(string id)
    {
        List<string> ids = lastUnlockedBoxer;
        ids.Add(id);
        // Assigning back is what saves the change. Add allows duplicates, and RemoveItem drops
        // only the first match, so an id added twice must be removed twice.
        lastUnlockedBoxer = ids;
        NotifyAlert();
    }

    public static void RemoveItem(string id)
    {
        List<string> ids = lastUnlockedBoxer;
        ids.Remove(id);
        lastUnlockedBoxer = ids;
        NotifyAlert();
    }

    public static bool CheckItem(string id)
    {
        bool value = false;
        foreach(string s in lastUnlockedBoxer)
        {
            if (s == id)
            {
                value = true;
                break;
            }
        }
        return value;
    }

    public static void NotifyAlert()
    {
        if(OnAlert != null)
            OnAlert();
    }
}
