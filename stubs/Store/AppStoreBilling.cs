// Stands in for the app store's billing service, which sells and restores the game's in-app
// products. No store is reachable here: every purchase and every restore is answered as not paid.
using System;

namespace StandIn.Store
{
	public class AppStoreBilling
	{
		public const string kStoreUnavailable = "The store is not available.";

		public void Purchase(string productId, Action onPaid, Action<string> onFailed)
		{
			onFailed(kStoreUnavailable);
		}

		public void Restore(string productId, Action onRestored, Action<string> onFailed)
		{
			onFailed(kStoreUnavailable);
		}
	}
}
