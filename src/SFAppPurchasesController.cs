/*
 * Creates one shared instance when the type initializes and hands it out through a read-only
 * static property.
 */
using UnityEngine;

public sealed class SFAppPurchasesController {
	private static readonly SFAppPurchasesController sharedInstance = new SFAppPurchasesController();
	public static SFAppPurchasesController SharedInstance {
		get {
			return sharedInstance;
		}
	}
}
