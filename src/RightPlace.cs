/*
 * Acts as an automatic hitter. When an object tagged Top enters its trigger, it plays a clip and
 * then, unless a random miss roll succeeds, gives the ball an up-left impulse.
 */
using UnityEngine;

public class RightPlace : MonoBehaviour
{
    public float forceMultiplier = 10f;
    public float missChance = 0.1f; // %10 ihtimalle vuruş ıskala gider
     
    public AudioClip vurus;
    private AudioSource audioSource; // AudioSource referansı

    void Start()
    {
        audioSource = gameObject.AddComponent<AudioSource>(); // AudioSource ekleyip referansı al
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Top"))
        {
             Debug.Log("Top tetikleyiciye girdi!");
             vurses();

            // %10 ihtimalle topa vurulmaz
            if (Random.value < missChance)
            {
                Debug.Log("Topa vurulmadı!");
                return;
            }

            Rigidbody2D rb = collision.GetComponent<Rigidbody2D>();
            if (rb != null)
            {
                // Yukarı sola doğru kuvvet uygula (Diagonal olarak 45° açıyla)
                Vector2 forceDirection = new Vector2(-1, 1).normalized;
                // An impulse of 10 along (-0.707, 0.707) adds about (-7.07, 7.07) divided by mass
                // to the ball's existing velocity rather than replacing it.
                rb.AddForce(forceDirection * forceMultiplier, ForceMode2D.Impulse);

                Debug.Log("Topa " + forceMultiplier + " kuvvetle vuruldu!");
            }
            else
            {
                Debug.Log("Rigidbody2D bulunamadı!");
            }
        }
    }

    void vurses()
    {
        audioSource.PlayOneShot(vurus);
    }
}
