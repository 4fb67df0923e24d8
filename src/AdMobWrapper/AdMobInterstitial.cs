using GoogleMobileAds.Api;

namespace AdMobWrapper
{
	//Межстраничная реклама: загружается и показывается сразу после загрузки
	public static class AdMobInterstitial
	{
		public static void ShowById(int id)
		{
			if(!AdMobWrapperClass.adMobData.Enabled)
			{
				return;
			}

			InterstitialAd interstitial = new InterstitialAd(AdMobWrapperClass.GetAdId(AdType.Interstitial, id));

			//показываем, как только реклама загружена
			interstitial.OnAdLoaded += (sender, args) => interstitial.Show();

			interstitial.LoadAd(AdMobWrapperClass.CreateAdRequest());
		}
	}
}
