/*
 * Loads per-product price pages for the web store and formats prices in the player's currency.
 * LoadData builds a page URL for each store item with a non-zero offer product id. For each one it
 * starts a LoadTracker coroutine that fetches the page as XML and fills a currency-to-amount map
 * from meta tags. FinishLoadingTracker waits until _finishedLoads reaches the product count, then
 * raises LoadFinishedEvent for OnParseComplete and the caller's callback. When authenticated, an
 * FB.API request sets the player's currency and the inverse USD rate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;
using Facebook;

/// <summary>
/// Pairs a product page URL with the prices read from that page, keyed by currency code.
/// </summary>
public class ProductPaymentInfo
{
    private readonly string _url = string.Empty;
    private readonly Dictionary<string, float> _currencyMap = new Dictionary<string, float>();

    public ProductPaymentInfo(string url)
    {
        _url = url;
    }

    public string Url
    {
        get { return _url; }
    }

    public Dictionary<string, float> CurrencyMap
    {
        get { return _currencyMap; }
    }
}

public class WebPlatformStoreSupport : ILoggable
{
    [Inject]
    private CoroutineCreator _coroutineCreator;

    [Inject]
    private IGameServicePlugin _gameServicePlugin;

    [Inject]
    public Client _client;

    [Inject]
	private Domain _domain;

	private string PREFIX = string.Empty;

	private string CURRENCY_PROPERTY = "product:price:currency";
	private string AMOUNT_PROPERTY = "product:price:amount";
    private string _currentCurrencyCode = "USD";
    private int _parseIndex;
    /// <summary>
    /// Set only by CurrencyCallback. Multiplying a USD price by it gives the price in
    /// _currentCurrencyCode.
    /// </summary>
    private float _usdInverseCoeff;
    /// <summary>
    /// Incremented by each LoadTracker that ends after its download. FinishLoadingTracker compares
    /// it with _productCosts.Count.
    /// </summary>
    private int _finishedLoads;

	/// <summary>
	/// Keyed by offer product id, which the price and URL getters receive as sellId.
	/// </summary>
	private Dictionary<int,ProductPaymentInfo> _productCosts = new Dictionary<int, ProductPaymentInfo>();

	private static WebPlatformStoreSupport _instance = new WebPlatformStoreSupport();

	public delegate void LoadFinished();

    /// <summary>
    /// Each dependency is taken from the injector while still null, as it is for the static
    /// instance built with new.
    /// </summary>
    public WebPlatformStoreSupport()
    {
        if (_coroutineCreator == null)
        {
            _coroutineCreator = Injector.Instance.Get<CoroutineCreator>();
        }

        if (_gameServicePlugin == null)
        {
            _gameServicePlugin = Injector.Instance.Get<IGameServicePlugin>();
        }

        if (_client == null)
		{
            _client = Injector.Instance.Get<Client>();
		}

		if (_domain == null)
		{
			_domain = Injector.Instance.Get<Domain>();
        }
	}
    
    public static WebPlatformStoreSupport Instance
    {
	
		get{ return(_instance); }
	}
    
	
	private event LoadFinished LoadFinishedEvent;
    public void LoadData (LoadFinished finishedCallback)
	{
		// A non-empty map counts as loaded, so the callback runs at once and nothing is fetched
		// again.
		if (_productCosts.Count > 0)
		{
			this.LogInfo("WebPlatformStoreSupport::LoadData: Already Loaded!");
			finishedCallback();		
			return;
		}

		PREFIX = _client.GetFacebookProdPrefix();

		foreach( KeyValuePair<string,StoreItemDO> items in _domain.Store.StoreItems)
		{
			if(items.Value.Offer.ProductId != 0)
			{
				int i = items.Value.Offer.ProductId;
				// The page URL joins the client prefix, the catalog path, the store version, the
				// item id and the product id.
				string prodUrl = GetFileUrl ( items.Value.Id + "/" + i );
				this.LogInfo("PRODUCT URL = " + prodUrl);
				ProductPaymentInfo info = new ProductPaymentInfo(prodUrl);
				_productCosts.Add(items.Value.Offer.ProductId, info);
                _coroutineCreator.StartCoroutine(LoadTracker(items.Value.Offer.ProductId));
			}

		}

        _coroutineCreator.StartCoroutine(FinishLoadingTracker());

		LoadFinishedEvent += new LoadFinished(OnParseComplete);
		LoadFinishedEvent += finishedCallback;

        if (_gameServicePlugin.HasBeenAuthenticated)
        {
            FB.API("/me/?fields=currency", HttpMethod.GET, CurrencyCallback);
        }
	}

    void CurrencyCallback(FBResult result)
    {
        Debug.Log("FACEBOOK CurrencyCallBack " + result.Text);
       

        Dictionary<string, object> dict = Facebook.MiniJSON.Json.Deserialize(result.Text) as Dictionary<string, object>;
        
        object obj;
        // A reply without a currency field leaves the code at USD and the rate unchanged.
        if (!(dict.TryGetValue("currency", out obj)))
        {
            return;
        }

        var currencyDict = (Dictionary<string, object>)obj;

        _currentCurrencyCode = (string)currencyDict["user_currency"];
        _usdInverseCoeff = (float)Convert.ToDecimal(currencyDict["usd_exchange_inverse"].ToString());
    }

    private string GetSimpleFormattedPrice(float price)
    {
        var value = price.ToString("N2") + " " + _currentCurrencyCode;
        this.LogInfo("Price returned: " + value);
        return value;
    }

    public string GetFormattedPrice(int sellId)
    {
        ProductPaymentInfo productInfo;
        if (!_productCosts.TryGetValue(sellId, out productInfo))
        {
            this.LogError("No pricing information for product: " + sellId + ". List Count = " + _productCosts.Count + ". First = ");
            return(String.Empty);
        }

        float price;
        // Example: with currency EUR, a map holding only USD 4.99 and a rate of 0.9, the USD
        // fallback returns 4.49 EUR through N2 formatting. A stored EUR price is shown as is, and
        // USD itself uses the culture's currency format.
        if (productInfo.CurrencyMap.TryGetValue(_currentCurrencyCode, out price))
        {
            if (_currentCurrencyCode == "USD")
            {
                var value = price.ToString("C2");
                this.LogInfo("Price returned: " + value);
                return value;
            }
            return GetSimpleFormattedPrice(price);
		}
        
        if (productInfo.CurrencyMap.TryGetValue("USD", out price))
        {
            return GetSimpleFormattedPrice(price*_usdInverseCoeff);
        }

        this.LogError("To recalculate price we should have USD price defined in product html files");
        return String.Empty;
    }

    public string GetProductUrl(int sellId)
	{
		ProductPaymentInfo productInfo;
		if(!_productCosts.TryGetValue(sellId, out productInfo))
		{
			this.LogError("No pricing information for product: " + sellId );
            return String.Empty;
		}

		return productInfo.Url;
	}

	string GetFileUrl(string prodName)
	{
        var url = PREFIX + @"/og/catalog/" + _domain.Store.Version + "/" + prodName;
        this.Log("WebPlatformStoreSupport: GetFileUrl returning url = " + url );
        return url;

	}

	IEnumerator FinishLoadingTracker()
	{				
		// The coroutine yields once before the check, so even with no products the event is raised
		// on a later frame, after LoadData has attached its handlers.
		yield return null;
		while(_finishedLoads <_productCosts.Count)
		{
			yield return null;
		} 


		LoadFinishedEvent();
	}

	IEnumerator LoadTracker( int sellId)
	{
		ProductPaymentInfo prodInfo;
		if(!_productCosts.TryGetValue(sellId, out prodInfo))
		{
			this.LogError("IEnumerator LoadTracker internal error. Can't find element");
			yield break;
		}

        var wwwRequest = new WWW(prodInfo.Url);

        while (!wwwRequest.isDone)
        {
            yield return null;
        }

        // Each early exit still counts in _finishedLoads, so FinishLoadingTracker raises
        // LoadFinishedEvent even after a failure.
        if (!String.IsNullOrEmpty(wwwRequest.error))
        {
			this.LogError("WebPlatformStoreSupport Parse Failed: " + prodInfo.Url);
			_finishedLoads++;
			yield break;
		}

		XmlDocument doc = new XmlDocument();
		// No external resource, such as a DTD, is fetched while the page is parsed.
		doc.XmlResolver = null;
		
		try
		{
			doc.LoadXml(wwwRequest.text);
		}
		catch (XmlException e)
		{
			this.LogError("WebPlatformStoreSupport. Couldn't load xml: " + e);
			_finishedLoads++;
			yield break;
		}

		if (doc.DocumentElement == null || doc.DocumentElement.FirstChild == null)
		{
			this.LogError( "WebPlatformStoreSupport. Loaded xml is empty!");
			_finishedLoads++;
			yield break;
		}
		// Only the children of the document element's first child are scanned for meta tags.
		XmlElement headContainer = (XmlElement)doc.DocumentElement.FirstChild;
		string curCurrency = String.Empty;
		float curVal = -1;
		// Currency and amount meta tags are paired in order: once both are seen, the pair is added
		// and both are reset. Example: currency EUR followed by amount 4.50 adds EUR 4.5. An
		// amount of zero or less never completes a pair, and one that fails to parse leaves the
		// previous value in place.
		foreach(XmlNode node in headContainer.ChildNodes)
		{
			if((String.Compare(node.Name, "meta", true)!=0) || ( node.Attributes == null))
			{
				continue;
			}

			XmlNode propNode = node.Attributes.GetNamedItem("property");
			XmlNode contentNode = node.Attributes.GetNamedItem("content");
			if((propNode == null) || (contentNode == null ))
			{
				continue;
			}

			if(String.Compare(propNode.Value, CURRENCY_PROPERTY, true) == 0)
			{
				curCurrency = contentNode.Value;
			}

			if(String.Compare(propNode.Value, AMOUNT_PROPERTY, true) == 0)
			{
                // Parsing uses the invariant culture, and a malformed amount is skipped.
                decimal amount;
                if (Decimal.TryParse(contentNode.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out amount))
                {
                    curVal = (float) amount;
                }
			}

			if(!String.IsNullOrEmpty(curCurrency) && (curVal > 0))
			{
                prodInfo.CurrencyMap.Add(curCurrency, curVal);
				curCurrency = String.Empty;
				curVal = -1;
			}


		}

		_finishedLoads++;

	}

	void OnParseComplete()
	{
		this.LogInfo("WebPlatformStoreSupport Parse Completed");
	}
}
