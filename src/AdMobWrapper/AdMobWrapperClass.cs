using GoogleMobileAds.Api;

namespace AdMobWrapper
{
	//Настройки рекламы, выбор id по платформе и создание запроса
	public static class AdMobWrapperClass
	{
		/// <summary>
		/// No real ad unit ids exist here, so the settings ship in test mode and the ids of
		/// AdMobFakeIds are used.
		/// </summary>
		public static AdMobData adMobData = new AdMobData { TestMode = true };

		//id рекламного блока по типу и номеру; в TestMode - тестовый id
		public static string GetAdId(AdType type, int number)
		{
			string adId = string.Empty;
#if UNITY_IOS
			switch(type)
			{
			case AdType.Banner:
				adId = adMobData.TestMode ? AdMobFakeIds.iOSBannerId : adMobData.iOSBannersId[number];
				break;
			case AdType.Interstitial:
				adId = adMobData.TestMode ? AdMobFakeIds.iOSInterstitialId : adMobData.iOSInterstitialId[number];
				break;
			case AdType.RewardVideo:
				adId = adMobData.TestMode ? AdMobFakeIds.iOSRewardVideoId : adMobData.iOSRewardVideoId[number];
				break;
			}
#else
			switch(type)
			{
			case AdType.Banner:
				adId = adMobData.TestMode ? AdMobFakeIds.AndroidBannerId : adMobData.AndroidBannersId[number];
				break;
			case AdType.Interstitial:
				adId = adMobData.TestMode ? AdMobFakeIds.AndroidInterstitialId : adMobData.AndroidInterstitialId[number];
				break;
			case AdType.RewardVideo:
				adId = adMobData.TestMode ? AdMobFakeIds.AndroidRewardVideoId : adMobData.AndroidRewardVideoId[number];
				break;
			}
#endif
			return adId;
		}

		//Запрос рекламы с возрастным рейтингом и пометкой детского контента
		public static AdRequest CreateAdRequest()
		{
			return new AdRequest.Builder()
				.AddExtra("max_ad_content_rating", adMobData.rating)
				.TagForChildDirectedTreatment(adMobData.childContent)
				.Build();
		}
	}
}
