/*
 * Counts entries by objects tagged Top, updating a text and playing this object's AudioSource on
 * each one. At exactly 5 it loads scene 3.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ScoreManagerRight : MonoBehaviour
{
    public int score;
    public Text scoreText;
    public AudioClip AudioClip;
    public AudioSource audioSource; // AudioSource referansı


    void Start()
    {
        UpdateScoreUI();
        // Taken from this object, overriding any Inspector assignment; PlaySound relies on it.
        audioSource = GetComponent<AudioSource>(); // AudioSource referansını al
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Top")) // Eğer "Top" tagine sahip bir nesne ile çarpışırsa
        {
           score++;
            PlaySound();
            UpdateScoreUI();
        }

        
    }
    void Update()
    {
        // Each hit adds exactly one, so this equality is met on the fifth hit.
        if (score == 5)
        {
            SceneManager.LoadScene(3);
        }
    }


    void UpdateScoreUI()
    {
        if (scoreText != null)
        {
            scoreText.text = score.ToString();
        }
    }
    void PlaySound()
    {
        audioSource.Play();
    }
}
