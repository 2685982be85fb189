/*
 * Item asset whose unlocked and selected flags are saved through SerializationManager under id
 * keys, with defaults taken from the start flags. Selection is exclusive through a broadcast:
 * SelectItem raises the static OnSelectItem with this id, and every loaded ItemInfo, subscribed in
 * its OnEnable, sets its own selected flag to true only when the id matches.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(fileName = "ItemInfo", menuName = "CustomScriptables/ItemInfo", order = 3)]
public class ItemInfo : ScriptableObject {

	[Header("Setup")]
	public string id;
	public int index;
	public string itemName;
	public CharacterInfo character;
	public Sprite icon;
	public bool selectedAtStart;
	public bool unlockedAtStart;
	public int priceInHardCoins;
	public bool canBeUnlockedByVideo;
	public List<CardInfo> cards;

    public bool unlocked
    {
        set
        {
            // An alert is added only on a change from locked to unlocked. An item that is unlocked
            // or selected at start already reads as unlocked, so setting it true adds no alert.
            if (!SerializationManager.ReadFileBool("unlocked_" + id, unlockedAtStart || selectedAtStart) && value)
                AlertManager.AddItem(id);

            SerializationManager.SaveFile("unlocked_" + id, value);
        }
        get
        {
            // Being selected at start also counts as unlocked by default.
            return SerializationManager.ReadFileBool("unlocked_" + id, unlockedAtStart || selectedAtStart);
        }
    }

	public bool selected {
		set {
			SerializationManager.SaveFile ("selected_" + id, value);
		}
		get {
			return SerializationManager.ReadFileBool ("selected_" + id, selectedAtStart);
		}
	}

	/// <summary>
	/// A ScriptableObject's OnEnable runs when the asset loads, so only loaded item assets take
	/// part in selection.
	/// </summary>
	void OnEnable () {
		OnSelectItem += CheckSelectSkin;
	}

	void OnDisable () {
		OnSelectItem -= CheckSelectSkin;
	}

	public delegate void EventHandlerId (string _id);
	public static event EventHandlerId OnSelectItem;
	public static void NotifySelectItem (string _id) {
		if (OnSelectItem != null)
			OnSelectItem (_id);
	}

	void CheckSelectSkin (string _id) {
		// Both matching and non-matching items save their flag, which clears every previously
		// selected item.
		selected = _id == id;
	}

	public void SelectItem () {
		NotifySelectItem (id);
	}

}
