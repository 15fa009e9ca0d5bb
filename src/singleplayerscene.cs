/*
 * Button handler that loads the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class singleplayerscene : MonoBehaviour
{
    public void singleplayer()
    {
        SceneManager.LoadScene(1);
    }
}
