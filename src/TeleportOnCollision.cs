/*
 * Runs the ground-landing scoring loop and shows the scores in TextMeshPro labels. Hitting a
 * ground trigger teleports this object to the opposite spawn, restores its starting velocity and
 * credits the other side. Scores are static and shared across instances; they reset only in Start,
 * and reaching 10 just logs a message.
 */
using UnityEngine;
using TMPro;

public class TeleportOnCollision : MonoBehaviour
{
    public string targetTagRight = "RightGround";
    public string teleportTargetTagLeft = "LeftSpawn";

    public string targetTagLeft = "LeftGround";
    public string teleportTargetTagRight = "RightSpawn";

    private Vector2 initialVelocity;
    private Rigidbody2D rb;

    public static int leftScore = 0;
    public static int rightScore = 0;

    public TextMeshProUGUI leftScoreText;  // TextMesh Pro kullandığın için değişti
    public TextMeshProUGUI rightScoreText;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        if (rb != null)
        {
            // Stored once so each relaunch from a spawn repeats the opening motion.
            initialVelocity = rb.velocity;
        }

        // Each new match starts from zero.
        leftScore = 0;
        rightScore = 0;
        UpdateScore();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag(targetTagRight))
        {
            GameObject spawnPoint = GameObject.FindGameObjectWithTag(teleportTargetTagLeft);
            // Scoring sits inside this check, so if the spawn is missing the point is not counted
            // and only a warning is logged.
            if (spawnPoint != null)
            {
                transform.position = spawnPoint.transform.position;
                if (rb != null)
                {
                    rb.velocity = Vector2.zero;
                    rb.velocity = initialVelocity;
                }

                leftScore++; // Sol oyuncu puan aldı
                UpdateScore();

                if (leftScore >= 10)
                {
                    Debug.Log("Sol kazandı!");
                }
            }
            else
            {
                Debug.LogWarning("LeftSpawn tag'lı obje bulunamadı!");
            }
        }

        // This is a separate if rather than an else-if, but a collider has one tag, so only one
        // branch runs unless both target strings name the same tag.
        if (collision.CompareTag(targetTagLeft))
        {
            GameObject spawnPoint = GameObject.FindGameObjectWithTag(teleportTargetTagRight);
            if (spawnPoint != null)
            {
                transform.position = spawnPoint.transform.position;
                if (rb != null)
                {
                    rb.velocity = Vector2.zero;
                    rb.velocity = initialVelocity;
                }

                rightScore++; // Sağ oyuncu puan aldı
                UpdateScore();

                // Logs on every landing from 10 upward, since the score only resets when a match starts.
                if (rightScore >= 10)
                {
                    Debug.Log("Sağ kazandı!");
                }
            }
            else
            {
                Debug.LogWarning("RightSpawn tag'lı obje bulunamadı!");
            }
        }
    }

    void UpdateScore()
    {
        if (leftScoreText != null)
        {
            // Both labels refresh together; a missing label is skipped, so either one can be left
            // unassigned.
            leftScoreText.text = "Sol: " + leftScore;
        }
        if (rightScoreText != null)
        {
            rightScoreText.text = "Sağ: " + rightScore;
        }
    }
}
