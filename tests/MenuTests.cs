/*
 * Exercises the main menu as a player would. It covers saved coins, gems and boost levels reaching
 * the labels and the run, the daily ads with their rising rewards and day lock, and the shop,
 * where StoreController declines unpaid purchases. It also covers the chest timer and its paid
 * skip, the saved skin, the opening fade and wolf animation, and the managers that must stay
 * single across loads. Many checks read values both from live objects and from disk through Saved,
 * so a change must keep memory and files in step.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs of "MainMenu".</summary>
public class MenuTests : Harness
{
    /// <summary>
    /// The four coin labels and the four gem labels on the menu's panels must always agree, and
    /// AssertLabels checks all eight.
    /// </summary>
    static readonly string[] CoinLabels = { "CoinsTotalText", "CoinsSkillText", "CoinsSkinsText", "CoinsTiendaRealText" };
    static readonly string[] GemLabels = { "GemsTotalText", "GemsSkillText", "GemsSkinsText", "GemsTiendaRealText" };

    static void AssertLabels(string coins, string gems)
    {
        foreach (string label in CoinLabels) Assert.Equal(coins, GameObject.Find(label).GetComponent<Text>().text);
        foreach (string label in GemLabels) Assert.Equal(gems, GameObject.Find(label).GetComponent<Text>().text);
    }

    static GameData Saved()
    {
        // A separate GameData that reads the coins and gems files, so the asserts see what reached
        // disk.
        GameData data = new GameObject("Reader", typeof(GameData)).GetComponent<GameData>();
        data.Load();
        data.LoadGems();
        return data;
    }

    [Fact]
    public void TheMenuShowsTheSavedGameAndItsBoostsReachTheRun()
    {
        Menu();
        GameData d = GameData.Data;
        d.localTotalCoins = 1234; d.Save();
        d.localTotalGems = 7; d.SaveGems();
        d.speedLevelDATA = 5; d.SaveSpeed();
        d.jumpLevelDATA = 10; d.SaveJump();
        d.heroLevelDATA = 2; d.SaveHero();
        // Zeroed in memory so that whatever the menu shows after the reload can only come from the
        // files.
        d.localTotalCoins = d.localTotalGems = d.speedLevelDATA = d.jumpLevelDATA = d.heroLevelDATA = 0;
        Load("MainMenu");
        Engine.Frame();
        Assert.Equal(1234f, MenuManager.instance.coins);
        Assert.Equal(7f, MenuManager.instance.gems);
        AssertLabels("1234", "7");
        Assert.Equal(new[] { 5, 10, 2 }, new[] { MenuManager.speedBoostData, MenuManager.jumpBoostData, MenuManager.scoreBoostData });

        MenuManager.instance.Play();
        Engine.Frames(2);
        Assert.Equal("Scene1", SceneManager.GetActiveScene().name);
        APC apc = GameObject.Find("Player").GetComponent<APC>();
        Assert.Equal(2f, apc.speedBoost);
        Assert.Equal(3f, apc.jumpBoost);
        Assert.Equal(10, apc.scoreBoost);
        // The hero level also adds to every power gain.
        PowerBar bar = apc.GetComponent<PowerBar>();
        bar.HealPower(50f);
        // 52 is the 50 healed plus the hero level of 2.
        Assert.Equal(52f, bar.power);
    }

    [Fact]
    public void DailyAdsPayRisingRewardsThenAGemThenLock()
    {
        Menu();
        AdsDiarios ads = GameObject.FindObjectOfType<AdsDiarios>();
        Assert.Equal("+1000", ads.recompensaCoins.text);
        // The rewards are 1000, 1125, 1375 and 1500, so the totals are running sums. The label
        // shows the next reward, which is +1 for the gem after the fourth ad.
        float[] totals = { 1000, 2125, 3500, 5000 };
        string[] next = { "+1125", "+1375", "+1500", "+1" };
        for (int i = 0; i < 4; i++)
        {
            ads.RequestAdShow();
            Assert.Equal(totals[i], MenuManager.instance.coins);
            Assert.Equal(next[i], ads.recompensaCoins.text);
            AssertLabels(totals[i].ToString(), "0");
        }
        // After four ads the button shows the gem sprite, and the fifth ad pays one gem and no
        // coins.
        Assert.Same(ads.imgGema, ads.AdButton.GetComponent<Image>().sprite);
        ads.RequestAdShow();
        Assert.Equal(1f, MenuManager.instance.gems);
        AssertLabels("5000", "1");
        Assert.Equal(0.5f, GameObject.Find("SoundManagerMenu").GetComponent<SoundManager>().musicSource.volume);
        Engine.Frame();
        Assert.False(ads.AdButton.GetComponent<Button>().interactable);
        Assert.False(ads.recompensaCoins.enabled);
        // Reading the files shows the rewards were saved, not only shown.
        GameData saved = Saved();
        Assert.Equal(5000f, saved.localTotalCoins);
        Assert.Equal(1f, saved.localTotalGems);

        // Still locked when the menu opens again the same day.
        Load("MainMenu");
        Engine.Frame();
        Assert.False(GameObject.Find("AdButton").GetComponent<Button>().interactable);
    }

    [Fact]
    public void ASkippedAdPaysNothingButCountsAndADayLaterTheCountStartsOver()
    {
        Menu();
        AdsDiarios ads = GameObject.FindObjectOfType<AdsDiarios>();
        Advertisement.nextResult = ShowResult.Skipped;
        // Skipped and Failed both pay nothing, yet each one counts toward the day's number of ads.
        ads.RequestAdShow();
        Advertisement.nextResult = ShowResult.Failed;
        ads.RequestAdShow();
        Assert.Equal(0f, MenuManager.instance.coins);
        Assert.Equal(2, PlayerPrefs.GetInt("numAdsVistos"));
        Assert.Equal(0.5f, GameObject.Find("SoundManagerMenu").GetComponent<SoundManager>().musicSource.volume);

        PlayerPrefs.SetInt("numAdsVistos", 5);
        // The last ad date is set one day and one minute back. On reload the count starts over at
        // 0, the first reward returns and the button unlocks.
        PlayerPrefs.SetString("FechaUltima", DateTime.Now.AddDays(-1).AddMinutes(-1).ToString());
        Load("MainMenu");
        Engine.Frame();
        ads = GameObject.FindObjectOfType<AdsDiarios>();
        Assert.Equal(0, ads.numAdDiario);
        Assert.Equal("+1000", ads.recompensaCoins.text);
        Assert.True(ads.AdButton.GetComponent<Button>().interactable);
    }

    [Fact]
    public void TheShopOffersNinePacksAndOnlyAPaidPurchaseAddsItsCoinsOrGems()
    {
        Menu();
        IAPManager shop = IAPManager.Instance;
        Action[] buys = { shop.Buy1000Gold, shop.Buy10000Gold, shop.Buy100000Gold, shop.Buy5Gems, shop.Buy25Gems, shop.Buy50Gems, shop.Buy100Gems, shop.Buy250Gems, shop.Buy500Gems };
        // StoreController declines every purchase not paid ahead, so each of the nine buys logs
        // one PaymentDeclined failure and adds nothing.
        foreach (Action buy in buys) buy();
        Assert.Equal(9, logs.Count(l => l.Contains("PurchaseFailureReason: PaymentDeclined")));
        Assert.Equal(0f, MenuManager.instance.coins);
        Assert.Equal(0f, MenuManager.instance.gems);

        // PayNextPurchase covers only the next InitiatePurchase, so it is called again before the
        // second buy.
        StoreController.PayNextPurchase();
        shop.Buy10000Gold();
        StoreController.PayNextPurchase();
        shop.Buy25Gems();
        Assert.Equal(10000f, MenuManager.instance.coins);
        Assert.Equal(400f, MenuManager.instance.gems);
        AssertLabels("10000", "400");
        GameData saved = Saved();
        Assert.Equal(10000f, saved.localTotalCoins);
        Assert.Equal(400f, saved.localTotalGems);
        // The payment covered one purchase only.
        shop.Buy10000Gold();
        Assert.Equal(10000f, MenuManager.instance.coins);
    }

    [Fact]
    public void TheChestWaitsAfterAnOpeningAndAThousandCoinsSkipTheWait()
    {
        Menu();
        Chest chest = GameObject.Find("ChestButton").GetComponent<Chest>();
        Button button = chest.GetComponent<Button>();
        Assert.True(button.interactable);
        chest.ChestClick();
        Engine.Frame();
        Assert.False(button.interactable);
        // The remaining wait is shown as hours, minutes and seconds, with 03 or 04 hours.
        Assert.Matches(@"^0[34]h \d\dm \d\ds$", chest.chestTimer.text);
        Load("MainMenu");
        Engine.Frame();
        chest = GameObject.Find("ChestButton").GetComponent<Chest>();
        button = chest.GetComponent<Button>();
        Assert.False(button.interactable);

        ActiveGiftButton gift = GameObject.FindObjectOfType<ActiveGiftButton>();
        gift.OnTryAgainPanel();
        Assert.True(gift.tryAgainPanel.activeSelf);
        // At 999 coins, one short of the 1000 the skip costs, the click plays the refusal sound
        // and charges nothing.
        MenuManager.instance.coins = 999;
        gift.ClickTryAgain();
        Assert.Same(gift.clickBadButtonSound, SoundManager.instance.efxSource.clip);
        Assert.Equal(999f, MenuManager.instance.coins);
        Engine.Frame();
        Assert.False(button.interactable);

        MenuManager.instance.coins = 1500;
        gift.ClickTryAgain();
        Assert.Same(gift.clickButtonSound, SoundManager.instance.efxSource.clip);
        // 1500 less the 1000 skip leaves 500, which is shown and saved. The chest button unlocks
        // on the next frame.
        Assert.Equal(500f, MenuManager.instance.coins);
        Assert.False(gift.tryAgainPanel.activeSelf);
        Assert.Equal("500", GameObject.Find("CoinsTotalText").GetComponent<Text>().text);
        Assert.Equal(500f, Saved().localTotalCoins);
        Engine.Frame();
        Assert.True(button.interactable);
    }

    [Fact]
    public void TheSavedSkinIsTheOneShown()
    {
        Menu();
        // Saved as 3 and then zeroed in memory, so the skin shown after the reload must come from
        // the file.
        GameData.Data.skinSeleccionadoDATA = 3;
        GameData.Data.SaveSS();
        GameData.Data.skinSeleccionadoDATA = 0;
        Load("MainMenu");
        Engine.Frame();
        Assert.Equal(3, CharacterCreation.skinSel);
        Transform skins = GameObject.Find("Skins").transform;
        Assert.Equal(Scenes.Skins, skins.childCount);
        for (int i = 0; i < skins.childCount; i++) Assert.Equal(i == 3, skins.GetChild(i).gameObject.activeSelf);
    }

    [Fact]
    public void TheMenuFadesInTheWolfPlaysItsVariationAndManagersStayOnce()
    {
        // Loaded without running frames, so the fade is read from its start.
        Engine.LoadScene("MainMenu");
        CanvasGroup fade = GameObject.Find("Fade").GetComponent<CanvasGroup>();
        Engine.RunSeconds(1f);
        // The values fit a fall from 1 at 0.6 per second: 0.4 after one second and below zero by
        // 1.7.
        Assert.Equal(0.4f, fade.alpha, 2);
        Engine.RunSeconds(0.7f);
        Assert.True(fade.alpha <= 0f);

        Animator wolf = GameObject.Find("LoboMenu").GetComponent<Animator>();
        // The variation starts between 2.2 and 2.4 seconds and sets both flags and a
        // RandomVariation from 1 to 9. After Variacion2 is played, both flags clear between 0.8
        // and 1 second later.
        Engine.RunSeconds(2.2f);
        Assert.False(wolf.GetBool("variacion1Activa"));
        Engine.RunSeconds(0.2f);
        Assert.True(wolf.GetBool("variacion1Activa") && wolf.GetBool("variacion2Activa"));
        Assert.InRange(wolf.GetInteger("RandomVariation"), 1, 9);
        wolf.Play("Variacion2");
        Engine.RunSeconds(0.8f);
        Assert.True(wolf.GetBool("variacion2Activa"));
        Engine.RunSeconds(0.2f);
        Assert.False(wolf.GetBool("variacion1Activa") || wolf.GetBool("variacion2Activa"));

        GameData data = GameData.Data;
        GameMenuManager manager = GameMenuManager.Instance;
        MenuManager.instance.Play();
        Engine.Frames(2);
        Assert.DoesNotContain(SceneManager.GetActiveScene().GetRootGameObjects(), g => g.name == "GameData");
        Load("MainMenu");
        Engine.Frame();
        // Reloading the menu must not leave a second GameData or GameMenuManager at its root. The
        // same instances carry on, and the bool check uses the conversion of UnityEngine.Object,
        // which is false for a destroyed object.
        Assert.DoesNotContain(SceneManager.GetActiveScene().GetRootGameObjects(), g => g.name == "GameData" || g.name == "GameMenuManager");
        Assert.Same(data, GameData.Data);
        Assert.Same(manager, GameMenuManager.Instance);
        Assert.True(data && manager);
    }
}
