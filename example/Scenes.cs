/*
 * Builds each scene in code for the Engine host: Register maps four scene names to three builders.
 * Each builder runs while Engine is loading, so no Awake is called until the whole scene exists,
 * including every field link set here. Start and Update then run on the following frames, in the
 * order the objects were made. Small helpers make root objects, children, UI children with a
 * RectTransform, hidden objects, labels and clips. Objects made through Engine.Prefab stay outside
 * the scene until copied. Scene1 adds a player wired to its bars and allies, a GameManager with
 * five track pieces and its menus, and a mystery box roll.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The scenes of the game, built from its own classes with the objects, names, tags, prefabs and
/// field links that the scripts look up. Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>The animals APC scores by name; ManagerAnimales switches some of them on.</summary>
    public static readonly string[] Animals = { "cerdo_pastando", "oveja_pastando", "gallina_pastando", "rabbit_walk", "cabra_montesa", "vaca_run", "pato_relax", "ciervo_walk", "ciervo_idle", "rata_anim" };

    /// <summary>The mystery box slots, named as MysteryBox's switch names them.</summary>
    public static readonly string[] Gifts = { "Gold250", "Gold500", "Gold1000", "Gold5000", "Gema", "TokenHielo", "TokenRayo", "TokenGoblin", "TokenBola", "TokenSonic", "TokenFluzo", "TokenAltavoz" };

    /// <summary>
    /// Number of plain children MainMenu puts under Skins, named Skin0 to Skin7.
    /// </summary>
    public const int Skins = 8;

    public static void Register()
    {
        Engine.RegisterScene("MainMenu", MainMenu);
        Engine.RegisterScene("Scene1", Scene1);
        // The same builder serves both names, so escena2 and escena3 are built identically.
        Engine.RegisterScene("escena2", Achievements);
        Engine.RegisterScene("escena3", Achievements);
    }

    static GameObject Obj(string name, params Type[] components) { return new GameObject(name, components); }

    /// <summary>
    /// SetParent keeps the child's world placement; during a scene build it awakes nothing, because
    /// Engine is loading.
    /// </summary>
    static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        go.transform.SetParent(parent.transform);
        return go;
    }

    static GameObject Ui(GameObject parent, string name, params Type[] components)
    {
        // Including RectTransform makes the GameObject constructor use it as the object's
        // transform; the other types become ordinary components.
        return Child(parent, name, components.Prepend(typeof(RectTransform)).ToArray());
    }

    /// <summary>
    /// Returns its argument so a call can wrap a constructor, as in Hidden(Ui(...)); a hidden
    /// object is skipped by Find, tag searches and Start/Update until shown.
    /// </summary>
    static GameObject Hidden(GameObject go) { go.SetActive(false); return go; }
    static Text Label(GameObject parent, string name) { return Ui(parent, name, typeof(Text)).GetComponent<Text>(); }
    static AudioClip Clip(string name) { return new AudioClip(name); }

    static GameObject MainCamera(params Type[] components)
    {
        // The MainCamera tag lets tag lookups find this object; Camera is always the first
        // component after the transform.
        GameObject cam = Obj("Main Camera", components.Prepend(typeof(Camera)).ToArray());
        cam.tag = "MainCamera";
        return cam;
    }

    static void Sounds(string name)
    {
        // Each SoundManager channel gets its own AudioSource on the same object; only the music
        // source is turned down, to half volume.
        GameObject go = Obj(name, typeof(SoundManager));
        SoundManager sound = go.GetComponent<SoundManager>();
        sound.efxSource = go.AddComponent<AudioSource>();
        sound.efxSource2 = go.AddComponent<AudioSource>();
        sound.efxEnemies = go.AddComponent<AudioSource>();
        sound.efxAnimals = go.AddComponent<AudioSource>();
        sound.musicSource = go.AddComponent<AudioSource>();
        sound.efxCollectables = go.AddComponent<AudioSource>();
        sound.musicSource.volume = 0.5f;
    }

    static void MainMenu()
    {
        // Objects are kept in creation order, and Engine.Frame calls Start and Update in that
        // order, so GameData's scripts run before those of every object made after it here.
        Obj("GameData", typeof(GameData));
        Obj("GameMenuManager", typeof(GameMenuManager));
        GameObject canvas = Obj("Canvas", typeof(RectTransform));
        Ui(canvas, "Fade", typeof(CanvasGroup));
        Obj("FadeManager", typeof(FadeManager));
        Sounds("SoundManagerMenu");
        MainCamera();

        // The eight label fields are GameObjects holding a Text; MenuManager writes the totals
        // into them in its Start.
        MenuManager menu = Obj("MenuManager", typeof(MenuManager)).GetComponent<MenuManager>();
        menu.CoinsTotalText = Label(canvas, "CoinsTotalText").gameObject;
        menu.CoinsSkillText = Label(canvas, "CoinsSkillText").gameObject;
        menu.CoinsSkinsText = Label(canvas, "CoinsSkinsText").gameObject;
        menu.CoinsTiendaRealText = Label(canvas, "CoinsTiendaRealText").gameObject;
        menu.GemsTotalText = Label(canvas, "GemsTotalText").gameObject;
        menu.GemsSkillText = Label(canvas, "GemsSkillText").gameObject;
        menu.GemsSkinsText = Label(canvas, "GemsSkinsText").gameObject;
        menu.GemsTiendaRealText = Label(canvas, "GemsTiendaRealText").gameObject;

        Obj("CharacterCreation", typeof(CharacterCreation));
        Obj("LoboMenu", typeof(Animator), typeof(PlayerMenuController));
        GameObject skins = Obj("Skins", typeof(characterSelected));
        // Plain children Skin0 to Skin7 under the characterSelected object, one per skin index.
        for (int i = 0; i < Skins; i++) Child(skins, "Skin" + i);

        GameObject adButton = Ui(canvas, "AdButton", typeof(Image), typeof(Button));
        Label(adButton, "AdButtonText");
        AdsDiarios ads = Obj("AdsDiarios", typeof(AdsDiarios)).GetComponent<AdsDiarios>();
        ads.AdButton = adButton;
        ads.recompensaCoins = Label(canvas, "RecompensaCoins");
        ads.clickButtonSound = Clip("click");
        ads.imgCoin = new Sprite("coin");
        ads.imgGema = new Sprite("gema");

        Obj("IAPManager", typeof(IAPManager));

        // Button must be on the same object as Chest, because Chest finds it with GetComponent in
        // Start; the countdown goes into the ChestTimer child.
        GameObject chestButton = Ui(canvas, "ChestButton", typeof(Image), typeof(Button), typeof(Chest));
        chestButton.GetComponent<Chest>().chestTimer = Label(chestButton, "ChestTimer");
        ActiveGiftButton gift = Ui(canvas, "TryAgainButton", typeof(ActiveGiftButton)).GetComponent<ActiveGiftButton>();
        // The try-again panel starts hidden.
        gift.tryAgainPanel = Hidden(Ui(canvas, "TryAgainPanel"));
        gift.clickButtonSound = Clip("click");
        gift.clickBadButtonSound = Clip("clickBad");
    }

    static GameObject Pickup(GameObject parent, string name, string tag, float z)
    {
        // Every pickup is a child with a Collider and is marked by its tag; z sets where along the
        // piece it sits, 0.5 above the piece.
        GameObject go = Child(parent, name, typeof(Collider));
        go.tag = tag;
        go.transform.localPosition = new Vector3(0f, 0.5f, z);
        return go;
    }

    /// <summary>A group of objects under a ManagerAnimales that switches some of them on.</summary>
    static void Group(GameObject piece, string managerName, string[] names, string tag)
    {
        GameObject container = Child(piece, managerName + "Grupo");
        for (int i = 0; i < names.Length; i++)
        {
            // Members sit 5 units apart from z 0, so ten of them span z 0 to 45; all start hidden.
            Hidden(Pickup(container, names[i], tag, 5f * i));
        }
        // The manager is a sibling of its container, named without the Grupo suffix, and reaches
        // the container through its animales field.
        Child(piece, managerName, typeof(ManagerAnimales)).GetComponent<ManagerAnimales>().animales = container;
    }

    static Piece TrackPiece(int index)
    {
        // Each piece is a prefab, so it is neither found nor updated until copied; a lenght of 60
        // covers pickups placed up to z 50.
        GameObject piece = Engine.Prefab("Piece" + index, typeof(Piece));
        piece.GetComponent<Piece>().lenght = 60f;
        // Three Coins at z 10, 12 and 14.
        for (int i = 0; i < 3; i++) Pickup(piece, "Coin", "Coins", 10f + 2f * i);
        Pickup(piece, "CoinBig", "CoinsBig", 20f);
        Pickup(piece, "Gem", "Gems", 25f);
        Pickup(piece, "Carne", "BoostCarne", 30f);
        Pickup(piece, "Pizza", "BoostPizza", 35f);
        Pickup(piece, "Iman", "Magnet", 40f);
        Pickup(piece, "Regalo", "GiftBox", 45f);
        GameObject fence = Pickup(piece, "Valla", "vallaNormal", 50f);
        fence.AddComponent<Animation>();
        fence.AddComponent<Rigidbody>();
        Group(piece, "Animals", Animals, "Comida");
        // Enemigo0 to Enemigo9, tagged Enemies and spaced like the animals.
        Group(piece, "Enemies", Enumerable.Range(0, 10).Select(i => "Enemigo" + i).ToArray(), "Enemies");
        // Only Piece0 gets the three tutorial triggers, at z 15, 30 and 45, tagged PanelTutorial1
        // to PanelTutorial3 like GameManager's three tutorial panels.
        if (index == 0)
        {
            for (int i = 1; i <= 3; i++) Pickup(piece, "Tutorial" + i, "PanelTutorial" + i, 15f * i);
        }
        return piece.GetComponent<Piece>();
    }

    /// <summary>
    /// Each call makes a separate prefab object, even for the same name.
    /// </summary>
    static GameObject Effect(string name) { return Engine.Prefab(name); }

    static GameObject Ally<T>(GameObject pack, string name) where T : MonoBehaviour
    {
        // Each ally starts hidden under the pack object.
        GameObject ally = Hidden(Child(pack, name, typeof(Animator), typeof(Rigidbody), typeof(Collider), typeof(T)));
        // dynamic lets one method set same-named fields on four different controller types; a type
        // lacking one of these fields fails at run time with a binder exception, not at compile
        // time.
        dynamic controller = ally.GetComponent<T>();
        controller.choqueParticulas = Effect("Choque");
        controller.estrellasParticulas = Effect("Estrellas");
        controller.CoinFX = Effect("CoinFX");
        controller.GemFX = Effect("GemFX");
        controller.sonidoComer = Clip("comer");
        controller.desaparecer = Clip("desaparecer");
        return ally;
    }

    static void Scene1()
    {
        // The menu's GameData lives on, so this copy drops itself in its Awake.
        Obj("GameData", typeof(GameData));
        Sounds("SoundManager");
        GameObject cam = MainCamera(typeof(CameraMotor), typeof(MotionBlur));
        // If the player is at the origin when CameraMotor starts, its start offset is (0, 4, -7),
        // and (0, 6, -11) while the pack runs.
        cam.transform.position = new Vector3(0f, 4f, -7f);
        // MotionBlur is present but disabled, so as a Behaviour it gets no Start or Update until
        // enabled.
        cam.GetComponent<MotionBlur>().enabled = false;

        GameObject canvas = Obj("Canvas", typeof(RectTransform));
        Ui(canvas, "calavera", typeof(Image), typeof(Animator));
        Ui(canvas, "HungryUpImg", typeof(Image), typeof(Animator));
        Ui(canvas, "LobosMax", typeof(Image), typeof(Animator));
        GameObject joystick = Ui(canvas, "Joystick", typeof(Image), typeof(Joystick));
        // The cast holds because Ui added a RectTransform; the joystick gets a 400 by 200 area
        // placed at (100, 200), with its pivot at the middle of its left edge.
        RectTransform stick = (RectTransform)joystick.transform;
        stick.position = new Vector3(100f, 200f, 0f);
        stick.sizeDelta = new Vector2(400f, 200f);
        stick.pivot = new Vector2(0f, 0.5f);
        Ui(joystick, "Knob", typeof(Image));
        FloatingTextManager floating = Ui(canvas, "FloatingTextManager", typeof(FloatingTextManager)).GetComponent<FloatingTextManager>();
        // FloatingTextManager.Show takes the Text from each copy of this prefab, so the Text
        // component must be on it.
        floating.textPrefab = Engine.Prefab("FloatingText", typeof(RectTransform), typeof(Text));

        // motionBlurSonic reads PowerBar's call flag before PowerBar clears it in the same frame.
        GameObject player = Obj("Player", typeof(APC), typeof(CharacterController), typeof(Animator), typeof(Rigidbody),
            typeof(MeshRenderer), typeof(HungryBar), typeof(motionBlurSonic), typeof(PowerBar), typeof(LoboRobotVisor));
        player.tag = "Player";
        APC apc = player.GetComponent<APC>();
        apc.deathExplosion = Effect("Explosion");
        apc.humoPersonaje = Child(player, "Humo");
        apc.imanParticulas = Child(player, "ImanParticulas");
        apc.tortu = Child(player, "Tortu");
        apc.choqueParticulas = Effect("Choque");
        apc.CoinFX = Effect("CoinFX");
        apc.GemFX = Effect("GemFX");
        apc.moveJoystick = joystick.GetComponent<Joystick>();
        apc.sonidoSaltar = Clip("saltar");
        apc.sonidoComer = Clip("comer");
        apc.sonidoChoque = Clip("choque");
        apc.sonidoAullido = Clip("aullido");
        LoboRobotVisor visor = player.GetComponent<LoboRobotVisor>();
        visor.visorAzul = Child(player, "VisorAzul");
        visor.visorRojo = Child(player, "VisorRojo");
        Child(player, "Cuerpo", typeof(MeshRenderer), typeof(TextureOffset));
        // HungryBar's fill is its own canvas Image, separate from PowerBar's fill, though both are
        // in fields named currentPowerBar.
        player.GetComponent<HungryBar>().currentPowerBar = Ui(canvas, "HungryBarFill", typeof(Image)).GetComponent<Image>();

        PowerBar bar = player.GetComponent<PowerBar>();
        bar.currentPowerBar = Ui(canvas, "PowerBarFill", typeof(Image)).GetComponent<Image>();
        bar.sonidoManadaActiva = Clip("manadaActiva");
        bar.desaparecerManada = Clip("desaparecerManada");
        // The five particle objects are roots, not children of the player.
        bar.systemP1 = Obj("ParticulasManada1");
        bar.systemP2 = Obj("ParticulasManada2");
        bar.systemP3 = Obj("ParticulasManada3");
        bar.systemP4 = Obj("ParticulasManada4");
        bar.systemP5 = Obj("ParticulasManada5");
        // Manada is the parent of the four allies and the backup; all five start hidden.
        GameObject pack = Obj("Manada");
        bar.AllieOne = Ally<AllieController1>(pack, "AllieOne");
        bar.AllieTwo = Ally<AllieController2>(pack, "AllieTwo");
        bar.AllieThree = Ally<AllieController3>(pack, "AllieThree");
        bar.AllieFour = Ally<AllieController4>(pack, "AllieFour");
        // The backup ally is not linked to PowerBar and gets no Rigidbody or effects.
        Hidden(Child(pack, "AllieBackup", typeof(Animator), typeof(Collider), typeof(AllieControllerBACKUP)));

        GameManager gm = Obj("GameManager", typeof(GameManager)).GetComponent<GameManager>();
        // Piece0 to Piece4 are added to GameManager.pieces in that order.
        for (int i = 0; i < 5; i++) gm.pieces.Add(TrackPiece(i));
        gm.scoreText = Ui(canvas, "currentScoreText", typeof(Text), typeof(Animator)).GetComponent<Text>();
        gm.coinsText = Label(canvas, "CoinsText");
        gm.GemsText = Label(canvas, "GemsText");
        gm.boostImg = Ui(canvas, "BoostImg", typeof(Image));
        gm.boostImg2 = Ui(canvas, "BoostImg2", typeof(Image));
        gm.boostHungryImg = Ui(canvas, "BoostHungryImg", typeof(Image));
        gm.pauseMenu = Ui(canvas, "PauseMenu");
        gm.panelTutorial1 = Ui(canvas, "PanelTutorial1");
        gm.panelTutorial2 = Ui(canvas, "PanelTutorial2");
        gm.panelTutorial3 = Ui(canvas, "PanelTutorial3");
        gm.preDeathMenu = Ui(canvas, "PreDeathMenu");
        // TimeBar and GemText sit inside the pre-death menu, and the end controls inside
        // DeathMenu, so each shows and hides with its menu.
        gm.currentTimeBar = Ui(gm.preDeathMenu, "TimeBar", typeof(Image)).GetComponent<Image>();
        gm.GemTextPreDeathMenu = Label(gm.preDeathMenu, "GemText");
        gm.DeathMenu = Ui(canvas, "DeathMenu");
        gm.EndScoreText = Label(gm.DeathMenu, "EndScoreText");
        gm.highscoreText = Label(gm.DeathMenu, "HighscoreText");
        gm.restartButton = Ui(gm.DeathMenu, "RestartButton", typeof(Image), typeof(Button)).GetComponent<Button>();
        gm.exitButton = Ui(gm.DeathMenu, "MainMenuButton", typeof(Image), typeof(Button)).GetComponent<Button>();
        gm.giftBoxButton = Ui(gm.DeathMenu, "GiftBoxButton", typeof(Image), typeof(Button));
        gm.mysteryBox1 = new Sprite("mysteryBox1");
        gm.mysteryBox2 = new Sprite("mysteryBox2");

        gm.giftBoxPanel = Ui(canvas, "GiftBoxPanel");
        // The gift box image is itself a Button and carries MysteryBox and an Animator.
        gm.ImgGiftBox = Ui(gm.giftBoxPanel, "GiftBox", typeof(Image), typeof(Button), typeof(Animator), typeof(MysteryBox));
        MysteryBox box = gm.ImgGiftBox.GetComponent<MysteryBox>();
        // The roll panel starts hidden; RollContainer under it holds one slot per Gifts entry.
        box.rollPanel = Hidden(Ui(gm.giftBoxPanel, "RollPanel"));
        box.rollContainer = Ui(box.rollPanel, "RollContainer").transform;
        foreach (string gift in Gifts)
        {
            // Each slot is named exactly as in Gifts and gets a Texto child showing that name.
            Label(Ui(box.rollContainer.gameObject, gift, typeof(Image), typeof(Animator)), "Texto").text = gift;
        }
        // The roll curve goes from 0 at time 0 to 1 at time 9.
        box.rollCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(9f, 1f));
        gm.falsePanel = Ui(canvas, "FalsePanel");
    }

    static GameObject Entry(string name, params Type[] components)
    {
        // Each entry prefab has Titulo, Descripcion and Puntos labels and an Icono image as
        // children; the pop-up entry also has a CanvasGroup.
        GameObject entry = Engine.Prefab(name, components.Prepend(typeof(RectTransform)).ToArray());
        Label(entry, "Titulo");
        Label(entry, "Descripcion");
        Label(entry, "Puntos");
        Ui(entry, "Icono", typeof(Image));
        return entry;
    }

    static ButtonManager Category(GameObject parent, string name, GameObject list, Sprite neutral, Sprite encendido)
    {
        // The buttons are named ButtonItems and ButtonGeneral; each holds its list and both
        // sprites, and starts showing neutral.
        ButtonManager button = Ui(parent, "Button" + name, typeof(Image), typeof(ButtonManager)).GetComponent<ButtonManager>();
        button.listaLogros = list;
        button.neutral = neutral;
        button.encendido = encendido;
        button.GetComponent<Image>().sprite = neutral;
        return button;
    }

    static void Achievements()
    {
        MainCamera();
        GameObject canvas = Obj("Canvas", typeof(RectTransform));
        GameObject menuLogros = Ui(canvas, "MenuLogros");
        ScrollRect scroll = Ui(menuLogros, "ScrollLogros", typeof(ScrollRect)).GetComponent<ScrollRect>();
        GameObject items = Ui(scroll.gameObject, "Items");
        // Only the Items list is visible at first.
        GameObject general = Hidden(Ui(scroll.gameObject, "General"));
        Sprite neutral = new Sprite("neutral"), encendido = new Sprite("encendido");
        Category(menuLogros, "Items", items, neutral, encendido);
        Category(menuLogros, "General", general, neutral, encendido);
        Ui(canvas, "CanvasLogroVisual");

        AchievementManager manager = Obj("AchievementManager", typeof(AchievementManager)).GetComponent<AchievementManager>();
        manager.LogroPrefab = Entry("Logro", typeof(Image));
        manager.logrosVisual = Entry("LogroVisual", typeof(Image), typeof(CanvasGroup));
        manager.Imagenes = new[] { new Sprite("logro0"), new Sprite("logro1") };
        manager.scrollRect = scroll;
        manager.MenuLogros = menuLogros;
        manager.imagenDesbloqueada = new Sprite("desbloqueado");
        manager.textoPuntos = Label(canvas, "TextoPuntos");
        // Teclado carries activarlogros and cambiaescenas together on one root object.
        Obj("Teclado", typeof(activarlogros), typeof(cambiaescenas));
    }
}
