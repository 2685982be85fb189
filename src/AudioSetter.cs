/*
 * Mutes the attached AudioSource from the music or sound-effects flag, reapplying on each settings
 * change while enabled.
 */
using UnityEngine;

public class AudioSetter : MonoBehaviour
{
    private AudioSource myAudio;

    public AudioTypes audioType;
    public enum AudioTypes { Music , SFx}

    void Awake()
    {
        myAudio = GetComponent<AudioSource>();
    }

    void OnEnable()
    {
        // Applies the current flag now, since the event reports only later changes.
        SetAudio();
        SettingsManager.OnChangeSetting += SetAudio;
    }

    private void OnDisable()
    {
        SettingsManager.OnChangeSetting -= SetAudio;
    }

    void SetAudio()
    {
        myAudio.mute = audioType == AudioTypes.Music ? !SettingsManager.music : !SettingsManager.soundFx;
    }


}
