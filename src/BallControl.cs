/*
 * Lets the player hit the ball while it sits in a tagged zone. Trigger callbacks track which zone
 * the ball is in, and Update checks the matching key each frame to set a fixed diagonal velocity.
 */
using UnityEngine;

public class BallControl : MonoBehaviour
{
    public float throwForce = 10f;
    public Rigidbody2D rb;
    private bool inLeftPlace;
    private bool inRightPlace;


    public int score;

    public AudioClip vurses;
    private AudioSource audioSource; // AudioSource referansı

    void Start()
    {
        audioSource = gameObject.AddComponent<AudioSource>(); // AudioSource ekleyip referansı al

        score = 0;
        

        rb = GetComponent<Rigidbody2D>();

    }

    void Update()
    {
        // Space only works inside the left zone and also plays the hit clip; M only works inside
        // the right zone and plays no sound.
        if (inLeftPlace && Input.GetKeyDown(KeyCode.Space))
        {
            ThrowRightUp();
            vurus();
        }
        if (inRightPlace && Input.GetKeyDown(KeyCode.M))
        {
            ThrowLeftUp();
        }
    }

    /// <summary>
    /// Entering one zone clears the other flag, so at most one throw key is live at a time.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("LeftPlace"))
        {
            inLeftPlace = true;
            inRightPlace = false;
        }
        else if (other.CompareTag("RightPlace"))
        {
            inRightPlace = true;
            inLeftPlace = false;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("LeftPlace"))
        {
            inLeftPlace = false;
        }
        else if (other.CompareTag("RightPlace"))
        {
            inRightPlace = false;
        }
    }

    void ThrowRightUp()
    {
        // Normalized (1,1) has length 1, so with throwForce 10 the velocity becomes about (7.07,
        // 7.07), replacing whatever velocity the ball had.
        Vector2 throwDirection = new Vector2(1, 1).normalized;
        rb.velocity = throwDirection * throwForce;
    }
    void ThrowLeftUp()
    {
        Vector2 throwDirection = new Vector2(-1, 1).normalized;
        rb.velocity = throwDirection * throwForce;
    }
    void vurus()
    {
        audioSource.PlayOneShot(vurses);
    }
}
