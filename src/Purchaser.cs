/*
 * Sets up Unity IAP with five consumable coin packs and buys whichever product id arrives in a
 * "Compra" notification. The store controller and extension provider are static, so initialization
 * happens once and later instances reuse it. Until OnInitialized fills them, BuyProductID only
 * logs. A completed purchase reaches ProcessPurchase, which adds coins by matching the product id,
 * calls EstadoJuego.haDonado and posts "Guardar".
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener
{
	// Definimos las distintas  identificaciones para las distintas monedas
    private static string kProductNameGooglePlayConsumable = "com.PritaNia.game.DefeatTheZombie_15";
	/// <summary>
	/// Each pack id also serves as its Google Play store id. ProcessPurchase compares against these
	/// same strings.
	/// </summary>
	private static string kProductNameGooglePlayConsumable15 = Constants.shop15;
	private static string kProductNameGooglePlayConsumable30 = Constants.shop30;
	private static string kProductNameGooglePlayConsumable50 = Constants.shop50;
	private static string kProductNameGooglePlayConsumable100 = Constants.shop100;
	private static string kProductNameGooglePlayConsumable1000 = Constants.shop1000;


    /// <summary>
    /// These are static, so a Purchaser created in a later scene skips InitializePurchasing.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.


    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }

        // The observer is registered even before initialization finishes. Requests that arrive
        // early fail with a log only.
        NotificationCenter.DefaultCenter().AddObserver(this, "Compra");
    }

	/// <summary>
	/// Receives the notification posted by CompraVacunasBtn. The payload is cast to string here,
	/// outside BuyProductID's try block, so a non-string payload throws.
	/// </summary>
	void Compra(Notification data)
	{
		string idCompra = (string)data.data;

		// Compramos con el id que nos han pasado
		BuyProductID(idCompra);
	}

    void Update()
    {

    }

    /// <summary>
    /// Each pack is registered as Consumable so it can be bought again and again. The method
    /// returns early when both references are already set.
    /// </summary>
    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(kProductNameGooglePlayConsumable15, ProductType.Consumable, new IDs(){
                {kProductNameGooglePlayConsumable15, GooglePlay.Name
                },
            });
        
        builder.AddProduct(kProductNameGooglePlayConsumable30, ProductType.Consumable, new IDs (){
                 {kProductNameGooglePlayConsumable30, GooglePlay.Name
                },
        });
        
        builder.AddProduct(kProductNameGooglePlayConsumable50, ProductType.Consumable, new IDs (){
                 {kProductNameGooglePlayConsumable50, GooglePlay.Name
                },
        });
        
        builder.AddProduct(kProductNameGooglePlayConsumable100, ProductType.Consumable, new IDs (){
                 {kProductNameGooglePlayConsumable100, GooglePlay.Name
                },
        });
        
        builder.AddProduct(kProductNameGooglePlayConsumable1000, ProductType.Consumable, new IDs (){
                 {kProductNameGooglePlayConsumable1000, GooglePlay.Name
                },
        });
    

        // Initialization is asynchronous. The result arrives later through OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }


    /// <summary>
    /// The controller is needed for buying and the provider for store extensions such as Apple
    /// restore, so both must be set.
    /// </summary>
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    /// <summary>
    /// An id that is not registered, or a product that is not available, only logs. Any exception
    /// is caught and logged, so the caller never sees a failure.
    /// </summary>
    private void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        try
        {
            if (IsInitialized())
            {
                Product product = m_StoreController.products.WithID(productId);

                if (product != null && product.availableToPurchase)
                {

                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                    // This starts the store flow. The outcome comes back through ProcessPurchase
                    // or OnPurchaseFailed.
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
        catch (Exception e)
        {
            Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
        }
    }

    /// <summary>
    /// Restoring needs initialization first and runs only on iPhone and macOS players. Other
    /// platforms just log.
    /// </summary>
    public void RestorePurchases()
    {
        // Solo para Apple

        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // The callback only logs the boolean result.
            apple.RestoreTransactions((result) =>
            {

                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }
    
    /// <summary>
    /// Unity IAP calls this after Initialize succeeds. Filling both statics makes IsInitialized
    /// true.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
       
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }
    
    
    /// <summary>
    /// Both statics stay null, so later purchases log as not initialized. Start retries only while
    /// the controller is null.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }
    
    
    /// <summary>
    /// Each id is checked separately with ordinal comparison, and only a match adds coins; for
    /// example, the 100 pack adds 100 to EstadoJuego.coins. The haDonado call and the "Guardar"
    /// notification below run for every processed product, matched or not.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (String.Equals(args.purchasedProduct.definition.id, kProductNameGooglePlayConsumable15, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

			EstadoJuego.coins += 15;
        }

		if (String.Equals(args.purchasedProduct.definition.id, kProductNameGooglePlayConsumable30, StringComparison.Ordinal))
		{
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			
			EstadoJuego.coins += 30;
		}

		if (String.Equals(args.purchasedProduct.definition.id, kProductNameGooglePlayConsumable50, StringComparison.Ordinal))
		{
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			
			EstadoJuego.coins += 50;
		}

		if (String.Equals(args.purchasedProduct.definition.id, kProductNameGooglePlayConsumable100, StringComparison.Ordinal))
		{
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			
			EstadoJuego.coins += 100;
		}

		if (String.Equals(args.purchasedProduct.definition.id, kProductNameGooglePlayConsumable1000, StringComparison.Ordinal))
		{
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			
			EstadoJuego.coins += 1000;
		}

        EstadoJuego.haDonado(); 
		// Se ha completado la compra
		NotificationCenter.DefaultCenter().PostNotification(this, "Guardar");
        
        Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        
        // Complete tells Unity IAP the consumable has been delivered, so it will not send this
        // purchase again.
        return PurchaseProcessingResult.Complete;
    }


    /// <summary>
    /// This only logs. No coins change and no notification is posted.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));


    }

}
