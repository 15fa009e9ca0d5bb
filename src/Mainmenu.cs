/*
 * Menu button handlers: one loads the scene at build index 1, the other quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Mainmenu : MonoBehaviour
{
    public void Multiplayer()
    {
        SceneManager.LoadScene(1);
    }
    public void Exit()
    {
        Debug.Log("AAAAAAAAAAAAAUUUUUUUUUUUGGGGGGGGGHHHHHHHH!!!!!!!!!");
        Application.Quit();
    }

}
