/*
 * Shows the music and sound-effects settings as On/Off labels with a good or bad button sprite,
 * and flips the matching SettingsManager flag when each button is clicked. The click handlers only
 * flip the flag; the view is redrawn on enable and whenever SettingsManager raises
 * OnChangeSetting.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsSetter : MonoBehaviour
{
    [Header("UI References")]
    public Image musicButton;
    public Text musicText;
    public Image sFxButton;
    public Text sFxText;

    private void Start()
    {
        musicButton.GetComponent<Button>().onClick.AddListener(ButtonMusic);
        sFxButton.GetComponent<Button>().onClick.AddListener(ButtonSFx);
    }

    private void OnEnable()
    {
        SetSkin();

        SettingsManager.OnChangeSetting += SetSkin;
    }

    private void OnDisable()
    {
        SettingsManager.OnChangeSetting -= SetSkin;
    }

    private void SetSkin()
    {
        // Sprites are loaded by name from Resources under "UIReferences/": ButtonGood when the
        // setting is on, ButtonBad when it is off.
        musicButton.sprite = Resources.Load<Sprite>("UIReferences/" + (SettingsManager.music ? "ButtonGood" : "ButtonBad"));
        musicText.text = SettingsManager.music ? "On" : "Off";

        sFxButton.sprite = Resources.Load<Sprite>("UIReferences/" + (SettingsManager.soundFx ? "ButtonGood" : "ButtonBad"));
        sFxText.text = SettingsManager.soundFx ? "On" : "Off";
    }

    private void ButtonMusic()
    {
        SettingsManager.music = !SettingsManager.music;
    }

    private void ButtonSFx()
    {
        SettingsManager.soundFx = !SettingsManager.soundFx;
    }
}
