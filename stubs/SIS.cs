// Stand-in for the in-app billing plug-in (namespace SIS). No store can be reached here: every
// purchase answers unpaid and there is nothing to restore. Only a test's own call of PayForTest
// makes it take payments.
using System.Collections.Generic;
using UnityEngine;

namespace SIS
{
	public static class BillingService
	{
		static bool paying;
		static readonly List<string> bought = new List<string>();

		public static void PayForTest() { paying = true; }

		public static bool Purchase(string productId)
		{
			if (paying) bought.Add(productId);
			Debug.Log("Billing: " + productId + (paying ? " paid" : " not paid"));
			return paying;
		}

		public static string[] RestoreTransactions() { return bought.ToArray(); }

		internal static void Reset()
		{
			paying = false;
			bought.Clear();
		}
	}
}
