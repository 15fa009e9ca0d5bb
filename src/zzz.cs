/*
 * Button handler that logs a message, then loads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class zzz : MonoBehaviour
{
    public void backtomenu()
    {
        Debug.Log("AAAAAAAAAAAAAAAAAAAAAAA");
        SceneManager.LoadScene(0);
    }
}
