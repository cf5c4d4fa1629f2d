/*
 * Plays through the main run scene and checks its jobs: pieces spawning ahead of the following
 * camera, scoring after the intro, jump and joystick input, pickups and boosts, hunger and lives
 * with gem revives, saving at the end, restart and menu returns, pause and tutorial tips, the pack
 * called by a full power bar, the mystery box and the older player controller. Each test starts
 * the scene through the harness, advances frames or seconds with Engine, and simulates collisions
 * with Touch on objects made by Thing. Shared helpers build an ended run, check a jump, sum tokens
 * and measure the track ahead.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs of "Scene1", the run.</summary>
public class RunTests : Harness
{
    /// <summary>
    /// Returns how far the far end of the last child piece (its z plus lenght) lies ahead of the
    /// camera along z.
    /// </summary>
    static float AheadOfCamera(GameManager gm)
    {
        Transform last = gm.transform.GetChild(gm.transform.childCount - 1);
        return last.position.z + last.GetComponent<Piece>().lenght - Camera.main.transform.position.z;
    }

    [Fact]
    public void PiecesAreSpawnedAheadOfTheFollowingCameraAndScoreCountsAfterTheIntro()
    {
        GameManager gm = Run();
        // The first game ever starts on the single tutorial piece.
        Assert.Equal(1, gm.transform.childCount);
        Assert.Equal("Piece0(Clone)", gm.transform.GetChild(0).name);
        Vector3 offset = Camera.main.transform.position - Player.transform.position;

        // Score stays 0 through the first 2.9 s. Ten seconds later it is between 250 and 350. The
        // camera keeps its exact starting offset from the player, and at least 300 units of track
        // lie ahead of it.
        Engine.RunSeconds(2.9f);
        Assert.Equal(0, gm.score);
        Engine.RunSeconds(10f);
        Assert.InRange(gm.score, 250, 350);
        Assert.True(Player.transform.position.z > 10f);
        Assert.Equal(offset, Camera.main.transform.position - Player.transform.position);
        Assert.True(AheadOfCamera(gm) >= 300f);
    }

    [Fact]
    public void LaterGamesStartOnTwoPieces()
    {
        // One saved game played is enough to start on two pieces.
        GameManager gm = Run(d => { d.localTotalNumPartidas = 1; d.SaveNumeroPartidas(); });
        Assert.Equal(2, gm.transform.childCount);
    }

    [Fact]
    public void ARunAfterAMinuteInTheMenuStillStartsOnTheFirstThreePieces()
    {
        // The app's clock passes 60 s before the run's scene loads.
        Menu();
        Engine.RunSeconds(61f);
        // The fixed seed makes the random piece picks repeatable. Every piece present after 10 s
        // must be one of the three easy prefabs.
        Random.InitState(3);
        GameManager gm = Run();
        Engine.RunSeconds(10f);
        string[] easy = { "Piece0(Clone)", "Piece1(Clone)", "Piece2(Clone)" };
        Assert.All(Enumerable.Range(0, gm.transform.childCount), i => Assert.Contains(gm.transform.GetChild(i).name, easy));
    }

    /// <summary>
    /// Expects the object to start on the ground. Five frames after Space it must be above 0.3, and
    /// 2 s later it must be back at exactly 0.
    /// </summary>
    static void SpaceJumpsAndLands(Transform who)
    {
        Assert.Equal(0f, who.position.y);
        Input.PressKey(KeyCode.Space);
        Engine.Frames(5);
        Assert.True(who.position.y > 0.3f);
        Engine.RunSeconds(2f);
        Assert.Equal(0f, who.position.y);
    }

    [Fact]
    public void SpaceJumpsAndLandsAndTheJoystickSteers()
    {
        Run();
        // 4.5 s puts the player past the intro, so input is accepted.
        Engine.RunSeconds(4.5f);
        SpaceJumpsAndLands(Player.transform);
        // A touch on the right half does not jump; one on the left half does.
        Input.TouchScreen(new Vector2(Screen.width * 0.75f, 500f));
        Engine.Frames(5);
        Assert.Equal(0f, Player.transform.position.y);
        Input.TouchScreen(new Vector2(Screen.width * 0.25f, 500f));
        Engine.Frames(5);
        Assert.True(Player.transform.position.y > 0.3f);
        Engine.RunSeconds(2f);

        Joystick stick = GameObject.Find("Joystick").GetComponent<Joystick>();
        RectTransform rect = (RectTransform)stick.transform;
        float x = Player.transform.position.x;
        // A press at 0.9 of the width from the stick's position maps to 0.9*2-1 = 0.8. Held for 1
        // s, it moves the player more than 1 unit to the right. Releasing resets the direction to
        // zero.
        stick.OnPointerDown(new PointerEventData { position = new Vector2(rect.position.x + rect.sizeDelta.x * 0.9f, rect.position.y) });
        Assert.Equal(0.8f, stick.InputDirection.x, 3);
        Engine.RunSeconds(1f);
        Assert.True(Player.transform.position.x > x + 1f);
        stick.OnPointerUp(new PointerEventData());
        Assert.Equal(Vector3.zero, stick.InputDirection);
    }

    [Fact]
    public void PickupsAddToScoreAndTotalsAndBoostsEndAfterFifteenSeconds()
    {
        GameManager gm = Run();
        PastIntro();
        APC apc = Apc;
        int score = gm.score;
        Touch(Player, Thing("Coin", "Coins"));
        Touch(Player, Thing("CoinBig", "CoinsBig"));
        Touch(Player, Thing("Gem", "Gems"));
        // Coin 15, big coin 50 and gem 50 add 115 to the score. Only the two coins count toward
        // CoinsScore, giving 65.
        Assert.Equal(score + 15 + 50 + 50, gm.score);
        Assert.Equal(65, gm.CoinsScore);
        Assert.Equal("65", gm.coinsText.text);
        Assert.Equal(100f, apc.coinsRound);
        Assert.Equal(1, gm.GemsScore);
        Assert.Equal(1f, apc.gemsRound);

        HungryBar hunger = Player.GetComponent<HungryBar>();
        Engine.RunSeconds(2f);
        // Meat refills hunger to 1000.
        Touch(Player, Thing("Carne", "BoostCarne"));
        Assert.Equal(1000f, hunger.Hungry);
        // A second pizza while the boost lasts keeps the drain halved once.
        Touch(Player, Thing("Pizza", "BoostPizza"));
        Touch(Player, Thing("Pizza", "BoostPizza"));
        // The normal drain of 40 is halved to 20, not quartered.
        Assert.Equal(20f, hunger.hungerSpeed);
        Touch(Player, Thing("Iman", "Magnet"));
        Engine.Frame();
        Assert.True(apc.Boosteando && apc.coinMag && apc.BoosteandoPizza);
        Assert.True(apc.imanParticulas.activeSelf && apc.tortu.activeSelf && gm.boostImg.activeSelf);
        Assert.True(gm.coinMagManager);

        // All three boosts and their visuals end within 15.2 s, and the drain returns to 40.
        Engine.RunSeconds(15.2f);
        Assert.False(apc.Boosteando || apc.coinMag || apc.BoosteandoPizza);
        Assert.False(apc.imanParticulas.activeSelf || apc.tortu.activeSelf || gm.boostImg.activeSelf);
        Assert.Equal(40f, hunger.hungerSpeed);
    }

    [Fact]
    public void AnAnimalGivesItsPointsDoubledWhileBoostingWithPowerHungerAndFloatingText()
    {
        GameManager gm = Run();
        PastIntro();
        Engine.RunSeconds(5f);
        HungryBar hunger = Player.GetComponent<HungryBar>();
        PowerBar power = Player.GetComponent<PowerBar>();
        float hungry = hunger.Hungry;
        int score = gm.score;
        // A grazing pig gives 40 points, 50 power and 200 hunger, and shows a floating "40" at
        // size 55. The text rises and is gone by 0.8 s.
        Touch(Player, Thing("cerdo_pastando", "Comida"));
        Assert.Equal(score + 40, gm.score);
        Assert.Equal(50f, power.power);
        Assert.Equal(hungry + 200f, hunger.Hungry);
        Assert.Equal(1, Apc.numAnimalesComidos);
        Text shown = GameObject.Find("FloatingText(Clone)").GetComponent<Text>();
        Assert.Equal("40", shown.text);
        Assert.Equal(55, shown.fontSize);
        float y = shown.transform.position.y;
        Engine.RunSeconds(0.5f);
        Assert.True(shown.transform.position.y > y);
        Engine.RunSeconds(0.3f);
        Assert.Null(GameObject.Find("FloatingText(Clone)"));

        // Setting Boosteando directly stands in for an active boost. The golden deer then gives
        // 500 points and takes power to 500.
        Apc.Boosteando = true;
        score = gm.score;
        Touch(Player, Thing("ciervo_dorado", "Comida"));
        Assert.Equal(score + 500, gm.score);
        Assert.Equal(500f, power.power);
        // A name APC does not list gives nothing.
        score = gm.score;
        Touch(Player, Thing("cerdo_pastando(Clone)", "Comida"));
        Assert.Equal(score, gm.score);
    }

    [Fact]
    public void HungerDrainsAfterTheIntroWarnsAtAQuarterAndAnEmptyBarCostsALife()
    {
        GameManager gm = Run();
        HungryBar hunger = Player.GetComponent<HungryBar>();
        // Hunger holds at 1000 through the intro, then drains about 40 per second. Starting near 3
        // s, it reaches the quarter mark of 250 near 3 + 750/40 ≈ 21.75 s, between the checks at
        // 20.9 s and 22.4 s. It is empty near 3 + 1000/40 = 28 s, before the check at 28.9 s, and
        // emptying costs one of the 3 lives.
        Engine.RunSeconds(2.9f);
        Assert.Equal(1000f, hunger.Hungry);
        Engine.RunSeconds(1f);
        Assert.InRange(hunger.Hungry, 960f, 999f);
        Engine.RunSeconds(17f);
        Assert.False(GameObject.Find("HungryUpImg").GetComponent<Image>().enabled);
        Engine.RunSeconds(1.5f);
        Assert.True(GameObject.Find("HungryUpImg").GetComponent<Image>().enabled);
        Assert.True(GameObject.Find("calavera").GetComponent<Animator>().GetBool("Brillando"));
        Engine.RunSeconds(6.5f);
        Assert.Equal(0f, hunger.Hungry);
        Assert.Equal(2, Apc.vidas);
        Assert.True(gm.preDeathMenuActivado);
        Assert.True(gm.preDeathMenu.activeSelf);
    }

    [Fact]
    public void AnEnemyCostsALifeRevivesCostOneThenTwoGemsAndTheLastLifeEndsTheRun()
    {
        // Three saved gems pay for both revives: 1 then 2.
        GameManager gm = Run(d => d.localTotalGems = 3);
        PastIntro();
        Touch(Player, Thing("Lobo", "Enemies"));
        Assert.Equal(2, Apc.vidas);
        Engine.Frame();
        Assert.True(gm.preDeathMenu.activeSelf);
        // Time runs at half speed while the revive menu is open and is back to 1 a frame after
        // paying.
        Assert.Equal(0.5f, Time.timeScale);
        gm.PreDeathMenuPanel();
        Assert.False(gm.preDeathMenu.activeSelf);
        Assert.Equal(2, gm.GemsScore);
        Engine.Frame();
        Assert.Equal(1f, Time.timeScale);

        Touch(Player, Thing("Roca", "PropEnemies"));
        Assert.Equal(1, Apc.vidas);
        // The second countdown starts full again: 2 s at half speed leave it running.
        Engine.RunSeconds(2f);
        Assert.True(gm.preDeathMenu.activeSelf);
        gm.PreDeathMenuPanel();
        Assert.Equal(0, gm.GemsScore);
        GameData.Data.LoadGems();
        // Reloading shows that the spent gems were written to storage.
        Assert.Equal(0f, GameData.Data.localTotalGems);

        // The last life ends the run at once.
        Engine.Frame();
        Touch(Player, Thing("Lobo", "Enemies"));
        Assert.True(gm.DeathMenu.activeSelf);
        Assert.False(gm.preDeathMenu.activeSelf);
        Engine.Frame();
        // The player object is gone one frame after the final death.
        Assert.Null(GameObject.Find("Player"));
    }

    [Fact]
    public void WithoutGemsTheCountdownRunsOutAndEndsTheRun()
    {
        GameManager gm = Run();
        PastIntro();
        Touch(Player, Thing("Lobo", "Enemies"));
        Engine.Frame();
        // With no gems, the revive call leaves the menu open. The countdown ends between 9.5 s and
        // 10.5 s, and then the run is over: normal time, no player, isDead set.
        gm.PreDeathMenuPanel();
        Assert.True(gm.preDeathMenu.activeSelf);
        Engine.RunSeconds(9.5f);
        Assert.False(gm.DeathMenu.activeSelf);
        Engine.RunSeconds(1f);
        Assert.True(gm.DeathMenu.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(GameObject.Find("Player"));
        Assert.True(gm.isDead);
    }

    /// <summary>
    /// Builds a finished run with one coin, one gem and one sheep taken before a fall off the edge.
    /// </summary>
    static GameManager EndOfRun()
    {
        GameManager gm = Run();
        PastIntro();
        Touch(Player, Thing("Coin", "Coins"));
        Touch(Player, Thing("Gem", "Gems"));
        Touch(Player, Thing("oveja_pastando", "Comida"));
        Touch(Player, Thing("Precipicio", "MuerteSideral"));
        return gm;
    }

    [Fact]
    public void TheEndSavesCoinsGemsAnimalsAndANewHighScore()
    {
        GameManager gm = EndOfRun();
        Assert.True(gm.DeathMenu.activeSelf);
        Assert.Equal(gm.score.ToString(), gm.EndScoreText.text);
        // The fields are zeroed before each Load, so the asserted values must come from storage.
        // Coins come back as 25, with one gem, one animal and the run's score as the new high
        // score.
        GameData.Data.localTotalCoins = GameData.Data.localTotalGems = GameData.Data.scoreDATA = GameData.Data.localTotalAnimales = 0;
        GameData.Data.Load();
        GameData.Data.LoadGems();
        GameData.Data.LoadScore();
        GameData.Data.LoadAnimales();
        Assert.Equal(25f, GameData.Data.localTotalCoins);
        Assert.Equal(1f, GameData.Data.localTotalGems);
        Assert.Equal(1, GameData.Data.localTotalAnimales);
        Assert.Equal(gm.score, GameData.Data.scoreDATA);
    }

    [Fact]
    public void RestartAndBothWaysToTheMenuCountTheGamePlayed()
    {
        GameManager gm = EndOfRun();
        // Restarting reloads "Scene1" with a new GameManager and counts one game.
        gm.RestartLevel();
        Engine.Frame();
        Assert.Equal("Scene1", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.NotSame(gm, GameManager.Instance);
        GameData.Data.LoadNumeroPartidas();
        Assert.Equal(1, GameData.Data.localTotalNumPartidas);

        // With the ad: any result goes to the menu.
        gm = GameManager.Instance;
        // With ADProbability 0, the ad path is taken. Even a skipped result leads to the menu,
        // after music volume is set to 0.5.
        gm.ADProbability = 0;
        UnityEngine.Advertisements.Advertisement.nextResult = UnityEngine.Advertisements.ShowResult.Skipped;
        gm.RequestToMenu();
        Assert.Equal(0.5f, GameObject.Find("SoundManager").GetComponent<SoundManager>().musicSource.volume);
        Engine.Frame();
        Assert.Equal("MainMenu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);

        // Without it.
        MenuManager.instance.Play();
        Engine.Frame();
        // With ADProbability 101, the menu is reached without the ad. The restart and the two menu
        // returns make 3 games saved.
        GameManager.Instance.ADProbability = 101;
        GameManager.Instance.RequestToMenu();
        Engine.Frame();
        Assert.Equal("MainMenu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        GameData.Data.LoadNumeroPartidas();
        Assert.Equal(3, GameData.Data.localTotalNumPartidas);
    }

    [Fact]
    public void PauseStopsAndRestartsTimeAndATutorialTipPausesUntilSkip()
    {
        GameManager gm = Run();
        PastIntro();
        // PauseGame toggles. Two frames are given for the menu and the time scale to change. While
        // paused, neither position nor score moves.
        gm.PauseGame();
        Engine.Frames(2);
        Assert.True(gm.pauseMenu.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        float z = Player.transform.position.z;
        int score = gm.score;
        Engine.RunSeconds(1f);
        Assert.Equal(z, Player.transform.position.z);
        Assert.Equal(score, gm.score);
        gm.PauseGame();
        Engine.Frames(2);
        Assert.False(gm.pauseMenu.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Player.transform.position.z > z);

        // The tips come only in order, each once.
        Touch(Player, Thing("Tutorial3", "PanelTutorial3"));
        Engine.Frame();
        Assert.False(gm.panelTutorial3.activeSelf);
        Touch(Player, Thing("Tutorial1", "PanelTutorial1"));
        Engine.Frames(2);
        Assert.True(gm.panelTutorial1.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        gm.SkipButton();
        Engine.Frame();
        Assert.False(gm.panelTutorial1.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Touch(Player, Thing("Tutorial1", "PanelTutorial1"));
        Engine.Frame();
        Assert.False(gm.panelTutorial1.activeSelf);
    }

    [Fact]
    public void AFullPowerBarCallsThePackUntilTheBarDrains()
    {
        Run();
        PastIntro();
        PowerBar bar = Player.GetComponent<PowerBar>();
        CameraMotor motor = Camera.main.GetComponent<CameraMotor>();
        Renderer body = GameObject.Find("Cuerpo").GetComponent<Renderer>();
        GameObject[] allies = { bar.AllieOne, bar.AllieTwo, bar.AllieThree, bar.AllieFour };
        float distance = Player.transform.position.z - Camera.main.transform.position.z;
        // A heal of 995 is not enough. Another 10 reaches the cap of 1000 and turns on isPowerMax
        // with all 4 allies alive.
        bar.HealPower(995f);
        Assert.False(bar.isPowerMax);
        bar.HealPower(10f);
        Assert.True(bar.isPowerMax);
        Assert.Equal(4, PowerBar.alliesVivos);
        Engine.Frame();
        Assert.All(allies, a => Assert.True(a.activeSelf));
        Assert.True(bar.systemP1.activeSelf && bar.systemP5.activeSelf);
        Assert.True(motor.manadaActiva);
        // Motion blur is on when the pack appears and off again within 0.6 s. The visor turns red,
        // the body texture shifts to y = 0.25, and the player pulls further ahead of the camera.
        Assert.True(Camera.main.GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>().enabled);
        Engine.Frame();
        LoboRobotVisor visor = Player.GetComponent<LoboRobotVisor>();
        Assert.True(visor.visorRojo.activeSelf && !visor.visorAzul.activeSelf);
        Assert.Equal(new Vector2(0f, 0.25f).y, body.material.GetTextureOffset("_DiffuseTexture").y);
        Assert.True(Player.transform.position.z - Camera.main.transform.position.z > distance);
        Engine.RunSeconds(0.6f);
        Assert.False(Camera.main.GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>().enabled);

        // Twenty seconds drain the full bar to 0. That switches off the pack, the particles and
        // the camera's pack mode. A frame later the camera distance and the texture offset are
        // restored.
        Engine.RunSeconds(20f);
        Assert.False(bar.isPowerMax);
        Assert.Equal(0f, bar.power);
        Assert.All(allies, a => Assert.False(a.activeSelf));
        Assert.False(bar.systemP1.activeSelf);
        Assert.False(motor.manadaActiva);
        Engine.Frame();
        Assert.Equal(distance, Player.transform.position.z - Camera.main.transform.position.z, 3);
        Assert.Equal(0f, body.material.GetTextureOffset("_DiffuseTexture").y);
    }

    [Fact]
    public void EachAllyFollowsAtItsOffsetJumpsScoresForTheLeaderAndLeavesOnAnEnemy()
    {
        GameManager gm = Run();
        PastIntro();
        Engine.RunSeconds(1f);
        PowerBar bar = Player.GetComponent<PowerBar>();
        bar.HealPower(1000f);
        Engine.Frames(3);
        GameObject[] allies = { bar.AllieOne, bar.AllieTwo, bar.AllieThree, bar.AllieFour };
        // The expected x and z offsets from the leader, in the order of allies.
        Vector3[] offsets = { new Vector3(1.5f, 0f, -0.5f), new Vector3(3f, 0f, -1f), new Vector3(-1.5f, 0f, -0.5f), new Vector3(-3f, 0f, -1f) };
        for (int i = 0; i < 4; i++)
        {
            Vector3 gap = allies[i].transform.position - Player.transform.position;
            Assert.Equal(offsets[i].x, gap.x, 3);
            Assert.Equal(offsets[i].z, gap.z, 3);
            Assert.Equal(Player.transform.rotation, allies[i].transform.rotation);
        }

        float y = bar.AllieOne.transform.position.y;
        // Space sets the shared saltamosTodos flag, and the ally's animator gets "jump".
        Input.PressKey(KeyCode.Space);
        Engine.Frames(6);
        Assert.True(APC.saltamosTodos);
        Assert.True(bar.AllieOne.GetComponent<Animator>().GetBool("jump"));
        // The ally rises 1.7 times as much as the leader from the frame it sees the jump.
        Assert.True(bar.AllieOne.transform.position.y - y > Player.transform.position.y);

        float coins = Apc.coinsRound;
        int score = gm.score;
        // A coin taken by an ally adds 10 to coinsRound and to the leader's score. CoinsScore
        // becomes 15.
        Touch(bar.AllieTwo, Thing("Coin", "Coins"));
        Assert.Equal(coins + 10f, Apc.coinsRound);
        Assert.Equal(score + 10, gm.score);
        Assert.Equal(15, gm.CoinsScore);
        // An ally's pizza during the leader's pizza boost leaves the drain halved once.
        Touch(Player, Thing("Pizza", "BoostPizza"));
        Touch(bar.AllieOne, Thing("Pizza", "BoostPizza"));
        Assert.Equal(20f, Player.GetComponent<HungryBar>().hungerSpeed);

        // Touching an enemy removes only that ally and leaves 3 alive.
        Touch(bar.AllieThree, Thing("Lobo", "Enemies"));
        Assert.False(bar.AllieThree.activeSelf);
        Assert.Equal(3, PowerBar.alliesVivos);
        Assert.True(bar.AllieFour.activeSelf);

        // The simpler companion follows two to the side and one behind, and eats for the leader.
        GameObject backup = GameObject.Find("Manada").transform.GetChild(4).gameObject;
        backup.SetActive(true);
        Engine.Frames(2);
        Assert.Equal(Player.transform.position + new Vector3(-2f, 0f, -1f), backup.transform.position);
        score = gm.score;
        Touch(backup, Thing("Oveja", "Comida"));
        Assert.Equal(score + 10, gm.score);
        Assert.Equal("10", GameObject.Find("FloatingText(Clone)").GetComponent<Text>().text);
        Touch(backup, Thing("Lobo", "Enemies"));
        Engine.RunSeconds(0.2f);
        // Unity's overloaded == reports a destroyed object as null, which is what this check
        // relies on. The same goes for the wolf and scene player checks at the end of the file.
        Assert.True(backup == null);
    }

    /// <summary>
    /// Sums the seven token counters, so any single token prize raises the total by one.
    /// </summary>
    static int Tokens()
    {
        GameData d = GameData.Data;
        return d.tokensNieveDATA + d.tokensRayoDATA + d.tokensGoblinDATA + d.tokensSaiyanDATA + d.tokensSonicDATA + d.tokensCorgiDATA + d.tokensRobotDATA;
    }

    [Fact]
    public void AfterARunWithAGiftBoxTheBoxPaysTheWinningSlotAndFreesTheEndMenu()
    {
        GameManager gm = Run();
        PastIntro();
        // Picking up a gift box before the fall makes the box button usable. Restart and exit are
        // disabled, and the restart image is at half alpha.
        Touch(Player, Thing("Regalo", "GiftBox"));
        Assert.Equal(1, gm.numGiftBox);
        Touch(Player, Thing("Precipicio", "MuerteSideral"));
        Assert.True(gm.giftBoxButton.GetComponent<Button>().interactable);
        Assert.False(gm.restartButton.interactable || gm.exitButton.interactable);
        Assert.Equal(0.5f, GameObject.Find("RestartButton").GetComponent<Image>().color.a);

        gm.GiftBoxPanel();
        Engine.Frame();
        MysteryBox box = gm.ImgGiftBox.GetComponent<MysteryBox>();
        float coins = GameData.Data.localTotalCoins, gems = GameData.Data.localTotalGems;
        int tokens = Tokens();
        box.ChestClick();
        Transform[] slots = Enumerable.Range(0, box.rollContainer.childCount).Select(box.rollContainer.GetChild).ToArray();
        // The winning slot is the one furthest right in the roll. After 1 s the container has
        // shifted by minus its x, so the winner sits at 0, and only its image is enabled.
        Transform winner = slots.OrderBy(t => t.localPosition.x).Last();
        Assert.All(slots, t => Assert.False(t.GetComponent<Image>().enabled));
        Engine.RunSeconds(1f);
        Assert.Equal(0f, box.rollContainer.localPosition.x + winner.localPosition.x, 2);
        Assert.All(slots, t => Assert.Equal(t == winner, t.GetComponent<Image>().enabled));
        string name = winner.name;
        // A slot named "Gold" plus a number pays that many coins, so "Gold5000" pays 5000. "Gema"
        // pays one gem, and any name starting with "Token" pays one token.
        Assert.Equal(coins + (name.StartsWith("Gold") ? int.Parse(name.Substring(4)) : 0), GameData.Data.localTotalCoins);
        Assert.Equal(gems + (name == "Gema" ? 1 : 0), GameData.Data.localTotalGems);
        Assert.Equal(tokens + (name.StartsWith("Token") ? 1 : 0), Tokens());
        Engine.RunSeconds(1f);
        Assert.False(gm.ImgGiftBox.activeSelf);

        // Closing the box frees restart and exit, disables the box button, and restores full
        // alpha.
        gm.DeactiveGiftBoxButton();
        Assert.True(gm.restartButton.interactable && gm.exitButton.interactable);
        Assert.False(gm.giftBoxButton.GetComponent<Button>().interactable);
        Assert.Equal(1f, GameObject.Find("RestartButton").GetComponent<Image>().color.a);
    }

    [Fact]
    public void ManagerAnimalesSwitchesOnItsNumberOfDistinctAnimals()
    {
        Run();
        Engine.RunSeconds(1f);
        Transform pieces = GameManager.Instance.transform;
        Assert.True(pieces.childCount > 1);
        for (int i = 0; i < pieces.childCount; i++)
        {
            foreach (string group in new[] { "Animals", "Enemies" })
            {
                // Single finds each piece's one child named "Animals" or "Enemies". The active
                // children of its animales object must match numeroAnimalesActivos.
                ManagerAnimales manager = Enumerable.Range(0, pieces.GetChild(i).childCount).Select(pieces.GetChild(i).GetChild)
                    .Single(t => t.name == group).GetComponent<ManagerAnimales>();
                int active = Enumerable.Range(0, manager.animales.transform.childCount).Count(c => manager.animales.transform.GetChild(c).gameObject.activeSelf);
                Assert.Equal(manager.numeroAnimalesActivos, active);
                // Enemies are fewer while the score is low.
                Assert.InRange(active, group == "Enemies" ? 4 : 5, group == "Enemies" ? 5 : 9);
            }
        }
    }

    [Fact]
    public void TheOlderControllerRunsThenJumpsSteersTiltsAndReloadsTheRunAfterAnEnemy()
    {
        Load("Scene1");
        GameObject scenePlayer = Player;
        // Set up as a designer would: the components, five children and the explosion prefab.
        GameObject wolf = new GameObject("Wolf", typeof(CharacterController), typeof(Animator), typeof(PlayerController));
        for (int i = 0; i < 5; i++) new GameObject("Part" + i).transform.SetParent(wolf.transform);
        PlayerController controller = wolf.GetComponent<PlayerController>();
        controller.turnSpeed = 30f;
        controller.deathExplosion = Engine.Prefab("Explosion");

        Input.PressKey(KeyCode.Space);
        Input.SetAxis("Horizontal", 1f);
        Engine.RunSeconds(1f);
        // Neither Space nor the axis works during the first 3 s.
        Assert.Equal(0f, wolf.transform.position.x);
        Assert.Equal(0f, wolf.transform.position.y);
        // The controller moves forward 5 units in 1 s from the start.
        Assert.Equal(5f, wolf.transform.position.z, 1);
        Engine.RunSeconds(2.5f);
        Assert.True(wolf.transform.position.x > 1f);
        // An axis of +1 yaws by turnSpeed (30°), and -1 by -30°.
        Assert.Equal(Quaternion.Euler(0f, 30f, 0f), wolf.transform.rotation);
        Input.SetAxis("Horizontal", -1f);
        Engine.Frame();
        Assert.Equal(Quaternion.Euler(0f, -30f, 0f), wolf.transform.rotation);
        Input.SetAxis("Horizontal", 0.05f);
        // The small axis value keeps yaw out of the checks. A slope pitches the wolf to -25°, and
        // leaving it resets the rotation.
        GameObject slope = Thing("Slope", "Subida");
        Touch(wolf, slope);
        Engine.Frame();
        Assert.Equal(Quaternion.Euler(-25f, 0f, 0f), wolf.transform.rotation);
        wolf.SendMessage("OnTriggerExit", slope.GetComponent<Collider>());
        Engine.Frame();
        Assert.Equal(Quaternion.identity, wolf.transform.rotation);

        SpaceJumpsAndLands(wolf.transform);

        Touch(wolf, Thing("Bear", "Enemies"));
        Vector3 died = wolf.transform.position;
        Assert.False(wolf.transform.GetChild(4).gameObject.activeSelf);
        Assert.Equal(died, GameObject.Find("Explosion(Clone)").transform.position);
        // The wolf stays frozen at the death point for just under 2 s. By 2.1 s "Scene1" has
        // reloaded, destroying both the wolf and the scene's player.
        Engine.RunSeconds(1.9f);
        Assert.Equal(died, wolf.transform.position);
        Assert.True(scenePlayer != null);
        Engine.RunSeconds(0.2f);
        Assert.True(wolf == null && scenePlayer == null);
        Assert.Equal("Scene1", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }
}
