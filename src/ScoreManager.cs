/*
 * Counts entries by objects tagged Top into this trigger, playing a sound and updating a text each
 * time. Once the count equals 5, Update loads scene 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ScoreManager : MonoBehaviour
{
    public int score;
    public Text scoreText;
    public AudioSource AudioSource;
    public AudioSource audioSource; // AudioSource referansı
    

    void Start()
    {
        UpdateScoreUI();
        // Taken from this object, overriding any Inspector assignment; PlaySound uses this
        // reference.
        audioSource = GetComponent<AudioSource>(); // AudioSource referansını al
    }
    void Update()
    {
        // Score rises by one per hit, so this equality is met exactly when the fifth hit lands.
        if (score == 5)
        {
            SceneManager.LoadScene(2);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Top")) // Eğer "Top" tagine sahip bir nesne ile çarpışırsa
        {
            PlaySound();
            score++;
            UpdateScoreUI();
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
