/*
 * Runs a reel-style prize draw for a gift box. A click plays the box's explosion animation,
 * shuffles the children of rollContainer into a row, and makes the last one placed the prize.
 * Update then slides the row so that the prize item ends at x = 0 of the container's parent, when
 * the container is unscaled. When the slide ends, Update shows the prize, adds its reward to
 * GameData.Data and saves only the value it changed through the matching GameData save method.
 * Update also hides the GameManager gift box image once the explosion animation has finished.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class MysteryBox : MonoBehaviour
{
    public Transform rollContainer;
    public AnimationCurve rollCurve;
    public GameObject rollPanel;
    Text chestTimer;
    Button chestButton;
    ulong lastOpenChest;

    Transform[] rolls;
    /// <summary>
    /// Gap between items along x. It sets both the shuffled layout and the end point of the slide.
    /// </summary>
    const float ROOL_OFFSET = 300f;
    bool isRolling;
    /// <summary>
    /// Slide progress. It grows by 10 per second of frame time, and the roll ends once it passes 9,
    /// about 0.9 seconds after a click.
    /// </summary>
    float transition;
    /// <summary>
    /// Name of the prize item's GameObject. The switch in Update picks the reward from it, so item
    /// names must match the case labels.
    /// </summary>
    string giftName;
    Image rollsImg;
    Text rollsText;
    float temporizador;
    bool panelActivo;
    float delayGift;
    bool muestroRegalo;
    public Animator anim;

    /// <summary>
    /// ChestClick replaces this with the Animators on the prize item. Update plays anims[0], so
    /// every item needs at least one Animator.
    /// </summary>
    public  Animator[] anims;

    public void Start()
    {
        chestButton = GetComponent<Button>();
        // Caches only the children present now, so items added to rollContainer later are never
        // part of a roll.
        rolls = new Transform[rollContainer.childCount];
        for (int i = 0; i < rollContainer.childCount; i++)
        {
            rolls[i] = rollContainer.GetChild(i);
        }
        // Replaces any Animator assigned to anim in the Inspector. Update reads it every frame, so
        // this object needs an Animator.
        anim = GetComponent<Animator>();
        delayGift = 0;
        muestroRegalo = false;
    }

    public void Update()
    {

        
        if (isRolling)
        {
            Vector3 target = -Vector3.right * ROOL_OFFSET * (rolls.Length - 1);
            // Vector3.Lerp clamps the curve's output to 0..1, so the container runs from x = 300
            // to x = -300 × (n - 1). With 5 items it goes from 300 to -1200, which puts the item
            // laid out at 1200 over x = 0.
            rollContainer.transform.localPosition = Vector3.Lerp(Vector3.right * ROOL_OFFSET, target, rollCurve.Evaluate(transition));
            transition += Time.deltaTime / 0.1f;

            if (transition > 9)
            {
                muestroRegalo = true;
                isRolling = false;
                // ChestClick hid every item's image and text; only the prize's are turned back on
                // here.
                rollsImg.enabled = true;
                rollsText.enabled = true;
                switch (giftName)
                {
                   
                    // Gold250 shares its branch with default, so any item name not listed below
                    // also pays 250 coins.
                    case "Gold250":
                    default:
                        anims[0].Play("Monedas");
                       print("250 de oro");
                        GameData.Data.localTotalCoins += 250;
                        GameData.Data.Save();
                      
                        break;
                    case "Gold500":
                        anims[0].Play("Monedas");
                      
                        print("500 de oro");
                        GameData.Data.localTotalCoins += 500;
                        GameData.Data.Save();
                        break;
                    case "Gold1000":
                        anims[0].Play("Monedas");
                        
                        print("1000 de oro");
                        GameData.Data.localTotalCoins += 1000;
                        GameData.Data.Save();
                        break;
                    case "Gold5000":
                        anims[0].Play("Monedas");
                        
                     
                        print("5000 de oro");
                        GameData.Data.localTotalCoins += 5000;
                        GameData.Data.Save();
                        break;
                    case "Gema":
                        anims[0].Play("gema");

                        print("1 gema");
                        GameData.Data.localTotalGems+=1;
                        GameData.Data.SaveGems();
                        break;
                    case "TokenHielo":                  
                        // Token prizes are capped. Once the count is above the limit, the prize
                        // turns into 1000 coins saved with Save. With a limit of 49, a count of 49
                        // rises to 50, while at 50 the player gets 1000 coins instead.
                        if (GameData.Data.tokensNieveDATA > 49)
                        {
                            
                            GameData.Data.localTotalCoins += 1000;
                            GameData.Data.Save();
                        }else
                        {
                            anims[0].Play("Monedas");
                           
                            print("TokenHielo");
                            GameData.Data.tokensNieveDATA += 1;
                            GameData.Data.SaveCopos();
                        }
                        
                        break;
                    case "TokenRayo":                 
                        // Same pattern as above, with a limit of 99.
                        if (GameData.Data.tokensRayoDATA > 99)
                        {
                            GameData.Data.localTotalCoins += 1000;
                            GameData.Data.Save();
                        }else
                        {
                            anims[0].Play("Monedas");
                           
                            print("TokenRayo");
                            GameData.Data.tokensRayoDATA += 1;
                            GameData.Data.SaveRayos();
                        }
                        
                        break;
                    case "TokenGoblin":
                        // Limit 149 here and for the four tokens below.
                        if (GameData.Data.tokensGoblinDATA > 149)
                        {
                            GameData.Data.localTotalCoins += 1000;
                            GameData.Data.Save();
                        }else
                        {
                            anims[0].Play("Monedas");
                          
                            print("TokenGoblin");
                            GameData.Data.tokensGoblinDATA += 1;
                            GameData.Data.SaveGoblins();
                        }
                        
                       
                        break;
                    case "TokenBola":
                        // TokenBola feeds tokensSaiyanDATA and saves with SaveSaiyanToken.
                        if (GameData.Data.tokensSaiyanDATA > 149)
                        {
                            GameData.Data.localTotalCoins += 1000;
                            GameData.Data.Save();
                        }
                        else
                        {
                            anims[0].Play("PremioJackPot");
                            GameData.Data.tokensSaiyanDATA += 1;
                            GameData.Data.SaveSaiyanToken();
                            print("HA TOCADO TOKEN Bola");
                        }

                        break;
                    case "TokenSonic":
                        if (GameData.Data.tokensSonicDATA >149)
                        {
                            GameData.Data.localTotalCoins += 1000;
                            GameData.Data.Save();
                        }else
                        {
                            anims[0].Play("PremioJackPot");
                            GameData.Data.tokensSonicDATA += 1;
                            GameData.Data.SaveSonicToken();
                            print("HA TOCADO TOKEN Sonic");
                        }
                        
                        break;
                    case "TokenFluzo":
                        // TokenFluzo feeds tokensCorgiDATA.
                        if (GameData.Data.tokensCorgiDATA > 149)
                        {
                            GameData.Data.localTotalCoins += 1000;
                            GameData.Data.Save();
                        }
                        else
                        {
                            anims[0].Play("PremioJackPot");
                            GameData.Data.tokensCorgiDATA += 1;
                            GameData.Data.SaveCorgiToken();
                            print("HA TOCADO TOKEN CORGI");
                        }
                        break;
                    case "TokenAltavoz":
                        // TokenAltavoz feeds tokensRobotDATA.
                        if (GameData.Data.tokensRobotDATA > 149)
                        {
                            GameData.Data.localTotalCoins += 1000;
                            GameData.Data.Save();
                        }else
                        {
                            anims[0].Play("PremioJackPot");
                            GameData.Data.tokensRobotDATA += 1;
                            GameData.Data.SaveRobotToken();
                            print("HA TOCADO TOKEN CORGI");
                        }
                        break;


                }
            }
        }
     if(muestroRegalo)
        {
            // delayGift is zeroed only in Start, so it keeps counting from where it stopped on
            // earlier reveals.
            delayGift += Time.deltaTime;

            if (delayGift >= 0.1f)
            {
                muestroRegalo = false;
            }
        }
     if(anim.GetCurrentAnimatorStateInfo(0).IsName("ExplosionGiftBox"))
        {
            // normalizedTime reaches 1 when the state's first full play ends. From then on the
            // image is hidden on every frame that the state is still current.
            if(anim.GetCurrentAnimatorStateInfo(0).normalizedTime>=1)
            {
                GameManager.Instance.ImgGiftBox.GetComponent<Image>().enabled = false;
                GameManager.Instance.ImgGiftBox.SetActive(false);
            }
        }

    }
    /// <summary>
    /// Starts a roll. Calling it during a roll restarts the slide from 0 with a fresh shuffle.
    /// </summary>
    public void ChestClick()
    {
        anim.Play("ExplosionGiftBox");
        rollPanel.SetActive(true);
        transition = 0;
        isRolling = true;
        float pos = 0;
        // Index pool for a shuffle without repeats. Each pass draws a random remaining index and
        // removes it, so every item gets exactly one slot at 0, 300, 600 and so on.
        List<int> v = new List<int>();
        for (int i = 0; i < rolls.Length; i++)
        {
            
            v.Add(i);
        }
        for (int i = 0; i < rolls.Length; i++)
        {
            int randomIndex = v[Random.Range(0, v.Count)];
            // Removing by value is enough here because each index appears only once in the list.
            v.Remove(randomIndex);
            rolls[randomIndex].transform.localPosition = Vector3.right * pos;
            pos += ROOL_OFFSET;
            rolls[randomIndex].GetComponent<Image>().enabled = false;
            rolls[randomIndex].GetComponentInChildren<Text>().enabled = false;
            // These assignments run on every pass, so the values left are those of the last item
            // drawn, the one at (n - 1) × 300: that item is the prize.
            giftName = rolls[randomIndex].name;
            rollsImg = rolls[randomIndex].GetComponent<Image>();
            rollsText = rolls[randomIndex].GetComponentInChildren<Text>();

            anims = rolls[randomIndex].GetComponents<Animator>();

        }
    }
}
