using UnityEngine;

/// <summary>
/// Buys the shop's packs through Unibill and grants what a completed purchase pays for: pack_1 to
/// pack_6 the coins ShopScript stored in "salecoins", pack_7 five flashbacks, pack_8 five level skips.
/// </summary>
public class UnibillManager : MonoBehaviour
{
	private static bool registered;

	void Awake ()
	{
		if (!registered) {
			registered = true;
			Unibiller.onPurchaseComplete += OnPurchaseComplete;
			Unibiller.onPurchaseFailed += OnPurchaseFailed;
		}
	}

	public static void BuyPack (int i)
	{
		Unibiller.initiatePurchase ("pack_" + (i + 1), string.Empty);
	}

	static void OnPurchaseComplete (string productId)
	{
		if (productId == "pack_7") {
			SaveScore.Instance.AddFlashBack (5);
		} else if (productId == "pack_8") {
			SaveScore.Instance.AddSkip (5);
		} else {
			SaveScore.Instance.AddMoney (PlayerPrefs.GetInt ("salecoins"));
		}
	}

	static void OnPurchaseFailed (string productId, string reason)
	{
		Debug.Log ("Purchase of " + productId + " failed: " + reason);
	}
}
