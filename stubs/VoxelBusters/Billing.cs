// Stand-in for the VoxelBusters in-app billing: the store answers on a later frame and never as paid.
using System;
using UnityEngine;

namespace VoxelBusters.NativePlugins {
	public enum eBillingTransactionState { PURCHASED, FAILED, RESTORED }
	public enum eBillingTransactionVerificationState { SUCCESS, FAILED, NOT_CHECKED }

	public class BillingProduct {
		public string ProductIdentifier;
		public string Name;
		public string LocalizedPrice;
	}

	public class BillingTransaction {
		public string ProductIdentifier;
		public eBillingTransactionState TransactionState;
		public eBillingTransactionVerificationState VerificationState;
		public DateTime TransactionDateUTC;
		public DateTime TransactionDateLocal;
		public string TransactionIdentifier;
		public string TransactionReceipt;
		public string Error;
	}

	public class Billing {
		public delegate void ProductsRequestCompletion(BillingProduct[] _products, string _error);
		public delegate void TransactionCompletion(BillingTransaction[] _transactions, string _error);

		public static event ProductsRequestCompletion DidFinishProductsRequestEvent;
		public static event TransactionCompletion DidReceiveTransactionInfoEvent;

		public void RequestForBillingProducts(BillingProduct[] _products) {
			Player.Later(() => DidFinishProductsRequestEvent?.Invoke(_products, null));
		}

		/// <summary>
		/// Always false here, whatever was bought; the plugin reports the product's recorded
		/// purchase.
		/// </summary>
		public bool IsProductPurchased(string _productIdentifier) {
			return false;
		}

		public void BuyProduct(string _productIdentifier) {
			DateTime now = DateTime.Now;
			BillingTransaction t = new BillingTransaction { ProductIdentifier = _productIdentifier,
				TransactionState = eBillingTransactionState.FAILED,
				VerificationState = eBillingTransactionVerificationState.NOT_CHECKED,
				TransactionDateUTC = now.ToUniversalTime(), TransactionDateLocal = now, Error = "payment declined" };
			Player.Later(() => DidReceiveTransactionInfoEvent?.Invoke(new[] { t }, null));
		}

		public void RestoreCompletedTransactions() {
			Player.Later(() => DidReceiveTransactionInfoEvent?.Invoke(new BillingTransaction[0], "no transactions"));
		}
	}
}
