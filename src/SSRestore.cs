/*
 * Restores the Unlock Game purchase. restorePurchase shows a wait notice and asks the store to
 * restore. When the restore completes and the product is owned, it applies the same database
 * updates as SSIAP: it unlocks every level, sets the purchased flag and hides the purchase button.
 */
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.InfiniteRunnerEngine;
using EasyMobile;
using UnityEngine.UI;

public class SSRestore : MonoBehaviour
{
	public SimpleSQL.SimpleSQLManager dbManager;
	public bool test = true;
	public Sprite icon;
	public Button purchaseButton;
	// Use this for initialization
	void Start ()
	{

	}
	public void restorePurchase()
	{

		string uiElementBaseName = "Example_1_Notification_4P_MV";
		bool loopAnimation = true;
		DoozyUI.UIManager.ShowNotification(uiElementBaseName, 1f, loopAnimation,
			"Please Wait", "Please Wait", icon);
		IAPManager.RestorePurchases ();
	}

	
	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps the static events from calling this
	/// object while it is disabled.
	/// </summary>
	void OnEnable()
	{
		IAPManager.RestoreCompleted += RestoreCompletedHandler;
		IAPManager.RestoreFailed += RestoreFailedHandler;
		
	}
	void RestoreCompletedHandler()
	{
		bool success = IAPManager.IsProductOwned("Unlock Game");
		// With test left at its default of true this block is skipped, so a completed restore
		// changes nothing and shows no message.
		if (test == false && success == true) {
			string sql = "UPDATE Levels SET completed = 1";
			dbManager.Execute (sql);
			string sql1 = "UPDATE Ads SET purchased = 1";
			dbManager.Execute (sql1);
			purchaseButton.gameObject.SetActive(false);
			//show notification box to show that purchase was done.
			string uiElementBaseName = "Example_1_Notification_4P_MV";
			bool loopAnimation = true;
			DoozyUI.UIManager.ShowNotification (uiElementBaseName, 3f, loopAnimation,
		                                    "Restore Complete. Thank you", "Restore Complete. Thank you", icon);
		}
	}
	void RestoreFailedHandler()
	{
		string uiElementBaseName = "Example_1_Notification_4P_MV";
		bool loopAnimation = true;
		DoozyUI.UIManager.ShowNotification(uiElementBaseName, 3f, loopAnimation,
			"Restore Failed", "Restore Failed", icon);
	}
	void OnDisable()
	{
		IAPManager.RestoreCompleted -= RestoreCompletedHandler;
		IAPManager.RestoreFailed -= RestoreFailedHandler;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
