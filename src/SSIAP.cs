/*
 * Sells the Unlock Game product. Start hides the purchase button when the Ads row is already
 * marked purchased, purchase shows a wait notice and starts the store purchase, and the completion
 * handler records the unlock in the database. Handlers for the store's static events are attached
 * in OnEnable and removed in OnDisable, so a disabled object receives none.
 */
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.InfiniteRunnerEngine;
using EasyMobile;
using UnityEngine.UI;
using System.Collections.Generic;

public class SSIAP : MonoBehaviour
{
	private bool isInitialized;
	public SimpleSQL.SimpleSQLManager dbManager;
	public bool test = true;
	public Sprite icon;
	public Button purchaseButton;
	// Use this for initialization
	void Start ()
	{
		isInitialized = IAPManager.IsInitialized();
		string sql = "SELECT * FROM Ads";
		List<Ads> purchases = dbManager.Query<Ads>(sql);
		// Only the first Ads row is read, and an empty table makes this throw.
		if(purchases[0].purchased == 1)
		{
			purchaseButton.gameObject.SetActive(false);
		}

	}
	public void purchase()
	{

		string uiElementBaseName = "Example_1_Notification_4P_MV";
		bool loopAnimation = true;
		DoozyUI.UIManager.ShowNotification(uiElementBaseName, 1f, loopAnimation,
			"Please Wait", "Please Wait", icon);
		IAPManager.Purchase("Unlock Game");
	}

   
    void OnEnable()
    {
        IAPManager.PurchaseCompleted += PurchaseCompletedHandler;
        IAPManager.PurchaseFailed += PurchaseFailedHandler;

    }
    void PurchaseCompletedHandler(IAPProduct product)
    {
        // Other product names fall through without any change.
        switch (product.Name)
        {
            case "Unlock Game":
                unlockLevels();
                break;
        }
    }

    void PurchaseFailedHandler(IAPProduct product)
    {
		string uiElementBaseName = "Example_1_Notification_4P_MV";
		bool loopAnimation = true;
		DoozyUI.UIManager.ShowNotification(uiElementBaseName, 3f, loopAnimation,
			"Purchase Failed", "Purchase Failed", icon);
	}
    void OnDisable()
    {
        IAPManager.PurchaseCompleted -= PurchaseCompletedHandler;
        IAPManager.PurchaseFailed -= PurchaseFailedHandler;

    }
	private void unlockLevels()
	{
		// Marks every level completed, which Lock reads to enable its buttons. It also sets
		// purchased, which SSAdManager checks before showing ads and Start checks to hide the
		// button.
		string sql = "UPDATE Levels SET completed = 1";
		dbManager.Execute(sql);
		string sql1 = "UPDATE Ads SET purchased = 1";
		dbManager.Execute(sql1);
		purchaseButton.gameObject.SetActive(false);
		//show notification box to show that purchase was done.
		string uiElementBaseName = "Example_1_Notification_4P_MV";
		bool loopAnimation = true;
		DoozyUI.UIManager.ShowNotification(uiElementBaseName, 3f, loopAnimation,
			"Thank you for your purchase", "Thank you for your purchase", icon);
	}
	// Update is called once per frame
	void Update ()
	{
	}
}
