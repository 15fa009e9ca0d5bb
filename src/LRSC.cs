/*
 * Scores a match by watching where this object lands. Touching a ground trigger moves it to the
 * opposite spawn, restores the velocity it had at Start and credits the player on the other side.
 * Scores are static, so all instances share them, and a player reaching 10 resets both to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class LRSC : MonoBehaviour
{
    public string targetTagRight = "RightGround";
    public string teleportTargetTagLeft = "LeftSpawn";

    public string targetTagLeft = "LeftGround";
    public string teleportTargetTagRight = "RightSpawn";

    private Vector2 initialVelocity;
    private Rigidbody2D rb;


    // 🏆 Skor değişkenleri
    public static int leftScore = 0;
    public static int rightScore = 0;

    // 🎯 UI Text bileşenleri (Unity'de atanacak)
    public Text leftScoreText;
    public Text rightScoreText;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        if (rb != null)
        {
            // Captured once; Teleport reapplies this velocity after each point, so the ball
            // relaunches the same way every time.
            initialVelocity = rb.velocity;
        }

        // A new match starts from zero; ResetGame also updates the score UI.
        ResetGame();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Landing on the right ground is a point for the left side. For example, leftScore 9
        // becomes 10, the label shows "Sol: 10", then ResetGame sets both scores back to 0.
        if (collision.CompareTag(targetTagRight))
        {
            Teleport(teleportTargetTagLeft);

            // Sol skor artır
            leftScore++;
            UpdateScoreUI();

            if (leftScore >= 10)
            {
                Debug.Log("🎉 Sol Oyuncu Kazandı! 🎉");
                ResetGame();
            }
        }

        if (collision.CompareTag(targetTagLeft))
        {
            Teleport(teleportTargetTagRight);

            // Sağ skor artır
            rightScore++;
            UpdateScoreUI();

            if (rightScore >= 10)
            {
                Debug.Log("🎉 Sağ Oyuncu Kazandı! 🎉");
                ResetGame();
            }
        }
    }

    void Teleport(string spawnTag)
    {
        // If no object carries the spawn tag, the ball stays where it is but the score still
        // rises, since the caller increments regardless.
        GameObject spawnPoint = GameObject.FindGameObjectWithTag(spawnTag);
        if (spawnPoint != null)
        {
            transform.position = spawnPoint.transform.position;
            if (rb != null)
            {
                rb.velocity = Vector2.zero;
                rb.velocity = initialVelocity;
            }
        }
        else
        {
            Debug.LogWarning(spawnTag + " tag'lı spawn noktası bulunamadı!");
        }
    }

    void UpdateScoreUI()
    {
        if (leftScoreText != null)
        {
            leftScoreText.text = "Sol: " + leftScore;
        }

        if (rightScoreText != null)
        {
            rightScoreText.text = "Sağ: " + rightScore;
        }
    }

    void ResetGame()
    {
        leftScore = 0;
        rightScore = 0;
        UpdateScoreUI();
    }




}
