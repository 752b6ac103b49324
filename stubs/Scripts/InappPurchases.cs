// Stand-in for the billing service: every purchase answers unpaid. Only a test's own call
// (AnswerPaid, visible to the tests alone) makes it answer paid and call the product's success handler.
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("Game.Tests")]

public class InappPurchases
{
	public static readonly InappPurchases instance = new InappPurchases();
	public static int purchaseItemNo;
	public static string testId = "android.test.purchased";
	public static string removeAdId = "remove_ads";
	public static string purchaseAllLevelsId = "unlock_all_levels";
	public static string purchaseAllCarsId = "unlock_all_cars";
	public static string purchaseRespawnAllTimeId = "respawn_all_time";
	public static string purchaseRepositionAllTimeId = "reposition_all_time";

	public bool isTestMode;
	internal static bool AnswerPaid;

	public void Purchase(string productId)
	{
		if (!AnswerPaid)
		{
			Engine.Print("[purchase] " + productId + ": not paid");
			return;
		}
		Engine.Print("[purchase] " + productId + ": paid");
		int item = productId == testId ? purchaseItemNo : 0;
		if (productId == removeAdId || item == 1) Menu_Manager.instance.RemoveAds_Succeed();
		else if (productId == purchaseAllCarsId || item == 2) Store_Manager.st_manager.purchasedAllCars();
		else if (productId == purchaseRespawnAllTimeId || item == 3) Game_Manager.instance.PurchasedSuccess_RespawnAllTime();
		else if (productId == purchaseRepositionAllTimeId || item == 4) Game_Manager.instance.PurchasedSuccess_RepositionnAllTime();
		else if (productId == purchaseAllLevelsId || item == 5) Level_Screen.instance.PurchasedSucceed_AllLevels();
	}
}
