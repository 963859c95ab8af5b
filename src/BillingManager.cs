/*
 * Wraps the native billing plugin. Construction takes the configured product list, subscribes to
 * the plugin's product-request and transaction events, and starts a product request. When the
 * request finishes, products already purchased are applied to game state: the no-ads product sets
 * the ad flag, saves it and hides any no-ads button, and the super character product marks its
 * character slot as bought. Each transaction received is logged and forwarded as a
 * PURCHASE_COMPLETE event through LeanTween's dispatcher. Purchases and prices are looked up by
 * array position, 0 for no-ads and 1 for the character, so the order of the product list matters.
 */
using VoxelBusters.NativePlugins;
using UnityEngine;

public class BillingManager {
	public const string NOADS = "trio_noads";
	public const string SUPERCHAR = "trio_supercharacter";

	private BillingProduct[] m_products;
	private	bool	m_productRequestFinished;

    public BillingManager() {
		Debug.Log("init billing");
		m_products				= NPSettings.Billing.Products;
		m_productRequestFinished = false;
		// Subscribing before RequestBillingProducts is called puts both handlers in place before
		// the request's results can arrive.
		Billing.DidFinishProductsRequestEvent	   	+= DidFinishProductsRequestEvent;
		Billing.DidReceiveTransactionInfoEvent += DidReceiveTransactionInfoEvent;
		RequestBillingProducts(m_products);
    }
    
	private void OnDisable(){
		// unregister events
		Billing.DidFinishProductsRequestEvent	   	-= DidFinishProductsRequestEvent;
		Billing.DidReceiveTransactionInfoEvent -= DidReceiveTransactionInfoEvent;
	}
    
	/// <summary>
	/// Requests the billing products.
	/// </summary>
	/// <param name="_products">Products.</param>
	private void RequestBillingProducts(BillingProduct[] _products){
		// Get billing product information using product identifiers
		NPBinding.Billing.RequestForBillingProducts(_products);
	}

	/// <summary>
	/// Restores the completed transactions.
	/// </summary>
	public void RestoreCompletedTransactions(){
		NPBinding.Billing.RestoreCompletedTransactions();
	}

	/// <summary>
	/// Buys the product.
	/// </summary>
	/// <param name="_productIdentifier">Product identifier.</param>
	private void BuyProduct(string _productIdentifier){
		// Buy product
		NPBinding.Billing.BuyProduct(_productIdentifier);
	}

	/// <summary>
	/// Determines whether product is purchased or not.
	/// </summary>
	/// <returns><c>true</c> if this instance is product purchased the specified _productIdentifier; otherwise, <c>false</c>.</returns>
	/// <param name="_productIdentifier">Product identifier.</param>
	private bool IsProductPurchased(string _productIdentifier){
		return NPBinding.Billing.IsProductPurchased(_productIdentifier);
	}
	
	/// <summary>
	/// Raises the did finish products request event event.
	/// </summary>
	/// <param name="_regProductsList">Reg products list.</param>
	/// <param name="_error">Error.</param>
	private void DidFinishProductsRequestEvent(BillingProduct[] _regProductsList, string _error){
		Debug.Log(string.Format("Billing products request finished. Error = {0}.", _error));
		
		// A null list means no product data came back; m_products then keeps the configured list
		// and m_productRequestFinished stays false.
		if(null != _regProductsList){
			m_productRequestFinished = true;
			Debug.Log(string.Format("Totally {0} billing products information were received.", _regProductsList.Length));
			foreach (BillingProduct _product in _regProductsList) {
				Debug.Log(_product.ProductIdentifier + " " + NPBinding.Billing.IsProductPurchased(_product.ProductIdentifier) );
				if(NPBinding.Billing.IsProductPurchased(_product.ProductIdentifier)){
					if(_product.ProductIdentifier == NOADS){
						GameModel.GetInstance().heyzapManager.noads_enable = true;
						PrefsManager.saveNoads();
						NoAdsButton button = GameObject.FindObjectOfType<NoAdsButton>();
						if(button != null){
							button.gameObject.SetActive(!GameModel.GetInstance().heyzapManager.noads_enable);
						}
					}

					if(_product.ProductIdentifier == SUPERCHAR){
						// The index is named by SUPERCHARINDEX, and writing 1 into boughtchars
						// marks that character as owned.
						int SUPERCHARINDEX = 8;
						GameModel.GetInstance().boughtchars[SUPERCHARINDEX] = 1;
					}
				}
			}
			// After this assignment the index lookups in buyCharacter, getCharacterPrice and
			// buyNoads follow the order of the store's returned list, not the configured one.
			m_products				= _regProductsList;
			
		}
	}
	
	/// <summary>
	/// Raises the did receive transaction info event event.
	/// </summary>
	/// <param name="_transactionList">Transaction list.</param>
	/// <param name="_error">Error.</param>
	private void DidReceiveTransactionInfoEvent(BillingTransaction[] _transactionList, string _error){
		Debug.Log(string.Format("Billing transaction finished. Error = {0}.", _error));
		
		if(null != _transactionList){
			Debug.Log(string.Format("Count of transaction information received = {0}.", _transactionList.Length));
			foreach (BillingTransaction _transaction in _transactionList) {
				Debug.Log("Product Identifier = " + _transaction.ProductIdentifier);
				Debug.Log("Transaction State = "  + _transaction.TransactionState);
				Debug.Log("Verification State = "  + _transaction.VerificationState);
				Debug.Log("Transaction Date[UTC] = "  + _transaction.TransactionDateUTC);
				Debug.Log("Transaction Date[Local] = "  + _transaction.TransactionDateLocal);
				Debug.Log("Transaction Identifier = " + _transaction.TransactionIdentifier);
				Debug.Log("Transaction Receipt = " + _transaction.TransactionReceipt);
				Debug.Log("Error = " + _transaction.Error);
				// Every transaction is dispatched whatever its state or error, so listeners must
				// check TransactionState and Error themselves.
				LeanTween.dispatchEvent(GameEvents.PURCHASE_COMPLETE, _transaction);
			}
		}
	}

	public void buyCharacter(){
		// Index 1 is taken as the character product; with fewer than two products this throws
		// IndexOutOfRangeException.
		BuyProduct(	m_products[1].ProductIdentifier);
		Debug.Log("buy " + m_products[1].Name);
	}

	public string getCharacterPrice(){
		// Before a product request succeeds this reads the price from the configured product list.
		return m_products[1].LocalizedPrice;
	}

	public void buyNoads(){
		// Index 0 is taken as the no-ads product; an empty product list throws here.
		BuyProduct(	m_products[0].ProductIdentifier);
		Debug.Log("buy " + m_products[0].Name);
	}
}
