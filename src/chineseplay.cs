/*
 * Exposes a button handler that loads the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class chineseplay : MonoBehaviour
{
    void Start()
    {
        
    }

    
    void Update()
    {
        
    }

    public void playgame()
    {
        SceneManager.LoadScene(1);
    }
}
