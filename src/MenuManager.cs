/*
 * Awake publishes this menu in the static instance, so other code can reach it without a search.
 * Start reloads every saved category through GameData, copies the coin and gem totals into fields
 * and onto four labels each, and copies three levels into static fields that outlive the menu
 * scene. Play only requests the run scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Main menu. On start it loads every saved value of GameData, shows the coins and gems on the menu
/// labels and takes the boost levels that APC and PowerBar read in the next run.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public static MenuManager instance;

    public float coins;
    public float gems;

    public GameObject CoinsTotalText;
    public GameObject CoinsSkillText;
    public GameObject CoinsSkinsText;
    public GameObject CoinsTiendaRealText;
    public GameObject GemsTotalText;
    public GameObject GemsSkillText;
    public GameObject GemsSkinsText;
    public GameObject GemsTiendaRealText;

    public static int speedBoostData;
    public static int jumpBoostData;
    public static int scoreBoostData;

    void Awake()
    {
        // Each MenuManager that wakes replaces the reference, so after a return to the menu it
        // points at the new one.
        instance = this;
    }

    void Start()
    {
        GameData.Data.Load();
        GameData.Data.LoadGems();
        GameData.Data.LoadSpeed();
        GameData.Data.LoadJump();
        GameData.Data.LoadHero();
        GameData.Data.LoadSkins();
        GameData.Data.LoadScore();
        GameData.Data.LoadCopos();
        GameData.Data.LoadRayos();
        GameData.Data.LoadGoblins();
        GameData.Data.LoadSonicToken();
        GameData.Data.LoadSaiyanToken();
        GameData.Data.LoadCorgiToken();
        GameData.Data.LoadRobotToken();
        GameData.Data.LoadAnimales();
        GameData.Data.LoadNumeroPartidas();
        GameData.Data.LoadSS();

        // coins and gems are floats, so 250f shows as 250 on the labels.
        coins = GameData.Data.localTotalCoins;
        gems = GameData.Data.localTotalGems;
        CoinsTotalText.GetComponent<Text>().text = "" + coins;
        CoinsSkillText.GetComponent<Text>().text = "" + coins;
        CoinsSkinsText.GetComponent<Text>().text = "" + coins;
        CoinsTiendaRealText.GetComponent<Text>().text = "" + coins;
        GemsTotalText.GetComponent<Text>().text = "" + gems;
        GemsSkillText.GetComponent<Text>().text = "" + gems;
        GemsSkinsText.GetComponent<Text>().text = "" + gems;
        GemsTiendaRealText.GetComponent<Text>().text = "" + gems;

        speedBoostData = GameData.Data.speedLevelDATA;
        jumpBoostData = GameData.Data.jumpLevelDATA;
        scoreBoostData = GameData.Data.heroLevelDATA;
    }

    public void Play()
    {
        SceneManager.LoadScene("Scene1");
    }
}
