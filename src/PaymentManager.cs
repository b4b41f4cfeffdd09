/*
 * Registers eleven product IDs with Unity IAP, each under the same ID for Google Play and the
 * Apple App Store. The controller and extensions it gets back are kept in static fields, so the
 * static buyItem can start a purchase from anywhere. Start begins initialization only while no
 * controller is held, and Unity IAP then answers through OnInitialized or OnInitializeFailed.
 * buyItem does nothing but log until OnInitialized has run. Each completed purchase reaches
 * ProcessPurchase, which hands the ID to UnlockProducts to grant the matching GameData.eTypeIAP
 * item and refresh the purchase UI.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class PaymentManager : MonoBehaviour, IStoreListener
{
	/// <summary>
	/// Each constant serves as the catalogue ID, as the per-store ID and as a case label in
	/// UnlockProducts, so changing a value changes all three together.
	/// </summary>
	public const string Tiny_Coins = "com.ixverio.zombie.dead.target.tinycoins";
	public const string Small_Coins = "com.ixverio.zombie.dead.target.smallcoins";
	public const string Normal_Coins = "com.ixverio.zombie.dead.target.normalcoins";
	public const string Big_Coins = "com.ixverio.zombie.dead.target.bigcoins";
	public const string Huge_Coins = "com.ixverio.zombie.dead.target.hugecoins";
	public const string S_Adrenaline = "com.ixverio.zombie.dead.target.sadrenaline";
	public const string M_Adrenaline = "com.ixverio.zombie.dead.target.madrenaline";
	public const string L_Adrenaline = "com.ixverio.zombie.dead.target.ladrenaline";
	public const string XL_Adrenaline = "com.ixverio.zombie.dead.target.xladrenaline";
	public const string Remove_ADS = "com.ixverio.zombie.dead.target.removeads";
	public const string Unlock_All = "com.ixverio.zombie.dead.target.unlockall";
    /// <summary>
    /// Static, so the handles outlive any single PaymentManager and are reachable from the static
    /// methods.
    /// </summary>
    private static IExtensionProvider m_extensions;
	static bool IsInitialized = false;
	static Dictionary<string, int> ProductList;
	static IStoreController m_controller = null;

	public void InitializePurchasing ()
	{
		var builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
		// IDs maps each store name to the ID used on that store; here both stores reuse the
		// catalogue ID itself.
		builder.AddProduct (Tiny_Coins, ProductType.Consumable, new IDs {
			{ Tiny_Coins, GooglePlay.Name },
			{ Tiny_Coins, AppleAppStore.Name }
		});
		builder.AddProduct (Small_Coins, ProductType.Consumable, new IDs {
			{ Small_Coins, GooglePlay.Name },
			{ Small_Coins, AppleAppStore.Name }
		});
		builder.AddProduct (Normal_Coins, ProductType.Consumable, new IDs {
			{ Normal_Coins, GooglePlay.Name },
			{ Normal_Coins, AppleAppStore.Name }
		});
		builder.AddProduct (Big_Coins, ProductType.Consumable, new IDs {
			{ Big_Coins, GooglePlay.Name },
			{ Big_Coins, AppleAppStore.Name }
		});
		builder.AddProduct (Huge_Coins, ProductType.Consumable, new IDs {
			{ Huge_Coins, GooglePlay.Name },
			{ Huge_Coins, AppleAppStore.Name }
		});
		builder.AddProduct (S_Adrenaline, ProductType.Consumable, new IDs {
			{ S_Adrenaline, GooglePlay.Name },
			{ S_Adrenaline, AppleAppStore.Name }
		});
		builder.AddProduct (M_Adrenaline, ProductType.Consumable, new IDs {
			{ M_Adrenaline, GooglePlay.Name },
			{ M_Adrenaline, AppleAppStore.Name }
		});
		builder.AddProduct (L_Adrenaline, ProductType.Consumable, new IDs {
			{ L_Adrenaline, GooglePlay.Name },
			{ L_Adrenaline, AppleAppStore.Name }
		});
		builder.AddProduct (XL_Adrenaline, ProductType.Consumable, new IDs {
			{ XL_Adrenaline, GooglePlay.Name },
			{ XL_Adrenaline, AppleAppStore.Name }
		});
		builder.AddProduct (Remove_ADS, ProductType.Consumable, new IDs {
			{ Remove_ADS, GooglePlay.Name },
			{ Remove_ADS, AppleAppStore.Name }
		});
		builder.AddProduct (Unlock_All, ProductType.Consumable, new IDs {
			{ Unlock_All, GooglePlay.Name },
			{ Unlock_All, AppleAppStore.Name }
		});
		// Initialization is asynchronous; the outcome arrives later through OnInitialized or
		// OnInitializeFailed on this object.
		UnityPurchasing.Initialize (this, builder);
	}

	static bool IsInitial ()
	{
		// Both fields are set together in OnInitialized, so this is true only after a successful
		// initialization.
		return (m_controller != null) && (m_extensions != null);
	}

	public void Start ()
	{
		// Because m_controller is static, a later instance or scene skips initializing again once
		// a controller has been received.
		if (m_controller == null) {
			InitializePurchasing ();
		}
	}

	public static void init ()
	{
        if(!IsInitialized)
        {
            IsInitialized = true;
        }
	}

	/// <summary>
	/// Called when Unity IAP is ready to make purchases.
	/// </summary>
	public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log ("OnInitialized: PASS");
		// Setting these makes IsInitial return true, which is what lets buyItem start purchases.
		m_controller = controller;
		m_extensions = extensions;
	}

	/// <summary>
	/// Called when Unity IAP encounters an unrecoverable initialization error.
	/// </summary>
	public void OnInitializeFailed (InitializationFailureReason error)
	{
		Debug.Log ("OnInitializeFailed InitializationFailureReason:" + error);
	}

	/// <summary>
	/// Called when a purchase completes.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e)
	{
		UnlockProducts (e.purchasedProduct.definition.id);
		// Complete is returned after UnlockProducts has run synchronously, telling Unity IAP the
		// purchase is fully handled.
		return PurchaseProcessingResult.Complete;
	}

	/// <summary>
	/// Called when a purchase fails.
	/// </summary>
	public void OnPurchaseFailed (Product i, PurchaseFailureReason p)
	{
	}

	public static void buyItem (string productId)
	{
		Debug.Log ("Buy Id " + productId);
		if (IsInitial ()) {
			// WithID gives null for an ID that was not registered in InitializePurchasing, which
			// falls to the failure log below.
			Product product = m_controller.products.WithID (productId);
			if (product != null && product.availableToPurchase) {
				Debug.Log (string.Format ("Purchasing product asychronously: '{0}'", product.definition.id));
				// The purchase runs asynchronously; the item is granted later in ProcessPurchase,
				// not here.
				m_controller.InitiatePurchase (product);
			} else {
				Debug.Log ("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		} else {
			Debug.Log ("BuyProductID FAIL. Not initialized.");
		}
	}

	static void UnlockProducts (string productIdentifier)
	{
		// An ID matching no case grants nothing, yet RefreshPurchase below still runs.
		switch (productIdentifier) {
		case Tiny_Coins:
			FindObjectOfType<GameData> ().OnBuyIAP (GameData.eTypeIAP.Tiny);
			break;
		case Small_Coins:
			FindObjectOfType<GameData> ().OnBuyIAP (GameData.eTypeIAP.Small);
			break;
		case Normal_Coins:
			FindObjectOfType<GameData> ().OnBuyIAP (GameData.eTypeIAP.Normal);
			break;
		case Big_Coins:
			FindObjectOfType<GameData> ().OnBuyIAP (GameData.eTypeIAP.Big);
			break;
		case Huge_Coins:
			FindObjectOfType<GameData> ().OnBuyIAP (GameData.eTypeIAP.Huge);
			break;
		case S_Adrenaline:
			FindObjectOfType<GameData> ().OnBuyIAP (GameData.eTypeIAP.Adre_S);
			// For adrenaline packs, buyFromGamePlay is set only when the purchase completes while
			// the stage is GamePlay; in other stages it is left as it was.
			if (FindObjectOfType<UIManager> ().GameStage == UIManager.eGameStage.GamePlay) {
				FindObjectOfType<UIManager> ().buyFromGamePlay = true;
				Debug.Log ("buyFromGamePlay");
			}
			break;
		case M_Adrenaline:
			FindObjectOfType<GameData> ().OnBuyIAP (GameData.eTypeIAP.Adre_M);
			if (FindObjectOfType<UIManager> ().GameStage == UIManager.eGameStage.GamePlay) {
				FindObjectOfType<UIManager> ().buyFromGamePlay = true;
				Debug.Log ("buyFromGamePlay");
			}
			break;
		case L_Adrenaline:
			FindObjectOfType<GameData> ().OnBuyIAP (GameData.eTypeIAP.Adre_L);
			if (FindObjectOfType<UIManager> ().GameStage == UIManager.eGameStage.GamePlay) {
				FindObjectOfType<UIManager> ().buyFromGamePlay = true;
				Debug.Log ("buyFromGamePlay");
			}
			break;
		case XL_Adrenaline:
			FindObjectOfType<GameData> ().OnBuyIAP (GameData.eTypeIAP.Adre_XL);
			if (FindObjectOfType<UIManager> ().GameStage == UIManager.eGameStage.GamePlay) {
				FindObjectOfType<UIManager> ().buyFromGamePlay = true;
				Debug.Log ("buyFromGamePlay");
			}
			break;
		case Remove_ADS:
			FindObjectOfType<GameData> ().OnBuyIAP (GameData.eTypeIAP.RemoveAds);
			break;
		case Unlock_All:
			FindObjectOfType<GameData> ().OnBuyIAP (GameData.eTypeIAP.UnlockAll);
			break;
		}
        // Runs once after every processed purchase, whether or not the ID matched a case.
        FindObjectOfType<UIManager>().RefreshPurchase();
	}
}
