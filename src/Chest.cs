/*
 * Locks the chest button until msToWait milliseconds have passed since the last opening, whose
 * time in DateTime ticks is kept as a string in PlayerPrefs. Start locks the button if the wait is
 * not over. While the button is locked, Update either unlocks it and shows Ready! or shows the
 * time left. ChestClick records the current time and locks the button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu's gift chest. After an opening, its button stays locked for msToWait milliseconds, kept
/// across sessions in PlayerPrefs, and the timer shows the time left.
/// </summary>
public class Chest : MonoBehaviour
{
    /// <summary>
    /// 14400000 ms is four hours.
    /// </summary>
    public float msToWait = 14400000f;
    public Text chestTimer;

    private Button chestButton;
    private ulong lastChestOpen;

    void Start()
    {
        chestButton = GetComponent<Button>();
        lastChestOpen = ulong.Parse(PlayerPrefs.GetString("LastChestOpen", "0"));

        if (!IsChestReady())
        {
            chestButton.interactable = false;
        }
    }

    void Update()
    {
        if (!chestButton.interactable)
        {
            if (IsChestReady())
            {
                chestButton.interactable = true;
                chestTimer.text = "Ready!";
                return;
            }

            TimeSpan left = TimeSpan.FromMilliseconds(msToWait - MsSinceLastOpen());
            chestTimer.text = string.Format("{0:00}h {1:00}m {2:00}s", (int)left.TotalHours, left.Minutes, left.Seconds);
        }
    }

    public void ChestClick()
    {
        lastChestOpen = (ulong)DateTime.Now.Ticks;
        PlayerPrefs.SetString("LastChestOpen", lastChestOpen.ToString());
        chestButton.interactable = false;
    }

    private ulong MsSinceLastOpen()
    {
        // Ticks are 100 ns each, so dividing by TicksPerMillisecond (10000) gives milliseconds.
        return ((ulong)DateTime.Now.Ticks - lastChestOpen) / TimeSpan.TicksPerMillisecond;
    }

    private bool IsChestReady()
    {
        return MsSinceLastOpen() >= msToWait;
    }
}
