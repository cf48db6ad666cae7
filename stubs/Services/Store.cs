// Stand-in for the app store's in-app purchases: a purchase or a restore answers unpaid; only a
// test's own call can make a product owned.
using System;
using System.Collections.Generic;

namespace Services
{
	public static class Store
	{
		internal static HashSet<string> owned = new HashSet<string>();

		/// <summary>For tests only: the store now counts the product as bought.</summary>
		public static void OwnForTest(string productID)
		{
			owned.Add(productID);
		}
		public static void Purchase(string productID, Action<bool> done)
		{
			Console.WriteLine("Store: " + productID + (owned.Contains(productID) ? " owned" : " not paid"));
			done(owned.Contains(productID));
		}
		public static void Restore(string productID, Action<bool> done)
		{
			Console.WriteLine("Store: " + (owned.Contains(productID) ? productID + " restored" : "nothing to restore"));
			done(owned.Contains(productID));
		}
	}
}
