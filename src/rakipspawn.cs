/*
 * Counts collisions with objects tagged Top, but only while this object itself is tagged
 * LeftGround. It logs each hit, and logs a further message on every hit from 10 onward, since the
 * count never resets.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class rakipspawn : MonoBehaviour
{
    private int score;

    

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.CompareTag("Top") && gameObject.CompareTag("LeftGround"))
        {
            score = score+1;
            Debug.Log("WRQEQWREQRWEQWERQWRE");
            if (score >= 10)
            {
                Debug.Log("raip skor aldı");
            }
        }
        
    }
}
