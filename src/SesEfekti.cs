using UnityEngine;

public class SesEfekti : MonoBehaviour
{
    public AudioClip sesEfekti; // Oynatılacak ses efekti
    private AudioSource audioSource; // AudioSource referansı

    void Start()
    {
        audioSource = gameObject.AddComponent<AudioSource>(); // AudioSource ekleyip referansı al
    }

    void Update()
    {
        // V plays the clip in any scene holding this, including while paused.
        if (Input.GetKeyDown(KeyCode.V)) // V tuşuna basıldığında
        {
            audioSource.PlayOneShot(sesEfekti); // Ses efektini oynat
        }
    }

}
