/*
 * Ends the game: a collider on the player layers entering this trigger loads the "Win" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Exit4Controller : MonoBehaviour
{
    [SerializeField] private LayerMask player;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if ((player.value & (1 << collision.gameObject.layer)) > 0)
        {
            SceneManager.LoadScene("Win");
        }
    }
}
