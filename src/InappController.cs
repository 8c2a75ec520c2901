/*
 * Runs the game's store as one persistent object. Init registers ten consumable products and one
 * non-consumable with Unity IAP, and the static controller and extension provider it gets back
 * gate every later call. Buy starts a purchase, and Unity IAP then calls ProcessPurchase, which
 * checks the receipt and either passes the product id to BuySuccess or shows a failure popup.
 * BuySuccess turns each id into diamonds or into a bundle number for BuySuccessIAP, which adds
 * rewards directly to GameManager and DataController. Gear generation passes stats through static
 * fields: AddItemToList loads base stats, ChangeItem randomizes them, and AddItemToList reads them
 * back.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using System;
using System.IO;
using UnityEngine.UI;

/// <summary>
/// Implements IStoreListener so Unity IAP can report setup, purchases and failures back to it.
/// Nearly all state is static, so the state outlives any one instance.
/// </summary>
public class InappController : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Holds the first instance; Awake uses it to destroy any later copy.
    /// </summary>
    private static InappController singleton;
    private static bool created;
    /// <summary>
    /// Null until OnInitialized runs. IsInitialized, Buy, ConsumedProduct and RestorePurchases all
    /// check it before touching the store.
    /// </summary>
    public static IStoreController m_StoreController; // Cho phép kiểm soát phần trao đổi thực tế trên thiết bị
    public static IExtensionProvider m_StoreExtensionProvider; // ràng buộc là sản phẩm nền tảng cụ thể
    public const string gold_60 = "com.mirorex.soulwarriors.gold.60";
    public const string gold_350 = "com.mirorex.soulwarriors.gold.350";
    public const string gold_800 = "com.mirorex.soulwarriors.gold.800";
    public const string gold_1800 = "com.mirorex.soulwarriors.gold.1800";
    public const string set_omega = "com.mirorex.soulwarriors.set.omega";
    public const string set_reaper = "com.mirorex.soulwarriors.set.reaper";
    public const string set_pig = "com.mirorex.soulwarriors.set.pig";
    public const string set_lion = "com.mirorex.soulwarriors.set.lion";
    public const string set_exp = "com.mirorex.soulwarriors.set.exp";
    public const string set_holy = "com.mirorex.soulwarriors.set.holy";
    public const string set_vip = "com.mirorex.soulwarriors.set.vip";
    public const string leaderboardID = "YOUR_LEADERBOARD_ID";
    public static bool _isInit = false;
    /// <summary>
    /// Holds the item template last loaded by AddItemToList, so its values can be copied into the
    /// stat fields below.
    /// </summary>
    public static ItemController item;
    /// <summary>
    /// These base stats are copied from the template, and ChangeItem reads them.
    /// </summary>
    public static float hp1;
    public static float atkPhy1;
    public static float armorPhy1;
    public static float crit1;
    public static float mana1;
    public static float atkmagic1;
    public static float armormagic1;
    public static float dodge1;
    /// <summary>
    /// ChangeItem writes these randomized stats, and AddItemToList reads them when it builds the
    /// item's Info. crittrust is a float but only ever receives whole numbers.
    /// </summary>
    public static int hptrust;
    public static int atkPhytrust;
    public static int armorPhytrust;
    public static float crittrust;
    public static int manatrust;
    public static int atkMagictrust;
    public static int armorMagictrust;
    public static int dodgetrust;
    /// <summary>
    /// Keeps a single store object across scene loads. When a scene holding this object loads
    /// again, the new copy is destroyed before it can register a second listener.
    /// </summary>
    void Awake()
    {
        if (singleton != null)
        {
            Destroy(this.gameObject);
            return;
        }
        singleton = this;
        DontDestroyOnLoad(this.gameObject);
    }

    //Hàm khởi động
    private void Start()
    {
        // Skips setup when the static controller already exists from an earlier instance.
        if (m_StoreController == null)
        {
            Init();
        }
    }
    //Hàm khởi tạo
    public void Init()
    {

        if (IsInitialized())
        {
            return;
        }

        // Every product id must be added here before Initialize, because Buy only finds ids the
        // store returns for this configuration.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(gold_60, ProductType.Consumable);
        builder.AddProduct(gold_350, ProductType.Consumable);
        builder.AddProduct(gold_800, ProductType.Consumable);
        builder.AddProduct(gold_1800, ProductType.Consumable);
        builder.AddProduct(set_omega, ProductType.Consumable);
        builder.AddProduct(set_reaper, ProductType.Consumable);
        builder.AddProduct(set_pig, ProductType.Consumable);
        builder.AddProduct(set_lion, ProductType.Consumable);
        builder.AddProduct(set_exp, ProductType.Consumable);
        builder.AddProduct(set_holy, ProductType.Consumable);
        // The VIP pack is the only non-consumable, so it is the only product here that an Apple
        // restore can bring back.
        builder.AddProduct(set_vip, ProductType.NonConsumable);

        // Returns at once. Unity IAP later calls OnInitialized or OnInitializeFailed on this
        // object.
        UnityPurchasing.Initialize(this, builder);
    }

    // Kiểm tra cửa hàng trao đổi đã được triển khai chưa
    public static bool IsInitialized()
    {
        // OnInitialized sets both values together, so either being null means setup has not
        // finished or has failed.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Hiện thực vòng đời
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // On failure the fields stay null, so every later purchase or restore only logs and
        // returns.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    public static void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // Restore runs only on iPhone and macOS players; other platforms only get a log line.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            // Biết ràng buộc nền tảng để sử dụng
            // Và đăng ký một cuộc gọi lại cho biết trả lời bất đồng bộ
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // The callback's bool result is only written to the log, and the success popup is
            // shown every time the callback runs.
            apple.RestoreTransactions((result) =>
            {
                MNPopup popup123 = new MNPopup("Successful", "Your in-app purchases restore completed!");
                popup123.AddAction("Ok", () => { });
                popup123.AddDismissListener(() => { });
                popup123.Show();
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }
    #region
    // Bàn giao mua và cất nó vào hệ thống
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        bool validPurchase = true; //Giả sử đảm bảo rằng mọi thứ là hợp lệ trong trường hợp có cài đặt
        // Checks the receipt against the bundled Google Play and Apple tangle data and the app's
        // own identifier. Only an IAPSecurityException from Validate marks the purchase invalid.
        var validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(),
        Application.identifier);
        try
        {
            var result = validator.Validate(e.purchasedProduct.receipt);
            //Nếu hóa đơn hợp lệ in khoản mua hàng
            Debug.Log("Receipt is valid. Contents:");
            // A receipt can hold several entries, and each is only logged. The grant below uses
            // the product id from the event, not from these entries.
            foreach (IPurchaseReceipt productReceipt in result)
            {
                Debug.Log(productReceipt.productID);
                Debug.Log(productReceipt.purchaseDate);
                Debug.Log(productReceipt.transactionID);
            }
        }
        catch (IAPSecurityException)
        {
            validPurchase = false; //Nếu không hợp lệ, dừng ngay cửa hàng
        }
        if (validPurchase)
        {
            // Grants the reward for this product id. An id that BuySuccess does not list grants
            // nothing.
            BuySuccess(e.purchasedProduct.definition.id);
        }
        else
        { // Nếu validPurchase là giá trị sai
            // Players whose device language is Vietnamese get the Vietnamese message; everyone
            // else gets the English one.
            if (Application.systemLanguage == SystemLanguage.Vietnamese)
            {
                MNPopup popup1 = new MNPopup("Không thành công!", "Có vẻ bạn đang cố gắng thanh toán bằng một phương thức không hợp lệ!!!");
                popup1.AddAction("Ok", () => { });
                popup1.AddDismissListener(() => { });
                popup1.Show();
            }
            else
            {
                MNPopup popup1 = new MNPopup("Error", "Payment failed!");
                popup1.AddAction("Ok", () => { });
                popup1.AddDismissListener(() => { });
                popup1.Show();
            }
        }
        // Returning Complete tells Unity IAP the transaction is finished, so a consumable is not
        // delivered again. This happens for rejected receipts too.
        return PurchaseProcessingResult.Complete; // full success
    }
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.storeSpecificId, failureReason));
    }
    #endregion
    /// <summary>
    /// Only starts an asynchronous purchase, and the reward comes later through ProcessPurchase.
    /// Unknown ids, unavailable products and calls made before setup only log.
    /// </summary>
    public static void Buy(string productId)
    {
        if (IsInitialized()) // ... Đă được triển khai nếu là true
        {
            Product product = m_StoreController.products.WithID(productId); //Hỏi cửa hàng để cung cấp sản phẩm
            if (product != null && product.availableToPurchase) // Nếu sản phẩm tồn tại và có sẵn để mua
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // Hàm check product
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    /// <summary>
    /// Runs the same checks and the same InitiatePurchase call as Buy, so it starts a new purchase
    /// of the product.
    /// </summary>
    public static void ConsumedProduct(string productId)
    {
        if (IsInitialized()) // ... Đă được triển khai nếu là true
        {
            Product product = m_StoreController.products.WithID(productId); //Hỏi cửa hàng để cung cấp sản phẩm
            if (product != null && product.availableToPurchase) // Nếu sản phẩm tồn tại và có sẵn để mua
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));

                // Hàm check product
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    #region
    /// <summary>
    /// Gold packs add their own number of diamonds. Each set maps to a bundle number for
    /// BuySuccessIAP, for example set_holy to 5 and set_lion to 3, so the numbers do not follow the
    /// order of the declarations.
    /// </summary>
    public static void BuySuccess(string inAppID)
    {
        switch (inAppID)
        {
            case gold_60:
                GameManager.totalDiamon += 60;
                break;

            case gold_350:
                GameManager.totalDiamon += 350;
                break;

            case gold_800:
                GameManager.totalDiamon += 800;
                break;

            case gold_1800:
                GameManager.totalDiamon += 1800;
                break;

            case set_omega:
                BuySuccessIAP(0);
                break;

            case set_reaper:
                BuySuccessIAP(1);
                break;

            case set_holy:
                BuySuccessIAP(5);
                break;

            case set_lion:
                BuySuccessIAP(3);
                break;

            case set_pig:
                BuySuccessIAP(2);
                break;

            case set_exp:
                BuySuccessIAP(4);
                break;
            case set_vip:
                BuySuccessIAP(6);
                break;
        }
    }
    #endregion

    #region
    /// <summary>
    /// Numbers outside 0 to 6 do nothing.
    /// </summary>
    public static void BuySuccessIAP(int type)
    {
        switch (type)
        {
            // Cases 0 and 1 each create five gear pieces of types 0 to 4 at level id 5 and add
            // 300000 coins. They differ only in the character type passed.
            case 0:
                for (int i = 0; i < 5; i++)
                {
                    AddItemToList(i, 5, 0);
                }
                GameManager.totalCoin += 300000;
                break;

            case 1:
                for (int i = 0; i < 5; i++)
                {
                    AddItemToList(i, 5, 1);
                }
                GameManager.totalCoin += 300000;
                break;

            // Cases 2 and 3 each add one pet, of type 4 or 5, together with 50 diamonds and 12000
            // mana or health bottles.
            case 2:
                AddPet(4);
                GameManager.totalDiamon += 50;
                GameManager.totalbottleMana += 12000;
                break;

            case 3:
                AddPet(5);
                GameManager.totalDiamon += 50;
                GameManager.totalbottleHealth += 12000;
                break;

            case 4:
                // Adds 588000 experience and then applies as many level ups as it covers.
                CheckLevelBoyGirl(588000);
                GameManager.totalDiamon += 50;
                break;

            case 5:
                GameManager.totalDiamon += 50;
                // Adds one to every support item count, whatever the array's length.
                for (int i = 0; i < GameManager.itemSupport.Length; i++)
                {
                    GameManager.itemSupport[i]++;
                }
                break;
            case 6:
                // The flag limits the VIP grant to once, so a repeated or restored VIP purchase
                // adds no further coins or diamonds.
                if (GameManager.isVIP == false)
                {
                    GameManager.isVIP = true;
                    GameManager.totalCoin += 200000;
                    GameManager.totalDiamon += 200;
                    GameManager.removeADs = 1;
                }
                break;
        }
    }
    #endregion
    #region
    //Level lên Exp
    public static void SetLevelBoyGirl()
    {
        // Each call spends one level's cost, with maxExp indexed by the current level minus one,
        // so lvBoy must be at least 1. Suppose Exp is 250 and maxExp is 100 for levels 1 and 2:
        // the first call leaves 150 at level 2, the recursive call leaves 50 at level 3, and the
        // next call stops.
        if (GameManager.Exp >= GameManager.maxExp[GameManager.lvBoy - 1] && GameManager.lvBoy < 100)
        {
            GameManager.Exp -= GameManager.maxExp[GameManager.lvBoy - 1];
            GameManager.lvBoy++;
            // lvGirl rises together with lvBoy, so the gap between the two levels never changes
            // here.
            GameManager.lvGirl++;
            if (GameManager.lvBoy == 100)
            {
                // At level 100 leftover experience is dropped, and the level guard stops any
                // further level ups.
                GameManager.Exp = 0;
            }
            SetLevelBoyGirl();
        }
    }
    public static void CheckLevelBoyGirl(int EXP)
    {
        GameManager.Exp += EXP;
        SetLevelBoyGirl();
    }

    public static void AddPet(int typeP)
    {
        // The pet's id is the running pet counter. Its position is the bag's count before Add,
        // which is the index the pet will take in the list.
        InfoPet infoPetNew = InfoPet.Create(GameManager.CountListPet, 0, typeP, 0, DataController.PetBags.Count, 0 ,0);
        GameManager.CountListPet++;
        DataController.PetBags.Add(infoPetNew);
    }
    #endregion
    public static void AddItemToList(int type, int levelID, int typeCha)
    {
        // The counter is raised first, so the new item's id is the raised value.
        GameManager.CountList++;
        item = DataController.GetInfoItemBytype(type, levelID, typeCha);

        // Random.Range with int arguments excludes the maximum, so this gives 0, 1 or 2.
        int jewel1 = UnityEngine.Random.Range(0, 3);

        hp1 = item.Information.hp;
        atkPhy1 = item.Information.attackphy;
        armorPhy1 = item.Information.armorphy;
        crit1 = item.Information.crit;
        mana1 = item.Information.mana;
        atkmagic1 = item.Information.attackmagic;
        armormagic1 = item.Information.armormagic;
        dodge1 = item.Information.dodge;
        // ChangeItem must run after the base stats above are set and before Info.Create reads the
        // trust fields.
        ChangeItem();

        Info infoNew = Info.Create(item.Information.levelUpgrade, hptrust, atkPhytrust, armorPhytrust, crittrust, manatrust, atkMagictrust, armorMagictrust, dodgetrust,
            item.Information.coinCost,
            item.Information.priceSell, item.Information.levelWear,
            item.Information.priceUpgrade,
            item.Information.priceBuy, item.Information.name, jewel1, item.Information.jewel1, item.Information.jewel2, item.Information.jewel3, item.Information.jewel4);

        // The bag index is the list count before Add, which matches the position the item will
        // take. The current stat values are copied from the template unchanged.
        ItemController newItem = ItemController.Create(GameManager.CountList, levelID, type, typeCha, infoNew, 0, DataController.ItemBags.Count, item.currentHP, item.currentAtkPhy, item.currentArmorPhy, item.currentCrit, item.currentMana, item.currentAtkmagic, item.currentArmormagic, item.currentDodge);
        DataController.ItemBags.Add(newItem);
    }
    public static void ChangeItem()
    {
        // Each stat moves by a whole percent from -15 to 14, because the int Range excludes 15,
        // and the change is truncated toward zero. For example, hp1 of 200 with a roll of -10
        // gives 200 * -10 / 100 = -20, so hptrust is 180.
        hptrust = (int)(hp1 + ((int)(hp1 * UnityEngine.Random.Range(-15, 15) / 100f)));
        atkPhytrust = (int)(atkPhy1 + ((int)(atkPhy1 * UnityEngine.Random.Range(-15, 15) / 100f)));
        armorPhytrust = (int)(armorPhy1 + ((int)(armorPhy1 * UnityEngine.Random.Range(-15, 15) / 100f)));
        crittrust = (int)(crit1 + ((int)(crit1 * UnityEngine.Random.Range(-15, 15) / 100f)));
        manatrust = (int)(mana1 + ((int)(mana1 * UnityEngine.Random.Range(-15, 15) / 100f)));
        atkMagictrust = (int)(atkmagic1 + ((int)(atkmagic1 * UnityEngine.Random.Range(-15, 15) / 100f)));
        armorMagictrust = (int)(armormagic1 + ((int)(armormagic1 * UnityEngine.Random.Range(-15, 15) / 100f)));
        dodgetrust = (int)(dodge1 + ((int)(dodge1 * UnityEngine.Random.Range(-15, 15) / 100f)));
    }
}
