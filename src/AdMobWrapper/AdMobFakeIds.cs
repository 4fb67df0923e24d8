/*
 * Public static fields hold ad unit id strings, one per platform and ad type. They are not
 * readonly, so any code can read them or replace them at run time.
 */
using UnityEngine;

namespace AdMobWrapper
{
	//Этот класс содержит фэйковые рекламные id.
	public static class AdMobFakeIds
	{
		public static string AndroidBannerId = "ca-app-pub-3940256099942544/6300978111";
		public static string iOSBannerId = "ca-app-pub-3940256099942544/6300978111";

		public static string AndroidInterstitialId = "ca-app-pub-3940256099942544/1033173712";
		public static string iOSInterstitialId = "ca-app-pub-3940256099942544/1033173712";

		public static string AndroidRewardVideoId = "ca-app-pub-3940256099942544/5224354917";
		public static string iOSRewardVideoId = "ca-app-pub-3940256099942544/1712485313";
	}
}
