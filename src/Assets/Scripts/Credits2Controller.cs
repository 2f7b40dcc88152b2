/*
 * Waits three seconds of scaled time after the scene starts, then returns to "Main Menu".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class Credits2Controller : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(CreditsTimer());
    }
    IEnumerator CreditsTimer()
    {
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene("Main Menu");
    }
}
