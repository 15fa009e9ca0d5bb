/*
 * Exposes a button handler that loads the scene at build index 5.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class shouming : MonoBehaviour
{
    
    void Start()
    {
        
    }

    
    void Update()
    {
       
    }

    public void shuoming()
    {
        SceneManager.LoadScene(5);
    }
}
