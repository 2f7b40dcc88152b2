/*
 * Toggles pause. PauseGame pauses both music tracks, shows the pause menu, stops scaled time and
 * disables player movement and shooting, and ResumeGame undoes each step. The static paused flag
 * decides which one PauseConroller calls.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour
{
    public static bool paused = false;
    public GameObject pauseMenuUI;
    public PlayerMovement playerMovement;
    public PlayerShooting playerShooting;
    [SerializeField] private AudioSource musicAudioSource, bossAudioSource;

    public void PauseConroller()
    {
        if (paused)
        {
            ResumeGame();
        }
        else
        {
            PauseGame();
        }
    }
    public void ResumeGame()
    {
        musicAudioSource.UnPause();
        bossAudioSource.UnPause();
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        playerMovement.enabled = true;
        playerShooting.enabled = true;
        paused = false;
    }

    public void PauseGame()
    {
        musicAudioSource.Pause();
        bossAudioSource.Pause();
        pauseMenuUI.SetActive(true);
        Time.timeScale = 0f;
        playerMovement.enabled = false;
        playerShooting.enabled = false;
        paused = true;
    }

    public void QuitGame()
    {
        // Time.timeScale is global and survives scene loads, so it is reset to 1 before leaving
        // for the menu.
        ResumeGame();
        SceneManager.LoadScene("Main Menu");
    }
}
