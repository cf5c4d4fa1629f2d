/*
 * Sells nine consumable products through Unity IAP and credits coins or gems to the MenuManager
 * balances when a purchase completes. Start builds the catalogue and begins asynchronous
 * initialization. The store answers through OnInitialized, which fills the two static store
 * references, or through OnInitializeFailed. Each Buy method passes an identifier to BuyProductID,
 * which starts a purchase only once both references are set; the store then calls ProcessPurchase
 * or OnPurchaseFailed. ProcessPurchase matches the identifier, adds the amount, refreshes four
 * balance labels and saves through GameData.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class IAPManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// These identifiers are shared by AddProduct, the Buy methods and ProcessPurchase. AddProduct
    /// registers the same string with the store, so a renamed identifier must also exist in the
    /// store's catalogue.
    /// </summary>
    public static string PRODUCT_1000_GOLD = "gold1000";
    public static string PRODUCT_10000_GOLD = "gold10000";
    public static string PRODUCT_100000_GOLD = "gold100000";

    /// <summary>
    /// The number in a gem identifier is not the amount credited. ProcessPurchase gives 16 times
    /// that number: gems5 gives 80, gems25 gives 400, gems50 gives 800, gems100 gives 1600, gems250
    /// gives 4000 and gems500 gives 8000.
    /// </summary>
    public static string PRODUCT_5_GEMS = "gems5";
    public static string PRODUCT_50_GEMS = "gems50";
    public static string PRODUCT_100_GEMS = "gems100";
    public static string PRODUCT_25_GEMS = "gems25";
    public static string PRODUCT_250_GEMS = "gems250";
    public static string PRODUCT_500_GEMS = "gems500";

    /// <summary>
    /// Awake assigns this, so the property holds the most recently awakened IAPManager, and each
    /// new one replaces the previous reference.
    /// </summary>
    public static IAPManager Instance { set; get; }

    void Awake() {
        Instance = this;
    }

    /// <summary>
    /// The store references are static, so an IAPManager created after a successful initialization
    /// finds them already set and skips setting up the store again.
    /// </summary>
    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        {
            // StandardPurchasingModule picks the store implementation for the platform the game is
            // running on.
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

            // Add a product to sell / restore by way of its identifier, associating the general identifier
            // with its store-specific identifiers.
            builder.AddProduct(PRODUCT_1000_GOLD, ProductType.Consumable);
            // A consumable can be bought any number of times, and each purchase reaches
            // ProcessPurchase to be credited.
            builder.AddProduct(PRODUCT_10000_GOLD, ProductType.Consumable);
            builder.AddProduct(PRODUCT_100000_GOLD, ProductType.Consumable);
            builder.AddProduct(PRODUCT_5_GEMS, ProductType.Consumable);
            builder.AddProduct(PRODUCT_50_GEMS, ProductType.Consumable);
            builder.AddProduct(PRODUCT_100_GEMS, ProductType.Consumable);
            builder.AddProduct(PRODUCT_25_GEMS, ProductType.Consumable);
            builder.AddProduct(PRODUCT_250_GEMS, ProductType.Consumable);
            builder.AddProduct(PRODUCT_500_GEMS, ProductType.Consumable);

            // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration
            // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
            UnityPurchasing.Initialize(this, builder);
        }
    }


    /// <summary>
    /// Only OnInitialized writes the two references, so this stays false until the store has
    /// answered successfully. After OnInitializeFailed it remains false, and BuyProductID refuses
    /// every purchase.
    /// </summary>
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    // Demas productos -----------


    public void Buy1000Gold()
    {
        // Buy the consumable product using its general identifier. Expect a response either
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(PRODUCT_1000_GOLD);
    }
    /// <summary>
    /// Each Buy method only forwards its identifier. The amount credited is decided later, in
    /// ProcessPurchase, when the store reports the completed transaction.
    /// </summary>
    public void Buy10000Gold()
    {
        BuyProductID(PRODUCT_10000_GOLD);
    }
    public void Buy100000Gold()
    {
        BuyProductID(PRODUCT_100000_GOLD);
    }

    public void Buy5Gems()
    {
        BuyProductID(PRODUCT_5_GEMS);
    }
    public void Buy25Gems()
    {
        BuyProductID(PRODUCT_25_GEMS);
    }
    public void Buy50Gems()
    {
        BuyProductID(PRODUCT_50_GEMS);
    }
    public void Buy100Gems()
    {
        BuyProductID(PRODUCT_100_GEMS);
    }
    public void Buy250Gems()
    {
        BuyProductID(PRODUCT_250_GEMS);
    }
    public void Buy500Gems()
    {
        BuyProductID(PRODUCT_500_GEMS);
    }


    /// <summary>
    /// When the store is not ready, or the identifier is unknown or not purchasable on this
    /// device's store, nothing is bought and the only trace is a log line; the player sees no
    /// message from this class.
    /// </summary>
    void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                // Reaching this line only means the request was sent; no balance changes until
                // ProcessPurchase runs.
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    // --- IStoreListener

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;

        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }


    /// <summary>
    /// Only logs the reason. The static references stay null, so IsInitialized keeps returning
    /// false until InitializePurchasing is called again and succeeds.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// These are static, so the store connection outlives any single IAPManager object.
    /// IsInitialized and BuyProductID read them, and only OnInitialized assigns them.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;
    


    /// <summary>
    /// The store calls this once per completed transaction, including pending ones delivered after
    /// initialization. Identifiers are compared ordinally, so case and spelling must match the
    /// constants exactly.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_1000_GOLD, System.StringComparison.Ordinal))
        {
            Debug.Log("Has comprado 1000 de oro");
            // The new balance is written to four labels so every menu that shows coins agrees. It
            // is then copied into GameData.localTotalCoins, which Save stores, so the label update
            // and the save must both see the same value.
            MenuManager.instance.coins += 1000;
            MenuManager.instance.CoinsTotalText.GetComponent<Text>().text = "" + MenuManager.instance.coins;
            MenuManager.instance.CoinsSkillText.GetComponent<Text>().text = "" + MenuManager.instance.coins;
            MenuManager.instance.CoinsSkinsText.GetComponent<Text>().text = "" + MenuManager.instance.coins;
            MenuManager.instance.CoinsTiendaRealText.GetComponent<Text>().text = "" + MenuManager.instance.coins;
            GameData.Data.localTotalCoins = MenuManager.instance.coins;
            GameData.Data.Save();
            // Coin changes here and in ActiveGiftButton all follow the same Save-then-Load
            // sequence after setting localTotalCoins; keep the branches consistent if that
            // sequence changes.
            GameData.Data.Load();
        }
        else if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_10000_GOLD, System.StringComparison.Ordinal))
        {
            Debug.Log("Has comprado 10000 de oro");

            // Same steps as the 1000 case with ten times the amount: a balance of 250 becomes
            // 10250.
            MenuManager.instance.coins += 10000;
            MenuManager.instance.CoinsTotalText.GetComponent<Text>().text = "" + MenuManager.instance.coins;
            MenuManager.instance.CoinsSkillText.GetComponent<Text>().text = "" + MenuManager.instance.coins;
            MenuManager.instance.CoinsSkinsText.GetComponent<Text>().text = "" + MenuManager.instance.coins;
            MenuManager.instance.CoinsTiendaRealText.GetComponent<Text>().text = "" + MenuManager.instance.coins;
            GameData.Data.localTotalCoins = MenuManager.instance.coins;
            GameData.Data.Save();
            GameData.Data.Load();
        }
        
        else if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_100000_GOLD, System.StringComparison.Ordinal))
        {
            Debug.Log("Has comprado 100000 de oro");

            // A balance of 250 becomes 100250.
            MenuManager.instance.coins += 100000;
            MenuManager.instance.CoinsTotalText.GetComponent<Text>().text = "" + MenuManager.instance.coins;
            MenuManager.instance.CoinsSkillText.GetComponent<Text>().text = "" + MenuManager.instance.coins;
            MenuManager.instance.CoinsSkinsText.GetComponent<Text>().text = "" + MenuManager.instance.coins;
            MenuManager.instance.CoinsTiendaRealText.GetComponent<Text>().text = "" + MenuManager.instance.coins;
            GameData.Data.localTotalCoins = MenuManager.instance.coins;
            GameData.Data.Save();
            GameData.Data.Load();
        }
        else if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_5_GEMS, System.StringComparison.Ordinal))
        {
            Debug.Log("Has comprado 80 gemas");

            // gems5 credits 80 gems. Gem branches update the four gem labels and persist through
            // localTotalGems with SaveGems and LoadGems, separately from the coin save.
            MenuManager.instance.gems += 80;
            MenuManager.instance.GemsTotalText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            MenuManager.instance.GemsSkillText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            MenuManager.instance.GemsSkinsText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            MenuManager.instance.GemsTiendaRealText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            GameData.Data.localTotalGems = MenuManager.instance.gems;
            GameData.Data.SaveGems();
            GameData.Data.LoadGems();
        }
        else if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_50_GEMS, System.StringComparison.Ordinal))
        {
            Debug.Log("Has comprado 800 gemas");

            // gems50 credits 800: a balance of 20 gems becomes 820.
            MenuManager.instance.gems += 800;
            MenuManager.instance.GemsTotalText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            MenuManager.instance.GemsSkillText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            MenuManager.instance.GemsSkinsText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            MenuManager.instance.GemsTiendaRealText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            GameData.Data.localTotalGems = MenuManager.instance.gems;
            GameData.Data.SaveGems();
            GameData.Data.LoadGems();
        }
        else if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_100_GEMS, System.StringComparison.Ordinal))
        {
            Debug.Log("Has comprado 1600 gemas");

            // gems100 credits 1600: a balance of 20 gems becomes 1620.
            MenuManager.instance.gems += 1600;
            MenuManager.instance.GemsTotalText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            MenuManager.instance.GemsSkillText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            MenuManager.instance.GemsSkinsText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            MenuManager.instance.GemsTiendaRealText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            GameData.Data.localTotalGems = MenuManager.instance.gems;
            GameData.Data.SaveGems();
            GameData.Data.LoadGems();
        }
        else if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_25_GEMS, System.StringComparison.Ordinal))
        {
            Debug.Log("Has comprado 400 gemas");

            // gems25 credits 400: a balance of 20 gems becomes 420.
            MenuManager.instance.gems += 400;
            MenuManager.instance.GemsTotalText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            MenuManager.instance.GemsSkillText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            MenuManager.instance.GemsSkinsText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            MenuManager.instance.GemsTiendaRealText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            GameData.Data.localTotalGems = MenuManager.instance.gems;
            GameData.Data.SaveGems();
            GameData.Data.LoadGems();
        }
        
        else if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_250_GEMS, System.StringComparison.Ordinal))
        {
            Debug.Log("Has comprado 4000 gemas");

            // gems250 credits 4000: a balance of 20 gems becomes 4020.
            MenuManager.instance.gems += 4000;
            MenuManager.instance.GemsTotalText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            MenuManager.instance.GemsSkillText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            MenuManager.instance.GemsSkinsText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            MenuManager.instance.GemsTiendaRealText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            GameData.Data.localTotalGems = MenuManager.instance.gems;
            GameData.Data.SaveGems();
            GameData.Data.LoadGems();
        }
        
        else if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_500_GEMS, System.StringComparison.Ordinal))
        {
            Debug.Log("Has comprado 8000 gemas");

            // gems500 credits 8000: a balance of 20 gems becomes 8020.
            MenuManager.instance.gems += 8000;
            MenuManager.instance.GemsTotalText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            MenuManager.instance.GemsSkillText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            MenuManager.instance.GemsSkinsText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            MenuManager.instance.GemsTiendaRealText.GetComponent<Text>().text = "" + MenuManager.instance.gems;
            GameData.Data.localTotalGems = MenuManager.instance.gems;
            GameData.Data.SaveGems();
            GameData.Data.LoadGems();
        }
        else
        {
            // An unrecognized identifier is only logged. The method still returns Complete below,
            // so that transaction is closed with nothing credited.
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }
        // Returning Complete tells Unity IAP that the reward has already been granted, so the
        // store does not deliver this transaction again and no later ConfirmPendingPurchase call
        // is needed.
        return PurchaseProcessingResult.Complete;
    }


    /// <summary>
    /// Only logs the store-specific identifier and the reason. No balance or label changes, and the
    /// player gets no on-screen message from this class.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.storeSpecificId, failureReason));
    }
}
