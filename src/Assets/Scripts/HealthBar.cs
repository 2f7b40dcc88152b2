/*
 * Keeps its own health count, starting at 5, and copies it into the slider every frame;
 * PlayerHealth and AddHealth change it alongside the player's count.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
    [SerializeField] private Slider healthBarSlider;
    private int health = 5;
    public static HealthBar Instance;
    void Awake()
    {
        Instance = this;
    }
    void Update()
    {
        healthBarSlider.value = health;
    }
    public void PlusHealth()
    {
        if (health < 5)
        {
            health++;
        }
    }
    public void MinusHealth()
    {
        health--;
    }
}
