/*
 * Exposes a button handler that loads the scene at build index 4.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class sss : MonoBehaviour
{
    
    void Start()
    {
        
    }

   
    void Update()
    {
        
    }

    public void settings()
    {
        SceneManager.LoadScene(4);
    }


}
