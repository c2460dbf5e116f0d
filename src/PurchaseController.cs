/*
 * Keeps one persistent in-app purchase object across scenes. Awake keeps the first instance and
 * destroys later ones. Start asks the billing plugin for product details. OnEnable subscribes to
 * the plugin's product, purchase and restore events. A completed or restored purchase of
 * PurchaseId[0] hides the banner and sets the ad manager's hideAds flag.
 */
using UnityEngine;
using VoxelBusters.Utility;

public class PurchaseController : MonoBehaviour
{
	private static PurchaseController _instance;
	public string[] PurchaseId;

	private PurchaseController()
	{
	}

	/// <summary>
	/// On first use it searches the scene for an existing instance and marks it to survive scene
	/// loads; it returns null if none exists.
	/// </summary>
	public static PurchaseController Instance 
	{
		get 
		{
			if (_instance == null) 
			{
				_instance = FindObjectOfType<PurchaseController>();
				if (_instance && _instance.gameObject) 
				{
					DontDestroyOnLoad(_instance.gameObject);
				}
			}
			return _instance;
		}
	}
	void Awake()
	{
		Debug.Log ("Awake called !" + name);
		// Duplicates are created when the scene holding this object is loaded again; destroying
		// them keeps one set of event subscriptions.
		if (_instance == null)
		{
			_instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else if (_instance != this)
		{
			Destroy(gameObject);
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		RequestBillingProducts ();
	}

	public void BuyProduct(int num)
	{
		// num indexes the plugin's configured product list; the main menu passes 0.
		NPBinding.Billing.BuyProduct (VoxelBusters.NativePlugins.NPSettings.Billing.Products [num]);
		
	}

	public void RestoreProduct()
	{
		NPBinding.Billing.RestorePurchases ();
	}
	public void RequestBillingProducts ()
	{
		NPBinding.Billing.RequestForBillingProducts (VoxelBusters.NativePlugins.NPSettings.Billing.Products);
	}
	
	// Adding event to get notified when response with product info.
	void OnEnable ()
	{
		// Subscribing in OnEnable means callbacks can arrive as soon as the object is enabled,
		// before Start sends the product request.
		VoxelBusters.NativePlugins.Billing.DidFinishRequestForBillingProductsEvent 	+= OnDidFinishProductsRequest;
		VoxelBusters.NativePlugins.Billing.DidFinishProductPurchaseEvent 	+= OnDidFinishTransaction;
		VoxelBusters.NativePlugins.Billing.DidFinishRestoringPurchasesEvent	+= OnDidFinishRestoringPurchases;
	}
	
	// Removing event.
	void OnDisable ()
	{
		VoxelBusters.NativePlugins.Billing.DidFinishRequestForBillingProductsEvent 	-= OnDidFinishProductsRequest;
	}
	
	
	private void OnDidFinishRestoringPurchases (VoxelBusters.NativePlugins.BillingTransaction[] _transactions, string _error)
	{
		Debug.Log (string.Format ("Received restore purchases response. Error = {0}.", _error.GetPrintableString ()));
		
		if (_transactions != null)
		{
			Debug.Log (string.Format ("Count of transaction information received = {0}.", _transactions.Length));
			
			foreach (var _iter in _transactions)
			{
				
				Debug.Log ("Product Identifier = " + _iter.ProductIdentifier);
				// PurchaseId must have at least two entries, since a transaction that does not
				// match entry 0 is compared with entry 1. Only entry 0 hides ads.
				if(_iter.ProductIdentifier==PurchaseId[0])
				{
					ConsoliAds.Instance.HideBanner ();
					ConsoliAds.Instance.hideAds=true;
				}
				else if(_iter.ProductIdentifier==PurchaseId[1])
				{
					
				}
			}
		}
	}
	
	
	// Transaction is finished with some products
	private void OnDidFinishTransaction (VoxelBusters.NativePlugins.BillingTransaction _transaction)
	{
		// A purchase counts only when it is present, verified and in the purchased state; failed,
		// pending or unverified transactions are ignored.
		if (_transaction != null && _transaction.VerificationState == VoxelBusters.NativePlugins.eBillingTransactionVerificationState.SUCCESS && _transaction.TransactionState == VoxelBusters.NativePlugins.eBillingTransactionState.PURCHASED)
		{	
			if(_transaction.ProductIdentifier==PurchaseId[0])
			{
				ConsoliAds.Instance.HideBanner ();
				ConsoliAds.Instance.hideAds=true;
				
			}
			else if(_transaction.ProductIdentifier==PurchaseId[1])
			{
				
			}
		}
	}
	
	// The following method will triggered when request done successfully.
	private void OnDidFinishProductsRequest (VoxelBusters.NativePlugins.BillingProduct[] _regProductsList, string _error)
	{
		// check if any error happend.
		if (_error != null)
		{
			return;
		}
	}
}
