/*
 * Connects in-app purchases to the Sdkbox IAP component found in the scene. Purchase first checks
 * for internet, forwards the product id and shows a loading screen. The listener methods hide that
 * screen again on failure, cancel, restore and product-list results. A success for one of three
 * product ids invokes a handler 1.2 s later that credits badges through Manager, shows a short
 * reward banner, sets the no-ads flag and refreshes the shop's badge text.
 */
using UnityEngine;

using System.Collections.Generic;
using Sdkbox;

using UnityEngine.UI;

public class InAppPurchase : MonoBehaviour {

    private IAP _iap;
	public GameObject rewardNotifyContainer;
	public GameObject loadingScreen;
	public Text rewardText;

    // Use this for initialization
    void Start () {
        _iap = FindObjectOfType<IAP>();

        // When no IAP is found, _iap stays null and every request method below skips its IAP call,
        // although Purchase still shows the loading screen.
        if(_iap == null) {
            Debug.Log("Failed to find IAP instance");
        }
    }

    public void getProducts() {
        if(_iap != null) {
            Debug.Log("About to getProducts, will trigger onProductRequestSuccess event");
            _iap.getProducts();
        }
    }
	public void Purchase(string item) {
		// Without internet the method returns before the loading screen is shown, so nothing waits
		// on a callback.
		if(!lorravelTools.checkInternet())
		{
			Manager.instance.showNoInternet();
			return;
		}
		if(_iap != null) {
			Debug.Log("About to purchase " + item);
			_iap.purchase(item);
		}
		loadingScreen.SetActive(true);
	}

    // Update is called once per frame
    void Update () {
	
	}

    public void Refresh() {
        if(_iap != null) {
            Debug.Log("About to refresh");
            _iap.refresh();
        }
    }

    public void Restore() {
        if(_iap != null) {
            Debug.Log("About to restore");
            _iap.restore();
        }
    }

    //Listeners 

    public void onInitialized(bool status) {
        Debug.Log("PurchaseHandler.onInitialized " + status);
    }

    public void onSuccess(Product product) {
        Debug.Log("PurchaseHandler.onSuccess: " + product.name);
        // Product ids other than these three credit nothing and leave the loading screen as it is.
        switch (product.id)
        {
            case "buy_badge_750":
                Invoke("succesOnBuyBadge750", 1.2f);
                break;
            case "buy_badge_3000":
                Invoke("succesOnBuyBadge3000", 1.2f);
                break;
            case "buy_badge_15000":
                Invoke("succesOnBuyBadge15000", 1.2f);
                break;
        }
    }

    public void onFailure(Product product, string message) {
        Debug.Log("PurchaseHandler.onFailure " + message);
		loadingScreen.SetActive(false);
    }

    public void onCanceled(Product product) {
        Debug.Log("PurchaseHandler.onCanceled product: " + product.name);
		loadingScreen.SetActive(false);
    }

    public void onRestored(Product product) {
        Debug.Log("PurchaseHandler.onRestored: " + product.name);
		loadingScreen.SetActive(false);
    }

    public void onProductRequestSuccess(Product[] products) {
        foreach (var p in products) {
            Debug.Log("Product: " + p.name + " price: " + p.price);
        }
		loadingScreen.SetActive(false);
    }

    public void onProductRequestFailure(string message) {
        Debug.Log("PurchaseHandler.onProductRequestFailure: " + message);
		loadingScreen.SetActive(false);
    }

    public void onRestoreComplete(string message) {
        Debug.Log("PurchaseHandler.onRestoreComplete: " + message);
		loadingScreen.SetActive(false);
    }

    public void succesOnBuyBadge750()
    {
        Manager.instance.addBadge(750);
		showRewardNotification("+750 DUCKS!");
		loadingScreen.SetActive(false);
		// Any pack also writes SAVE_DATA_NO_ADS, which Manager.Start reads to keep ads off on
		// later runs.
		setToRemoveAds();
        ShopManager.instance.updateEllerexBadgeTextOnShop();
    }

    public void succesOnBuyBadge3000()
    {
        Manager.instance.addBadge(3000);
		showRewardNotification("+3,000 DUCKS!");
		loadingScreen.SetActive(false);
		setToRemoveAds();
        ShopManager.instance.updateEllerexBadgeTextOnShop();
    }

    public void succesOnBuyBadge15000()
    {
        Manager.instance.addBadge(15000);
		showRewardNotification("+15,000 DUCKS!");
		loadingScreen.SetActive(false);
		setToRemoveAds();
        ShopManager.instance.updateEllerexBadgeTextOnShop();
    }

    public void setToRemoveAds()
    {
		PlayerPrefs.SetInt("SAVE_DATA_NO_ADS", 1);
        Manager.instance.GAME_HAS_ADS = false;
    }

    public void failedToBuy()
    {

    }

    public void orderCanceled()
    {
    }
    
	/// <summary>
	/// Not read or written anywhere in this class.
	/// </summary>
	private static Dictionary<string, int> dl;

	public void showRewardNotification(string theText)
	{
        // Turning the container off and on again restarts the banner even if one is already
        // showing. Cancelling the pending hide keeps an older timer from closing the new banner,
        // so it stays 1.5 s after the last call.
        rewardNotifyContainer.SetActive(false);
        rewardNotifyContainer.SetActive(true);
        rewardNotifyContainer.GetComponent<Animator>().speed = 0.77f;
        rewardNotifyContainer.GetComponent<Animator>().Play("plusBadgeAnim", -1, 0f);
        rewardText.text = theText;
        CancelInvoke("invisibleRewrd");
        Invoke("invisibleRewrd", 1.5f);
	}
    void invisibleRewrd()
    {
        rewardNotifyContainer.SetActive(false);
    }
 
}
