/*
 * Runs one play session of an endless runner. It spawns track pieces ahead of the camera, counts
 * score over time, tracks coins and gems, and drives the pause menu, the tutorial panels, a
 * slow-motion revive countdown, the end menu with its gift box, and the return to the main menu,
 * which may show an ad first. Awake loads the saved high score, gems and play count from GameData,
 * hides the panels and lays the first pieces. Update then sets timeScale from isPaused and handles
 * the countdown, spawning, the death delay, score and boost icons in that order. The play count
 * rises on restart or exit, so tutorials run only while it is 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {

    public static GameManager Instance { get; set; }

    /// <summary>
    /// This is static, so it survives a scene reload. RestartLevel and RequestToMenu set it back to
    /// false.
    /// </summary>
    public static bool isPaused = false;
    public GameObject pauseMenu;
    public GameObject DeathMenu;
    public GameObject preDeathMenu;
    public Image currentTimeBar;
    public float minTime = 0f;
    /// <summary>
    /// The revive countdown drains by TimeSpeed per second of scaled time. For example, 1000 / 200
    /// = 5 game seconds, which is about 10 real seconds at the 0.5 timeScale used while the panel
    /// is open.
    /// </summary>
    public float currentTime = 1000.0f;
    public float maxTime = 1000.0f;
    public float TimeSpeed = 200.0f;

    private bool isTimeMax;
    private bool isTimeMin;

    public bool preDeathMenuActivado = false;

    //MonedasScore
    public Text coinsText;
    public int CoinsScore = 0;

    // GemasScore
    public Text GemsText;
    public int GemsScore = 0;
    /// <summary>
    /// Gems counts a gem only while this is false and then sets it, so later calls add nothing
    /// until it is set back to false.
    /// </summary>
    public bool gemaActiva = false;
    private float gemasCargadas;
    public Text GemTextPreDeathMenu;
    public int score;
    private int highScore;
    public Text scoreText;
    public Text EndScoreText;
    public Text highscoreText;
    public bool StopCountScore;
    public float startTime;
    public float deathTime;
    public bool isDead;
    private float animationDuration = 3;
    public float deathDuration = 2;
    /// <summary>
    /// The z where the next piece will go, which is the far end of the last placed piece.
    /// </summary>
    private float zPosition = 0;
    private Transform CameraContainer;
    /// <summary>
    /// A new piece is spawned once the camera is less than this distance from zPosition.
    /// </summary>
    private const float DISTANCE_BEFORE_SPAWM = 300.0F;
    public List<Piece> pieces = new List<Piece>();
    public GameObject boostImg;
    public GameObject boostImg2;
    public GameObject boostHungryImg;

    public Animator hungryUpAnim;
    /// <summary>
    /// The revive countdown in Update runs only while this is 1, 2 or 3.
    /// </summary>
    public int vidasLeft = 3;

    // AnimacionesScore
    private bool animScore1;
    private Animator animatorScore;

    //Probabilidades ADS
    private int minProbability;
    /// <summary>
    /// currentProbability is drawn from 0 to 99 because the integer Random.Range excludes the max.
    /// With ADProbability 50, values 50–99 show an ad, which is 50 of 100 draws.
    /// </summary>
    private int maxProbability = 100;
    private int currentProbability;
    public int ADProbability = 50;

    //Partidas
    private int numPartidas;

    // Panel Tutoriales
    public GameObject panelTutorial1;
    public GameObject panelTutorial2;
    public GameObject panelTutorial3;
    /// <summary>
    /// When raised during the first run, these show the tutorial panels one at a time and in order.
    /// The consejo flags make sure each panel opens only once.
    /// </summary>
    public bool panelActivado1;
    public bool panelActivado2;
    public bool panelActivado3;
    private bool consejo1;
    private bool consejo2;
    private bool consejo3;

    // COIN MAGNET 
    public bool coinMagManager = false;
    //MysteryBox
    public int numGiftBox;
    /// <summary>
    /// Makes sure the gift-box branch of toggleEndMenu runs once, even though that method is called
    /// on every frame after death.
    /// </summary>
    private bool regaloActivo;
    public GameObject giftBoxButton;
    public GameObject ImgGiftBox;
    public GameObject giftBoxPanel;
    public GameObject falsePanel;
    public int numGiftBoxActivas;
    public Sprite mysteryBox1;
    public Sprite mysteryBox2;
    public Button restartButton;
    public Button exitButton;

    private bool conectadoCloud;

    private void Awake()
    {
        // GameData.Data must already exist when this Awake runs.
        highScore = GameData.Data.scoreDATA;
        GemsScore = (int)GameData.Data.localTotalGems;

        

        GameData.Data.LoadNumeroPartidas();
        numPartidas = GameData.Data.localTotalNumPartidas;

        animScore1 = false;

        preDeathMenuActivado = false;

        // Instance is assigned without checking for an existing one, so the last GameManager to
        // wake is the one used.
        Instance = this;
        boostImg.SetActive(false);
        boostImg2.SetActive(false);
        boostHungryImg.SetActive(false);
        pauseMenu.SetActive(false);
        DeathMenu.SetActive(false);
        preDeathMenu.SetActive(false);

        panelTutorial1.SetActive(false);
        panelTutorial2.SetActive(false);
        panelTutorial3.SetActive(false);
        consejo1 = false;
        consejo2 = false;
        consejo3 = false;

        CameraContainer = Camera.main.transform;
        // Time.timeScale persists across scene loads, so a run left paused (0) or in slow motion
        // (0.5) would otherwise start frozen or slowed.
        Time.timeScale = 1f;
        coinsText.text = CoinsScore.ToString();
        scoreText.text = score.ToString();
        GemsText.text = GemsScore.ToString();
        // vSync has to be off for targetFrameRate to take effect.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 30;

        // The first run ever gets a single tutorial piece. Later runs get two pieces, each drawn
        // from indices 0 and 1.
        if(numPartidas == 0)
        {
            TutorialGeneratePiece();
        }else
        {
            // Generate the initial set of levels
            for (int i = 0; i < 2; i++)
            {
                FirstGeneratePiece();
            }
        }

        

        //Anuncios
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        // Drawn once per run, so every exit to the menu in this run makes the same ad decision.
        currentProbability = UnityEngine.Random.Range(minProbability, maxProbability);


        coinMagManager = false;

        restartButton.interactable = true;
        exitButton.interactable = true;

        gemaActiva = false;
    }

    private void Start()
    {
        // Score counting waits until animationDuration (3 s) has passed since this moment.
        startTime = Time.time;
        highscoreText.text = string.Empty + highScore;

        animatorScore = GameObject.Find("currentScoreText").GetComponent<Animator>();

        //MysrteryBox
        numGiftBox = 0;
        regaloActivo = false;
        giftBoxPanel.SetActive(false);
        falsePanel.SetActive(false);
        numGiftBoxActivas = 0;
    }

    void Update()
    {

        // Each panel needs the one before it to have been shown. Opening a panel pauses the game,
        // and SkipButton resumes it.
        if(numPartidas == 0)
        {
            if (panelActivado1 == true && consejo1 == false)
            {
                consejo1 = true;
                isPaused = true;
                panelTutorial1.SetActive(true);
            }
            if (panelActivado2 == true && consejo2 == false && consejo1 == true)
            {
                consejo2 = true;
                isPaused = true;
                panelTutorial2.SetActive(true);
            }
            if (panelActivado3 == true && consejo3 == false && consejo1 == true && consejo2 == true)
            {
                consejo3 = true;
                isPaused = true;
                panelTutorial3.SetActive(true);
            }
        }   

        // timeScale is rewritten from isPaused on every frame. PauseGame only flips the flag, and
        // the change takes effect here.
        if (isPaused)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }

        if (vidasLeft == 1 || vidasLeft == 2 || vidasLeft == 3)
        {
            if (preDeathMenuActivado == true)
            {
                
                preDeathMenu.SetActive(true);

                if (preDeathMenu.activeSelf)
                {
                    // Slow motion. fixedDeltaTime becomes 0.01 s of game time, which at half speed
                    // is still 0.02 real seconds, so physics keeps stepping at the same real rate.
                    Time.timeScale = 0.5f;
                    Time.fixedDeltaTime = 0.02f * Time.timeScale;

                    if (!isTimeMax || isTimeMax)
                    {
                        if (!isTimeMin)
                        {
                            currentTime -= Time.deltaTime * TimeSpeed;

                            isTimeMax = false;

                            // When the countdown expires, normal time is restored, the panel is
                            // closed, the player's vidas is set to 0, running resumes, IsDeath is
                            // called and the end menu is shown.
                            if (currentTime <= 0)
                            {
                                currentTime = 0;
                                Time.timeScale = 1;
                                Time.fixedDeltaTime = 0.02f * Time.timeScale;
                                preDeathMenu.SetActive(false);
                                preDeathMenuActivado = false;
                                GameObject.FindGameObjectWithTag("Player").GetComponent<APC>().vidas = 0;
                                GameObject.FindGameObjectWithTag("Player").GetComponent<APC>().normalMotion = true; // Volverá a correr
                                GameObject.FindGameObjectWithTag("Player").GetComponent<APC>().IsDeath();

                                toggleEndMenu();
                            }
                            // The bar's width follows the fraction left. For example, 500/1000
                            // scales it to half width.
                            UpdateTimeBar();
                        }
                    }
                }
                
            }

                
        }
        

        // Example: with zPosition 450 and the camera at z 200, distance is 250, which is below
        // 300, so one piece is added. At most one piece is added per frame.
        float distance = zPosition - Camera.main.transform.position.z;

        if (distance < DISTANCE_BEFORE_SPAWM)
        {
            GeneratePiece();
        }

        // Once dead with deathTime set, the end menu opens after deathDuration seconds and is
        // called again on every later frame. The return skips scoring and the boost checks for the
        // rest of the run.
        if (deathTime != 0 && isDead)
        {
            if (Time.time - deathTime > deathDuration)
            {
                toggleEndMenu();
            }
            return;
        }

        if (!StopCountScore && Time.time - startTime > animationDuration)
        {
            // At the 30 fps target deltaTime is about 0.033, and 0.033·50 = 1.67 floors to 1, so
            // the score rises by about 30 per second. Any frame shorter than 0.02 s adds 0.
            score += Mathf.FloorToInt(Time.deltaTime * 50);
            scoreText.text = score.ToString();
        }
        else if (StopCountScore && PlayerPrefs.GetFloat("Highscore") < score)
        {
            PlayerPrefs.SetFloat("Highscore", score);
        }

        

        // Each milestone covers an 11-point window. AnimationScoreText clears animScore1 straight
        // away, so Play is called on every frame the score stays inside a window, such as 1000
        // through 1010.
        if (score >= 1000 && score <= 1010 && animScore1 == false)
        {
            animScore1 = true;
            AnimationScoreText();
        }else if (score >= 5000 && score <= 5010 && animScore1 == false)
        {
            animScore1 = true;
            AnimationScoreText();
        }else if (score >= 10000 && score <= 10010 && animScore1 == false)
        {
            animScore1 = true;
            AnimationScoreText();
        }
        else if (score >= 20000 && score <= 20010 && animScore1 == false)
        {
            animScore1 = true;
            AnimationScoreText();
        }

            // The player is found by name here, but by tag elsewhere, so it needs an active object
            // named "Player". coinMagManager is cleared when not boosting and then set again below
            // if coinMag is on, so the magnet check wins.
            if (GameObject.Find("Player").GetComponent<APC>().Boosteando == true)
        {
            boostImg.SetActive(true);
            boostImg2.SetActive(true);

        }
        else
        {

            boostImg.SetActive(false);
            boostImg2.SetActive(false);

            coinMagManager = false;
        }

        if (GameObject.Find("Player").GetComponent<APC>().coinMag == true)
        {

            coinMagManager = true;


        }


    }

    public void AnimationScoreText()
    {
        animScore1 = false;
        animatorScore.Play("ScoreAnimation");
    }

    public void BoostPanel()
    {

        if (GameObject.Find("Player").GetComponent<APC>().Boosteando == true)
        {

            boostImg.SetActive(true);
            boostImg2.SetActive(true);

        }
        else
        {

            boostImg.SetActive(false);
            boostImg2.SetActive(false);

        }
    }

    public void PauseGame()
    {
        pauseMenu.SetActive(!pauseMenu.activeSelf);

        if (isPaused)
        {
            isPaused = false;
        }
        else
        {
            isPaused = true;
        }


    }
    /// <summary>
    /// The high score is saved only when it is beaten. With no gifts the gift button is disabled.
    /// With gifts not yet offered, the gift button is enabled while restart and exit are locked and
    /// dimmed to half alpha until DeactiveGiftBoxButton runs. GameObject.Find needs both buttons to
    /// be active.
    /// </summary>
    public void toggleEndMenu()
    {
        DeathMenu.SetActive(true);
        EndScoreText.text = score.ToString();

        if (score > highScore)
        {
            GameData.Data.scoreDATA = score;
            GameData.Data.SaveScore();
        }

        if (numGiftBox == 0)
        {
            giftBoxButton.GetComponent<Button>().interactable = false;
            giftBoxButton.GetComponent<Image>().sprite = mysteryBox1;
            restartButton.interactable = true;
            exitButton.interactable = true;
        }
        else if(numGiftBox>0 && regaloActivo == false)
        {
            giftBoxButton.GetComponent<Button>().interactable = true;
            giftBoxButton.GetComponent<Image>().sprite = mysteryBox2;
            restartButton.interactable = false;
            GameObject.Find("RestartButton").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
            exitButton.interactable = false;
            GameObject.Find("MainMenuButton").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
            regaloActivo = true;
        }
    }

    /// <summary>
    /// On the ad path the music is muted, a rewarded video is shown, and the scene changes later in
    /// ToMenu. On the other path the menu loads straight away. Both paths count the play and save
    /// it before the scene change takes effect.
    /// </summary>
    public void RequestToMenu()
    {
        if (currentProbability >= ADProbability)
        {
            restartButton.interactable = false;
            exitButton.interactable = false;
            ShowOptions showOptions = new ShowOptions();
            showOptions.resultCallback = ToMenu;
            GameObject.Find("SoundManager").GetComponent<SoundManager>().musicSource.volume = 0;
            Advertisement.Show("rewardedVideo", showOptions);
        }
        else if (currentProbability < ADProbability)
        {
            Time.timeScale = 1;
            restartButton.interactable = false;
            exitButton.interactable = false;
            SceneManager.LoadScene("MainMenu");
        }

        isPaused = false;

        numPartidas++;
        GameData.Data.localTotalNumPartidas = numPartidas;
        GameData.Data.SaveNumeroPartidas();
    }

    /// <summary>
    /// Finished, Failed and Skipped are all handled the same way: the music volume goes back to 0.5
    /// and the menu loads.
    /// </summary>
    public void ToMenu(ShowResult sr)
    {
        Time.timeScale = 1;

        if (sr == ShowResult.Finished)
        {
            GameObject.Find("SoundManager").GetComponent<SoundManager>().musicSource.volume = 0.5f;
            SceneManager.LoadScene("MainMenu");
            
        }
        else if (sr == ShowResult.Failed)
        {
            GameObject.Find("SoundManager").GetComponent<SoundManager>().musicSource.volume = 0.5f;
            SceneManager.LoadScene("MainMenu");
        }
        else if (sr == ShowResult.Skipped)
        {
            GameObject.Find("SoundManager").GetComponent<SoundManager>().musicSource.volume = 0.5f;
            SceneManager.LoadScene("MainMenu");
        }
    }

    /// <summary>
    /// Counts the play and reloads the current scene. The statics reset above carry over because
    /// they are not rebuilt on reload.
    /// </summary>
    public void RestartLevel()
    {
        isPaused = false;
        restartButton.interactable = false;
        exitButton.interactable = false;

        

        numPartidas++;
        GameData.Data.localTotalNumPartidas = numPartidas;
        GameData.Data.SaveNumeroPartidas();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// A coin adds 15 and CoinsBig adds 50.
    /// </summary>
    public void Coins()
    {
        CoinsScore += 15;
        coinsText.text = CoinsScore.ToString();
    }
    public void CoinsBig()
    {
        CoinsScore += 50;
        coinsText.text = CoinsScore.ToString();
    }
    public void Gems() // GEMA NORMAL
    {
        if(gemaActiva == false)
        {

            GemsScore += 1;
            GemsText.text = GemsScore.ToString();

            gemaActiva = true;
        }

    }

    void UpdateTimeBar()
    {
        float horizontalValue = currentTime / maxTime;

        currentTimeBar.rectTransform.localScale = new Vector3(horizontalValue, 1, 1);
    }

    /// <summary>
    /// A revive costs 1 gem when the player's vidas is 2 and 2 gems when it is 1. Only one branch
    /// can match, because vidas is not changed here. The cost comes off both the shown count and
    /// the saved GameData total. For example, 3 gems at vidas 1 leaves 1. Each branch also refills
    /// hunger and resumes running.
    /// </summary>
    public void PreDeathMenuPanel() // BOTON QUE GASTA GEMAS PARA REANIMAR AL PERSONAJE
    {
        
        if(GemsScore > 0 && GameObject.FindGameObjectWithTag("Player").GetComponent<APC>().vidas == 2)
        {
            GemsScore--;
            GemsText.text = GemsScore.ToString();

            GameData.Data.localTotalGems--;
            GameData.Data.SaveGems();

            currentTimeBar.rectTransform.localScale = new Vector3(1, 1 , 1);
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f * Time.timeScale;
            preDeathMenuActivado = false;
            preDeathMenu.SetActive(false);
            GameObject.FindGameObjectWithTag("Player").GetComponent<APC>().normalMotion = true; // Volverá a correr
            GameObject.FindGameObjectWithTag("Player").GetComponent<HungryBar>().Hungry = GameObject.FindGameObjectWithTag("Player").GetComponent<HungryBar>().maxHungry;
            GameObject.FindGameObjectWithTag("Player").GetComponent<HungryBar>().hambre = false;
            // The next countdown starts full, as the bar is drawn. The label shows the next cost of 2.
            currentTime = maxTime;
            GemTextPreDeathMenu.text = "2";
        }
        if (GemsScore > 1 && GameObject.FindGameObjectWithTag("Player").GetComponent<APC>().vidas == 1)
        {
            GemsScore -= 2;
            GemsText.text = GemsScore.ToString();

            GameData.Data.localTotalGems -= 2;
            GameData.Data.SaveGems();

            currentTimeBar.rectTransform.localScale = new Vector3(1, 1, 1);
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f * Time.timeScale;
            preDeathMenuActivado = false;
            preDeathMenu.SetActive(false);
            GameObject.FindGameObjectWithTag("Player").GetComponent<APC>().normalMotion = true; // Volverá a correr
            GameObject.FindGameObjectWithTag("Player").GetComponent<HungryBar>().Hungry = GameObject.FindGameObjectWithTag("Player").GetComponent<HungryBar>().maxHungry;
            GameObject.FindGameObjectWithTag("Player").GetComponent<HungryBar>().hambre = false;
        }
    }

    private void TutorialGeneratePiece()
    {

        // The integer Random.Range excludes the max, so this is always 0 and the tutorial always
        // uses pieces[0].
        int randomIndex = UnityEngine.Random.Range(0, 1);

        Piece piece = pieces[randomIndex];

        GameObject go = Instantiate(piece.gameObject);
        go.transform.SetParent(transform);
        go.transform.localPosition = Vector3.forward * zPosition;

        // zPosition moves forward by the piece length so the next piece starts where this one
        // ends.
        zPosition += piece.lenght;

    }
    private void FirstGeneratePiece()
    {

        // Draws index 0 or 1, so pieces needs at least two entries.
        int randomIndex = UnityEngine.Random.Range(0, 2);

        Piece piece = pieces[randomIndex];

        GameObject go = Instantiate(piece.gameObject);
        go.transform.SetParent(transform);
        go.transform.localPosition = Vector3.forward * zPosition;

        zPosition += piece.lenght;

    }

    private void GeneratePiece()
    {
        // Difficulty follows the time since the run's scene loaded. Below 40 it uses indices 0–2, from
        // 40 to 60 indices 0–4, then any piece, so pieces needs at least 5 entries. At exactly 40
        // or 60 no branch spawns, and the next frame retries.
        if(Time.timeSinceLevelLoad < 40)
        {
            int randomIndex = UnityEngine.Random.Range(0, 3);

            Piece piece = pieces[randomIndex];

            GameObject go = Instantiate(piece.gameObject);
            go.transform.SetParent(transform);
            go.transform.localPosition = Vector3.forward * zPosition;

            zPosition += piece.lenght;
        }else if(Time.timeSinceLevelLoad > 40 && Time.timeSinceLevelLoad < 60)
        {
            int randomIndex = UnityEngine.Random.Range(0, 5);

            Piece piece = pieces[randomIndex];

            GameObject go = Instantiate(piece.gameObject);
            go.transform.SetParent(transform);
            go.transform.localPosition = Vector3.forward * zPosition;

            zPosition += piece.lenght;
        }else if (Time.timeSinceLevelLoad > 60)
        {
            int randomIndex = UnityEngine.Random.Range(0, pieces.Count);

            Piece piece = pieces[randomIndex];

            GameObject go = Instantiate(piece.gameObject);
            go.transform.SetParent(transform);
            go.transform.localPosition = Vector3.forward * zPosition;

            zPosition += piece.lenght;
        }
      
    }

    /// <summary>
    /// Hides all three panels and resumes play. The consejo flags stay set, so none of the panels
    /// opens again.
    /// </summary>
    public void SkipButton() //Botón de SKIP
    {
        isPaused = false;

        panelTutorial1.SetActive(false);
        panelTutorial2.SetActive(false);
        panelTutorial3.SetActive(false);
        
    }
        

    //MysteryBox

    public void GiftBoxPanel() // Activar panel despues de ver el anuncio
    {
        giftBoxPanel.SetActive(true);
        ImgGiftBox.SetActive(true);
    }

    public void OffGiftBoxPanel() // Desactivar el panel de la caja mistereiosa
    {
        giftBoxPanel.SetActive(false);
    }
    /// <summary>
    /// Ends the gift-box offer. The count is zeroed, both gift buttons are disabled, falsePanel is
    /// shown, and restart and exit are unlocked and set back to full alpha.
    /// </summary>
    public void DeactiveGiftBoxButton()
    {
        numGiftBox = 0;

        giftBoxButton.GetComponent<Button>().interactable = false;
        ImgGiftBox.GetComponent<Button>().enabled = false;
        falsePanel.SetActive(true);
        restartButton.interactable = true;
        exitButton.interactable = true;
        giftBoxButton.GetComponent<Image>().sprite = mysteryBox1;
        GameObject.Find("RestartButton").GetComponent<Image>().color = new Color(1, 1, 1, 1f);
        GameObject.Find("MainMenuButton").GetComponent<Image>().color = new Color(1, 1, 1, 1f);

    }
}
