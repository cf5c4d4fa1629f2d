/*
 * Runs a daily ladder of rewarded ads, keeping the count of ads watched and the time of the last
 * one in PlayerPrefs. Start restores the count, clears it once a full day has passed, and sets the
 * button art and label for the next reward. RequestAdShow mutes the menu music and plays the ad
 * with AdShow as its callback. AdShow raises the count and restores the music, and only for a
 * finished ad it pays the reward and pushes new totals to the menu and GameData. Update locks the
 * button once the count passes 4.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AdsDiarios : MonoBehaviour
{
	public int numAdDiario;

	public GameObject AdButton;

	public Text recompensaCoins;

	private DateTime tiempo;

	private TimeSpan Diferencia;

	public AudioClip clickButtonSound;

	public Sprite imgCoin;

	public Sprite imgGema;

	public Color colorGema = new Color(1f, 0f, 1f, 1f);

	public Color colorCoin = new Color(1f, 0f, 1f, 1f);

	private void Awake()
	{
		Advertisement.Initialize("YOUR_GAME_ID");
	}

	private void Start()
	{
		numAdDiario = PlayerPrefs.GetInt("numAdsVistos");
		print("numAdDiario" + numAdDiario);
		if (PlayerPrefs.HasKey("FechaUltima"))
		{
			tiempo = Convert.ToDateTime(PlayerPrefs.GetString("FechaUltima"));
			// With no stored date, Diferencia keeps its zero default, so the saved count stands.
			// AdShow rewrites the date on every view, so the day is measured from the last ad, not
			// the first.
			Diferencia = DateTime.Now - tiempo;
		}
		if (Diferencia.Days >= 1)
		{
			// This reset is only in memory; PlayerPrefs keeps the old count until AdShow saves the
			// raised value.
			numAdDiario = 0;
		}
		// The label shows what the next ad pays: count 0 gives +1000, 1 gives +1125, 2 gives
		// +1375, 3 gives +1500, and 4 gives one gem with the gem sprite and color.
		if (numAdDiario == 0)
		{
			GameObject.Find("AdButton").GetComponent<Image>().sprite = imgCoin;
			GameObject.Find("AdButton").GetComponentInChildren<Text>().color = colorCoin;
			recompensaCoins.GetComponent<Text>().enabled = true;
			recompensaCoins.GetComponent<Text>().text = "+1000";
			recompensaCoins.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		}
		else if (numAdDiario == 1)
		{
			recompensaCoins.GetComponent<Text>().text = "+1125";
			recompensaCoins.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		}
		else if (numAdDiario == 2)
		{
			recompensaCoins.GetComponent<Text>().text = "+1375";
			recompensaCoins.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		}
		else if (numAdDiario == 3)
		{
			recompensaCoins.GetComponent<Text>().text = "+1500";
			recompensaCoins.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		}
		else if (numAdDiario == 4)
		{
			GameObject.Find("AdButton").GetComponent<Image>().sprite = imgGema;
			GameObject.Find("AdButton").GetComponentInChildren<Text>().color = colorGema;
			recompensaCoins.GetComponent<Text>().text = "+1";
			recompensaCoins.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		}
	}

	private void Update()
	{
		if (numAdDiario > 4)
		{
			AdButton.GetComponent<Button>().interactable = false;
			recompensaCoins.GetComponent<Text>().enabled = false;
		}
	}

	public void RequestAdShow()
	{
		ShowOptions showOptions = new ShowOptions();
		showOptions.resultCallback = AdShow;
		GameObject.Find("SoundManagerMenu").GetComponent<SoundManager>().musicSource.volume = 0f;
		Advertisement.Show("rewardAD", showOptions);
		// This runs before the callback, so it sees the count from before this ad.
		if (numAdDiario > 4)
		{
			GuardarFecha();
		}
		SoundManager.instance.RandomizeSfx(clickButtonSound);
	}

	public void AdShow(ShowResult sr)
	{
		// The count and date are saved whatever the result, so a skipped or failed ad still uses a
		// step of the ladder.
		numAdDiario++;
		PlayerPrefs.SetString("FechaUltima", DateTime.Now.ToString());
		PlayerPrefs.SetInt("numAdsVistos", numAdDiario);
		Time.timeScale = 1f;
		if (sr == ShowResult.Finished)
		{
			GameObject.Find("SoundManagerMenu").GetComponent<SoundManager>().musicSource.volume = 0.5f;
			print("HE acabado el video");
			// The count is already raised, so each branch pays for the previous value and labels
			// the next one; for example, 2 becomes 3, adds 1375 coins and shows +1500.
			if (numAdDiario == 1)
			{
				MenuManager.instance.coins += 1000f;
				recompensaCoins.GetComponent<Text>().text = "+1125";
				recompensaCoins.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
			}
			else if (numAdDiario == 2)
			{
				MenuManager.instance.coins += 1125f;
				recompensaCoins.GetComponent<Text>().text = "+1375";
				recompensaCoins.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
			}
			else if (numAdDiario == 3)
			{
				MenuManager.instance.coins += 1375f;
				recompensaCoins.GetComponent<Text>().text = "+1500";
				recompensaCoins.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
			}
			else if (numAdDiario == 4)
			{
				GameObject.Find("AdButton").GetComponent<Image>().sprite = imgGema;
				GameObject.Find("AdButton").GetComponentInChildren<Text>().color = colorGema;
				MenuManager.instance.coins += 1500f;
				recompensaCoins.GetComponent<Text>().text = "+1";
				recompensaCoins.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
			}
			else if (numAdDiario == 5)
			{
				// The fifth ad pays one gem, and Update then disables the button because the count
				// is above 4.
				GameObject.Find("AdButton").GetComponent<Image>().sprite = imgCoin;
				GameObject.Find("AdButton").GetComponentInChildren<Text>().color = colorCoin;
				MenuManager.instance.gems++;
				recompensaCoins.GetComponent<Text>().text = "0";
				recompensaCoins.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
			}
			MenuManager.instance.CoinsTotalText.GetComponent<Text>().text = string.Empty + MenuManager.instance.coins;
			MenuManager.instance.CoinsSkillText.GetComponent<Text>().text = string.Empty + MenuManager.instance.coins;
			MenuManager.instance.CoinsSkinsText.GetComponent<Text>().text = string.Empty + MenuManager.instance.coins;
			MenuManager.instance.CoinsTiendaRealText.GetComponent<Text>().text = string.Empty + MenuManager.instance.coins;
			GameData.Data.localTotalCoins = MenuManager.instance.coins;
			MenuManager.instance.GemsSkillText.GetComponent<Text>().text = string.Empty + MenuManager.instance.gems;
			MenuManager.instance.GemsSkinsText.GetComponent<Text>().text = string.Empty + MenuManager.instance.gems;
			MenuManager.instance.GemsTiendaRealText.GetComponent<Text>().text = string.Empty + MenuManager.instance.gems;
			MenuManager.instance.GemsTotalText.GetComponent<Text>().text = string.Empty + MenuManager.instance.gems;
			GameData.Data.localTotalGems = MenuManager.instance.gems;
			GameData.Data.Save();
			GameData.Data.Load();
			GameData.Data.SaveGems();
			GameData.Data.LoadGems();
		}
		else if (sr == ShowResult.Failed)
		{
			GameObject.Find("SoundManagerMenu").GetComponent<SoundManager>().musicSource.volume = 0.5f;
			print("a fallado el video");
		}
		else if (sr == ShowResult.Skipped)
		{
			GameObject.Find("SoundManagerMenu").GetComponent<SoundManager>().musicSource.volume = 0.5f;
			print("HE saltado el video");
		}
	}

	/// <summary>
	/// Marks the day as used up by storing the current time with a count of 5, which Start keeps
	/// until a full day has passed.
	/// </summary>
	public static void GuardarFecha()
	{
		PlayerPrefs.SetString("FechaUltima", DateTime.Now.ToString());
		PlayerPrefs.SetInt("numAdsVistos", 5);
	}
}
