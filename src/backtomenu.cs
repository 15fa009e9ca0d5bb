/*
 * Exposes a button handler that loads the scene at build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class backtomenu : MonoBehaviour
{
    void Start()
    {
        
    }

    
    void Update()
    {
        
    }
    public void backmenu()
    {

        SceneManager.LoadScene(0);
    }
}
