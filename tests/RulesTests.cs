/*
 * Checks the edge rules of a run through the shared harness: where the hunger and power bars
 * clamp, how gems picked up in quick succession are scored, what a mystery box pays for a capped
 * token or an unlisted slot, the daily ad reward labels, the joystick's mapping with a right
 * pivot, the saved high score, and what happens when allies drop out of the pack. Each test starts
 * its scene through the harness, drives frames or time with Engine, and asserts on component
 * fields directly.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules the jobs rest on: limits, caps, flags and the other branches.</summary>
public class RulesTests : Harness
{
    [Fact]
    public void BarsClampAtTheirMaximumAndIgnoreFoodWhileFull()
    {
        Run();
        HungryBar hunger = Player.GetComponent<HungryBar>();
        PowerBar power = Player.GetComponent<PowerBar>();
        Engine.Frame();
        // The bar starts full, so a heal of 100 must leave it at exactly 1000.
        hunger.HealPower(100f);
        Assert.Equal(1000f, hunger.Hungry);
        // With the bar forced down to 500 before the intro ends, a heal of 100 still leaves it at
        // 500.
        hunger.Hungry = 500f;
        hunger.HealPower(100f);
        Assert.Equal(500f, hunger.Hungry);
        // The first drain after the intro makes room again.
        PastIntro();
        // After the intro the bar has drained somewhat below 500, so the heal of 100 lands between
        // 570 and 590.
        hunger.HealPower(100f);
        Assert.InRange(hunger.Hungry, 570f, 590f);

        // A heal of 1200 from an empty bar clamps at 1000.
        power.HealPower(1200f);
        Assert.Equal(1000f, power.power);
        Engine.Frame();
        float drained = power.power;
        // Once the bar has been full for a frame, a heal of 500 is ignored, so the drained value
        // must stay put. The bar's scale is still 1 to two decimals.
        power.HealPower(500f);
        Assert.Equal(drained, power.power);
        Assert.Equal(1f, ((RectTransform)power.currentPowerBar.transform).localScale.y, 2);
    }

    [Fact]
    public void GemsInsideOneGemEffectCountOnceMoreInTheRoundScore()
    {
        GameManager gm = Run();
        PastIntro();
        // Three gems taken without waiting give GemsScore 2 but gemsRound 3.
        for (int i = 0; i < 3; i++) Touch(Player, Thing("Gem", "Gems"));
        Assert.Equal(2, gm.GemsScore);
        Assert.Equal(3f, Apc.gemsRound);
        // Once the effect is gone, the next gem only clears the flag, and the one after counts.
        Engine.RunSeconds(1.2f);
        Touch(Player, Thing("Gem", "Gems"));
        Assert.Equal(2, gm.GemsScore);
        Touch(Player, Thing("Gem", "Gems"));
        Assert.Equal(3, gm.GemsScore);
    }

    /// <summary>
    /// Reduces the mystery box to a single slot. The slot named keep is renamed, and every other
    /// slot is destroyed. Unity defers Object.Destroy until the end of the frame, so childCount and
    /// the indices stay fixed while the loop runs. The frame after the loop lets the destruction
    /// take effect before the panel opens, so the box can only land on the kept slot.
    /// </summary>
    static MysteryBox BoxWithOnlySlot(GameManager gm, string keep, string rename)
    {
        MysteryBox box = gm.ImgGiftBox.GetComponent<MysteryBox>();
        for (int i = 0; i < box.rollContainer.childCount; i++)
        {
            Transform slot = box.rollContainer.GetChild(i);
            if (slot.name == keep) slot.gameObject.name = rename;
            else UnityEngine.Object.Destroy(slot.gameObject);
        }
        Engine.Frame();
        gm.GiftBoxPanel();
        Engine.Frame();
        return box;
    }

    [Fact]
    public void ATokenAtItsCapPaysAThousandCoinsAndAnUnknownSlotPaysTwoHundredFifty()
    {
        GameManager gm = Run();
        // The snow token count is set to 50. The assertions show 50 is the cap: the count stays at
        // 50 and the prize becomes 1000 coins.
        GameData.Data.tokensNieveDATA = 50;
        MysteryBox box = BoxWithOnlySlot(gm, "TokenHielo", "TokenHielo");
        float coins = GameData.Data.localTotalCoins;
        box.ChestClick();
        Engine.RunSeconds(1f);
        Assert.Equal(50, GameData.Data.tokensNieveDATA);
        Assert.Equal(coins + 1000f, GameData.Data.localTotalCoins);

        Load("Scene1");
        // The slot kept here is renamed "Sorpresa". The box pays 250 coins for a slot with that
        // name.
        box = BoxWithOnlySlot(GameManager.Instance, "Gold5000", "Sorpresa");
        coins = GameData.Data.localTotalCoins;
        box.ChestClick();
        Engine.RunSeconds(1f);
        Assert.Equal(coins + 250f, GameData.Data.localTotalCoins);
    }

    [Fact]
    public void TheAdButtonShowsTheRewardForTheViewsAlreadyMadeToday()
    {
        string[] labels = { "+1000", "+1125", "+1375", "+1500", "+1" };
        Menu();
        // The loop starts at 1, so each pass checks labels[seen] for 1 to 4 views. It should read
        // +1125, +1375, +1500 and then +1, and only the fourth view swaps the button's sprite to
        // the one named "gema".
        for (int seen = 1; seen < labels.Length; seen++)
        {
            PlayerPrefs.SetInt("numAdsVistos", seen);
            // Setting the last-view date to now makes the stored count belong to today.
            PlayerPrefs.SetString("FechaUltima", DateTime.Now.ToString());
            Load("MainMenu");
            Engine.Frame();
            AdsDiarios ads = GameObject.FindObjectOfType<AdsDiarios>();
            Assert.Equal(labels[seen], ads.recompensaCoins.text);
            Assert.Equal(seen == 4 ? "gema" : null, ads.AdButton.GetComponent<Image>().sprite == null ? null : ads.AdButton.GetComponent<Image>().sprite.name);
        }
    }

    [Fact]
    public void ARightPivotedJoystickMapsItsWidthFromMinusOneToOne()
    {
        Run();
        Engine.Frame();
        Joystick stick = GameObject.Find("Joystick").GetComponent<Joystick>();
        RectTransform rect = (RectTransform)stick.transform;
        // With the pivot on the right edge, rect.position is that edge. The input is the offset
        // from it, doubled over the width, plus one. A full width to the left gives -1*2+1 = -1,
        // and a quarter width gives -0.25*2+1 = 0.5.
        rect.pivot = new Vector2(1f, 0.5f);
        Vector2 right = new Vector2(rect.position.x, rect.position.y);
        stick.OnDrag(new PointerEventData { position = right - new Vector2(rect.sizeDelta.x, 0f) });
        Assert.Equal(-1f, stick.InputDirection.x, 3);
        stick.OnDrag(new PointerEventData { position = right - new Vector2(rect.sizeDelta.x / 4f, 0f) });
        Assert.Equal(0.5f, stick.InputDirection.x, 3);
        // The handle moves half of the 0.5 input times a quarter of the width: w/8.
        Assert.Equal(rect.sizeDelta.x / 8f, stick.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition.x, 3);
        // Past the edge it stays at full tilt.
        stick.OnDrag(new PointerEventData { position = new Vector2(right.x + rect.sizeDelta.x, right.y) });
        Assert.Equal(1f, stick.InputDirection.x, 3);
    }

    [Fact]
    public void ALowerScoreKeepsTheSavedHighScoreAndAnEmptyBoxLeavesTheEndMenuFree()
    {
        // The setup saves a high score of 99999 that the run cannot beat.
        GameManager gm = Run(d => { d.scoreDATA = 99999; d.SaveScore(); });
        PastIntro();
        Touch(Player, Thing("Precipicio", "MuerteSideral"));
        Assert.True(gm.DeathMenu.activeSelf);
        Assert.Equal("99999", gm.highscoreText.text);
        GameData.Data.scoreDATA = 0;
        GameData.Data.LoadScore();
        Assert.Equal(99999, GameData.Data.scoreDATA);
        // No gift box was picked up, so the box button stays off and restart and exit stay usable.
        Assert.False(gm.giftBoxButton.GetComponent<Button>().interactable);
        Assert.True(gm.restartButton.interactable && gm.exitButton.interactable);
    }

    [Fact]
    public void AnAllyThatFallsLeavesThePack()
    {
        Run();
        PastIntro();
        PowerBar bar = Player.GetComponent<PowerBar>();
        // Filling the power bar calls the four allies. The three frames let them appear.
        bar.HealPower(1000f);
        Engine.Frames(3);
        // Dropping the ally to y = -6 takes it out of the pack in the next frame, which leaves 3
        // allies alive.
        bar.AllieTwo.transform.position = new Vector3(0f, -6f, 0f);
        Engine.Frame();
        Assert.False(bar.AllieTwo.activeSelf);
        Assert.Equal(3, PowerBar.alliesVivos);
        // Once every ally is gone the pack is over and the camera comes back.
        foreach (GameObject ally in new[] { bar.AllieOne, bar.AllieThree, bar.AllieFour }) Touch(ally, Thing("Lobo", "Enemies"));
        Engine.Frames(2);
        Assert.False(bar.isPowerMax);
        Assert.False(Camera.main.GetComponent<CameraMotor>().manadaActiva);
    }
}
