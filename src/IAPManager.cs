/*
 * Wraps Unity IAP for a single non-consumable no-ads product. Start begins store initialization.
 * OnInitialized keeps the controller and extension provider in static fields, and buy and price
 * requests go through them only once both are set. Purchase results are reported to the
 * PlayerController on the scene object named Player, through BuySuccess or BuyFailed.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class IAPManager : MonoBehaviour, IStoreListener
{
	public static IAPManager Instance { get; set; }

	/// <summary>
	/// These are static, so a controller set through one instance is seen by any later instance,
	/// and its Start does not initialize a second time.
	/// </summary>
	private static IStoreController m_StoreController;
	private static IExtensionProvider m_StoreExtensionProvider;

	public static string ITEM_NOADS = "net.sellania.game.ballbattle.noads";

	void Awake()
    {
	    Instance = this;
    }

	void Start()
	{
		if (m_StoreController == null)
		{
			InitializePurchasing();
		}
	}

	public void InitializePurchasing() 
	{
		if (IsInitialized())
		{
			return;
		}
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(ITEM_NOADS, ProductType.NonConsumable);
		
		UnityPurchasing.Initialize (this, builder);
	}
	
	public bool IsInitialized()
	{
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	/// <summary>
	/// Only the token "noads" is mapped to a store product; any other string does nothing.
	/// </summary>
	public void BuyItem(string product)
	{
		if (product == "noads") {
			BuyProductID(ITEM_NOADS);
		}
	}

	public bool PriceIsAvailable()
	{
		return GetItemPrice("noads") != null;
	}
	
	/// <summary>
	/// Returns null until initialization has finished, and for any token other than "noads";
	/// PriceIsAvailable relies on that null.
	/// </summary>
	public string GetItemPrice(string product)
	{
		if (IsInitialized())
		{
			if (product == "noads")
			{
				return m_StoreController.products.WithID (ITEM_NOADS).metadata.localizedPriceString;
			}
		}

		return null;
	}
	
	void BuyProductID(string productId)
	{
		if (IsInitialized())
		{
			Product product = m_StoreController.products.WithID(productId);

			if (product != null && product.availableToPurchase)
			{
				Debug.Log (string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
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

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log ("OnInitialized: PASS");
		
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
		// Refreshes the no-ads button only when a Player object exists and its status is Start;
		// otherwise the button is left as it is.
		GameObject player = GameObject.Find("Player");
		if(player && player.GetComponent<PlayerController>().status == PlayerController.GameStatus.Start){
			player.GetComponent<PlayerController>().updateNoAdsButton();
		}
		Debug.Log("price " + m_StoreController.products.WithID(ITEM_NOADS).metadata.localizedPrice);
	}

	public void OnInitializeFailed (InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}
	
	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args)
	{
		GameObject player = GameObject.Find("Player");
		if (string.Equals(args.purchasedProduct.definition.id, ITEM_NOADS, System.StringComparison.Ordinal)) {
			if (player) {
				player.GetComponent<PlayerController>().BuySuccess("noads");
			}
		} else {
			Debug.Log ( string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
			if(player) {
				player.GetComponent<PlayerController>().BuyFailed();
			}
		}

		// Complete is returned for recognised and unrecognised products alike, so the store treats
		// every delivered transaction as finished.
		return PurchaseProcessingResult.Complete;
	}
	
	public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log (string.Format ("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
		
		GameObject player = GameObject.Find("Player");
		if(player){
			player.GetComponent<PlayerController>().BuyFailed();
		}
	}
	
}
