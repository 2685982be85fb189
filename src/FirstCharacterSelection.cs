/*
 * Runs a first-time character pick. Each enable draws one distinct random item per character
 * button, applies each to the matching SkinSetter and shows all candidates. Clicking a candidate
 * dims the others and shows its confirm group; no goes back to the full view, while yes unlocks
 * and selects the item, saves FirstCharacterSelected, reports it and deactivates the object, whose
 * OnDisable shows the main menu. All per-slot lists share one index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FirstCharacterSelection : MonoBehaviour {
    public GameObject title;

    public List<SkinSetter> skinSetters;
    public List<GameObject> blacks;
    public List<Button> characterButtons;
    public List<Button> yesButtons;
    public List<Button> noButtons;
    public List<GameObject> speaks;
    public List<RawImage> renders;

    private List<ItemInfo> items;
    private int currentCharacterSelected;

    private void OnEnable() {
        SetRandomCharacters();
        ShowAllCharacters();
    }

    private void OnDisable()
    {
        ShowMainMenu.Show();
    }

    private void Start() {
        foreach (var btn in yesButtons) {
            btn.onClick.AddListener(ButtonYes);
        }
        foreach (var btn in noButtons) {
            btn.onClick.AddListener(ButtonNo);
        }
        // Only the first three buttons get listeners, each with a fixed index; any later button
        // does nothing when clicked.
        for (int i = 0; i < characterButtons.Count; i++) {
            if (i == 0)
                characterButtons[i].onClick.AddListener(delegate { ButtonCharacter(0); });
            if (i == 1)
                characterButtons[i].onClick.AddListener(delegate { ButtonCharacter(1); });
            if (i == 2)
                characterButtons[i].onClick.AddListener(delegate { ButtonCharacter(2); });
        }
    }

    private void ButtonCharacter(int character) {
        currentCharacterSelected = character;
        ShowCurrentCharacter();
    }

    private void ButtonYes() {
        items[currentCharacterSelected].unlocked = true;
        items[currentCharacterSelected].SelectItem();
        SerializationManager.SaveFile("FirstCharacterSelected", true);
        AnalyticsManager.instance.SendEvent("FirstCharacter", items[currentCharacterSelected].itemName);
        gameObject.SetActive(false);
    }

    private void ButtonNo() {
        ShowAllCharacters();
    }

    /// <summary>
    /// Draws without replacement from a copy of GuiManager.items, so picks are distinct and the
    /// shared list is untouched; there must be at least as many items as character buttons.
    /// </summary>
    private void GetRandomCharacters() {
        List<ItemInfo> currentItems = new List<ItemInfo>();
        items = new List<ItemInfo>();
        foreach (ItemInfo i in GuiManager.items) {
            currentItems.Add(i);
        }
        for (int i = 0; i < characterButtons.Count; i++) {
            int randIndex = Random.Range(0, currentItems.Count);
            items.Add(currentItems[randIndex]);
            currentItems.Remove(currentItems[randIndex]);
        }
    }

    private void SetRandomCharacters() {
        GetRandomCharacters();
        // Reads items by skin-setter position, so there must be no more skin setters than
        // character buttons.
        for (int i = 0; i < skinSetters.Count; i++) {
            skinSetters[i].currentIndex = items[i].index;
            skinSetters[i].SetSkin();
        }
    }

    private void ShowAllCharacters() {
        title.SetActive(true);
        foreach (var b in characterButtons) {
            b.interactable = true;
        }
        foreach (var g in blacks) {
            g.SetActive(false);
        }
        foreach (var g in yesButtons) {
            // The parent of each yes button is toggled, hiding or showing the whole group around
            // it.
            g.transform.parent.gameObject.SetActive(false);
        }
        foreach (var g in speaks) {
            g.SetActive(false);
        }
        foreach (var g in renders) {
            g.color = Color.white;
        }
    }

    private void ShowCurrentCharacter() {
        title.SetActive(false);
        foreach (var b in characterButtons) {
            b.interactable = false;
        }
        // Black overlays cover every slot except the selected one, whose render alone stays white.
        for (int i = 0; i < blacks.Count; i++) {
            blacks[i].SetActive(currentCharacterSelected != i);
        }
        for (int i = 0; i < yesButtons.Count; i++) {
            yesButtons[i].transform.parent.gameObject.SetActive(currentCharacterSelected == i);
        }
        for (int i = 0; i < speaks.Count; i++) {
            speaks[i].SetActive(currentCharacterSelected == i);
        }
        for (int i = 0; i < renders.Count; i++) {
            renders[i].color = (currentCharacterSelected == i ? Color.white : Color.black);
        }
    }
}
