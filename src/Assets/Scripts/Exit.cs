/*
 * Public entry point that closes the application through Application.Quit.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{
    public void Exiter()
    {
        Application.Quit();
    }
}
