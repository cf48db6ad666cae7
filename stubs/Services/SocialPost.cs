// Stand-in for posting to Twitter or Facebook: nothing is sent; each post is kept and printed.
using System;
using System.Collections.Generic;

namespace Services
{
	public static class SocialPost
	{
		public static List<string> posts = new List<string>();

		public static bool Post(string network, string message, string imagePath)
		{
			posts.Add(network + ": " + message);
			Console.WriteLine("Posted to " + network + ": " + message + " [" + imagePath + "]");
			return true;
		}
	}
}
