/*
 * Shows the first credits scene for five seconds of scaled time, then loads "Credits 2".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class Credits1Controller : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(CreditsTimer());
    }
    IEnumerator CreditsTimer()
    {
        yield return new WaitForSeconds(5f);
        SceneManager.LoadScene("Credits 2");
    }
}
