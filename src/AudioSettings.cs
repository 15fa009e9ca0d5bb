using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Singleton that survives scene loads; the first instance wins and later copies destroy themselves
/// in Awake.
/// </summary>
public class AudioSettings : MonoBehaviour
{
    public static AudioSettings instance;

    public AudioSource[] soundEffectSources; // Ses efektlerinin AudioSource'ları
    public Slider soundSlider; // Ses efekti ayarı için slider

    private const string SoundVolumeKey = "SoundVolume"; // PlayerPrefs'ten alınacak ses efekti değeri

    // Awake methodu, sahne yüklendiğinde çalışır
    void Awake()
    {
        // Singleton sistemi ile objenin sahnede yalnızca 1 kez oluşmasını sağla
        if (instance != null)
        {
            // A duplicate arrives when a scene holding this object is loaded again; it is removed
            // so sources and listeners are not doubled.
            Destroy(gameObject);
            // Return stops the destroyed copy from overwriting the static instance.
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject); // Sahne geçişlerinde bu objeyi silme
    }

    // Start methodu, ilk sahne yüklenirken çalışır
    void Start()
    {
        // Ses efektlerinin değerini oku (Varsayılan olarak 1)
        float savedSoundVolume = PlayerPrefs.GetFloat(SoundVolumeKey, 1);
        // Setting the slider before AddListener keeps this load from firing ChangeSoundVolume and
        // writing the value back to PlayerPrefs.
        soundSlider.value = savedSoundVolume;
        SetVolumeForAllSources(savedSoundVolume);

        // Sliderdaki değer değiştikçe ChangeSoundVolume fonksiyonu çalışır
        soundSlider.onValueChanged.AddListener(ChangeSoundVolume);
    }

    // Ses efektlerinin ses seviyesini ayarlar
    private void SetVolumeForAllSources(float volume)
    {
        // Every source gets the same volume; a null entry in the array would throw here.
        foreach (AudioSource source in soundEffectSources)
        {
            source.volume = volume;
        }
    }

    // Ses efektleri slider hareket ettikçe çalışır
    private void ChangeSoundVolume(float volume)
    {
        SetVolumeForAllSources(volume);

        // PlayerPrefs ile ses efektleri değerini kaydet
        PlayerPrefs.SetFloat(SoundVolumeKey, volume);
        // Save runs on every slider move, so dragging writes to disk many times.
        PlayerPrefs.Save();
    }

    // Belirtilen index numarasına sahip ses efektini çalıştırır
    public void PlaySoundEffect(int index)
    {
        // Out-of-range indexes are ignored silently rather than throwing.
        if (index >= 0 && index < soundEffectSources.Length)
        {
            soundEffectSources[index].Play();
        }
    }

    // Belirtilen index numarasına sahip ses efektini anlık çalıştırır
    public void PlayOneShotSoundEffect(int index)
    {
        if (index >= 0 && index < soundEffectSources.Length)
        {
            // PlayOneShot lets overlapping plays of the same clip stack, unlike Play, which
            // restarts it.
            soundEffectSources[index].PlayOneShot(soundEffectSources[index].clip);
        }
    }
}
