/*
 * Button handler that loads the scene at build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class backto : MonoBehaviour
{
    void Start()
    {
        
    }

    
    void Update()
    {
        
    }

    public void back ()
    {
        SceneManager.LoadScene(0);
    }
}
