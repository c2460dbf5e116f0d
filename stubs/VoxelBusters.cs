// Stand-in for the VoxelBusters NativePlugins billing service (not rebuilt). It answers unpaid: a
// purchase is PURCHASED only after a test's own call has set Billing.Paid. Its answers come at once.
using System;
using System.Collections.Generic;
using UnityEngine;
using VoxelBusters.NativePlugins;

public static class NPBinding
{
	public static readonly Billing Billing = new Billing();
}

namespace VoxelBusters.Utility
{
	public static class StringExtensions
	{
		public static string GetPrintableString(this string s)
		{
			return s ?? "NULL";
		}
	}
}

namespace VoxelBusters.NativePlugins
{
	public enum eBillingTransactionState { PURCHASED, FAILED }
	public enum eBillingTransactionVerificationState { SUCCESS, FAILED }

	public class BillingProduct
	{
		public string ProductIdentifier;

		public BillingProduct(string productIdentifier)
		{
			ProductIdentifier = productIdentifier;
		}
	}

	public class BillingTransaction
	{
		public string ProductIdentifier;
		public eBillingTransactionState TransactionState;
		public eBillingTransactionVerificationState VerificationState;
	}

	public class BillingSettings
	{
		public BillingProduct[] Products;
	}

	public static class NPSettings
	{
		public static readonly BillingSettings Billing = new BillingSettings();
	}

	public class Billing
	{
		public static event Action<BillingProduct[], string> DidFinishRequestForBillingProductsEvent;
		public static event Action<BillingTransaction> DidFinishProductPurchaseEvent;
		public static event Action<BillingTransaction[], string> DidFinishRestoringPurchasesEvent;
		/// <summary>
		/// Unpaid unless a test's own call sets it.
		/// </summary>
		public static bool Paid;
		static readonly List<BillingTransaction> purchases = new List<BillingTransaction>();

		static Billing()
		{
			Engine.OnReset += () =>
			{
				Paid = false;
				purchases.Clear();
				DidFinishRequestForBillingProductsEvent = null;
				DidFinishProductPurchaseEvent = null;
				DidFinishRestoringPurchasesEvent = null;
			};
		}

		public void RequestForBillingProducts(BillingProduct[] products)
		{
			Debug.Log("Billing: " + products.Length + " product(s) requested");
			DidFinishRequestForBillingProductsEvent?.Invoke(products, null);
		}

		/// <summary>
		/// Unlike the store-backed service, the product never affects the outcome: Paid alone
		/// decides it, and only paid transactions are kept for RestorePurchases.
		/// </summary>
		public void BuyProduct(BillingProduct product)
		{
			BillingTransaction transaction = new BillingTransaction
			{
				ProductIdentifier = product.ProductIdentifier,
				TransactionState = Paid ? eBillingTransactionState.PURCHASED : eBillingTransactionState.FAILED,
				VerificationState = Paid ? eBillingTransactionVerificationState.SUCCESS : eBillingTransactionVerificationState.FAILED
			};
			if (Paid)
			{
				purchases.Add(transaction);
			}
			Debug.Log("Billing: " + product.ProductIdentifier + " " + transaction.TransactionState);
			DidFinishProductPurchaseEvent?.Invoke(transaction);
		}

		public void RestorePurchases()
		{
			Debug.Log("Billing: " + purchases.Count + " purchase(s) restored");
			DidFinishRestoringPurchasesEvent?.Invoke(purchases.ToArray(), null);
		}
	}
}
