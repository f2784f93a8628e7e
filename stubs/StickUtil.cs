// Stand-in for the Android plug-in com.google.stick.StickUtil: it prints each request AMenu makes and
// shows no ad, sells nothing (postBuy answers unpaid) and signs no one in. It sends no callback.
using System;
using System.Runtime.CompilerServices;

namespace com.google.stick
{
	public static class StickUtil
	{
		public static int getAdsCtr()
		{
			Post();
			int.TryParse(Environment.GetEnvironmentVariable("STICK_ADS_CTR"), out int adsCtr);
			return adsCtr;
		}

		public static void postShowBanner() { Post(); }

		public static void postShowInter() { Post(); }

		public static void postShowRateAd() { Post(); }

		public static void postLogin() { Post(); }

		public static void postShowMsgDialogByType(int type) { Post(type); }

		public static void postShowBuyDialog() { Post(); }

		public static void postBuy(string productId) { Post(productId); }

		public static void onGameExit() { Post(); }

		static void Post(object argument = null, [CallerMemberName] string request = null)
		{
			Console.WriteLine(("StickUtil: " + request + " " + argument).TrimEnd());
		}
	}
}
