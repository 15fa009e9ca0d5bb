/*
 * Escape or a button toggles a pause panel and sets Time.timeScale to 0 or 1; other buttons resume
 * or load scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    public GameObject pausePanel;
    private bool isPaused;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            TogglePause();
        }
    }

    public void TogglePause()
    {
        isPaused = !isPaused;
        pausePanel.SetActive(isPaused);
        Time.timeScale = isPaused ? 0 : 1;
    }

    public void ResumeGame()
    {
        isPaused = false;
        pausePanel.SetActive(false);
        Time.timeScale = 1;
    }

    public void GoToMenu()
    {
        // Reset first because timeScale outlives scene loads.
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }
}
