/*
 * Public entry point that loads the "Credits 1" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CreditsLoader : MonoBehaviour
{
    public void LoadCredits()
    {
        SceneManager.LoadScene("Credits 1");
    }
}
