/*
 * Counts kills and opens exits as the count reaches set values. Enemies call AddKill through the
 * static Instance, assigned in Awake. Each frame, Update compares killCount with 21, 43, 61 and 66
 * and activates exit1 to exit4 in turn. A flag per exit keeps each one from being activated again.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public static GameController Instance;
    public int killCount;

    [SerializeField] private GameObject player, exit1, exit2, exit3, exit4;
    private bool exit1Opened, exit2Opened, exit3Opened, exit4Opened;
    
    void Awake()
    {
        Instance = this;
    }
    public void AddKill()
    {
        killCount++;
    }
    void Update()
    {
        // Each check is an exact equality, so an exit opens only on a frame where killCount equals
        // that value.
        if (killCount == 21 & !exit1Opened)
        {
            OpenExit1();
        }
        if (killCount == 43 & !exit2Opened)
        {
            OpenExit2();
        }
        if (killCount == 61 & !exit3Opened)
        {
            OpenExit3();
        }
        if (killCount == 66 & !exit4Opened)
        {
            OpenExit4();
        }
    }
    void OpenExit1()
    {
        exit1.SetActive(true);
        exit1Opened = true;
    }
    void OpenExit2()
    {
        exit2.SetActive(true);
        exit2Opened = true;
    }
    void OpenExit3()
    {
        exit3.SetActive(true);
        exit3Opened = true;
    }
    void OpenExit4()
    {
        exit4.SetActive(true);
        exit4Opened = true;
    }
}
