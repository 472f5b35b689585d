// Stand-in for the Unibill billing plug-in: every purchase answers unpaid (failed), unless a test's
// own call to AnswerPaidInTests makes it answer paid. No store is reached.
using System;

public static class Unibiller
{
	static bool answerPaid;

	/// <summary>productId of a completed purchase.</summary>
	public static event Action<string> onPurchaseComplete;
	/// <summary>productId and the reason of a failed purchase.</summary>
	public static event Action<string, string> onPurchaseFailed;

	/// <summary>For tests only.</summary>
	public static void AnswerPaidInTests (bool paid)
	{
		answerPaid = paid;
	}

	public static void initiatePurchase (string productId, string developerPayload)
	{
		Console.WriteLine ("Unibiller: purchase of " + productId + " requested");
		if (answerPaid) {
			if (onPurchaseComplete != null)
				onPurchaseComplete (productId);
		} else if (onPurchaseFailed != null) {
			onPurchaseFailed (productId, "not paid (billing stand-in)");
		}
	}
}
