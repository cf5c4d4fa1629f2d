/*
 * Lets the player spend 1000 coins from the MenuManager balance to set msToWait to zero on the
 * Chest of the object named ChestButton, and opens or closes the panel offering it.
 * OnTryAgainPanel opens the panel and plays the click sound. ClickTryAgain either charges, closes
 * the panel, refreshes four coin labels and saves through GameData, or only plays the failure
 * sound. OffTryAgainPanel closes the panel without charging.
 */
using UnityEngine;

public class ActiveGiftButton : MonoBehaviour
{


    public GameObject tryAgainPanel;

    public AudioClip clickButtonSound;
    public AudioClip clickBadButtonSound;

    public void ClickTryAgain()
    {
        // A balance of exactly 1000 passes and is left at 0, so the balance never goes below zero
        // here.
        if (MenuManager.instance.coins >= 1000)
        {
            SoundManager.instance.RandomizeSfx(clickButtonSound);
            GameObject.Find("ChestButton").GetComponent<Chest>().msToWait = 0;
            tryAgainPanel.SetActive(false);
            MenuManager.instance.coins -= 1000;
            MenuManager.instance.CoinsTotalText.GetComponent<UnityEngine.UI.Text>().text = "" + MenuManager.instance.coins;
            MenuManager.instance.CoinsSkillText.GetComponent<UnityEngine.UI.Text>().text = "" + MenuManager.instance.coins;
            MenuManager.instance.CoinsSkinsText.GetComponent<UnityEngine.UI.Text>().text = "" + MenuManager.instance.coins;
            MenuManager.instance.CoinsTiendaRealText.GetComponent<UnityEngine.UI.Text>().text = "" + MenuManager.instance.coins;
            print("-1000 de oro");
            GameData.Data.localTotalCoins = MenuManager.instance.coins;
            GameData.Data.Save();
            GameData.Data.Load();
            print("monedas actuales: " + MenuManager.instance.coins);
        }
        else
        {
            SoundManager.instance.RandomizeSfx(clickBadButtonSound);
        }
    }

    public void OnTryAgainPanel()
    {
        tryAgainPanel.SetActive(true);
        SoundManager.instance.RandomizeSfx(clickButtonSound);
    }
    public void OffTryAgainPanel()
    {
        tryAgainPanel.SetActive(false);
    }
}
