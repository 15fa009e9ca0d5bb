/*
 * Binds a slider to one AudioSource's volume: the slider starts at the source's volume and each
 * change is written back to it. If either is unassigned, nothing is bound.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{
    public AudioSource audioSource;
    public Slider volumeSlider;

    void Start()
    {
        if (audioSource == null || volumeSlider == null)
        {
            Debug.LogError("AudioSource veya VolumeSlider eksik!");
            return;
        }

        volumeSlider.value = audioSource.volume;

        volumeSlider.onValueChanged.AddListener(ChangeVolume);
    }

    void ChangeVolume(float volume)
    {
        audioSource.volume = volume;
    }
}
