using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace AdMobWrapper
{
	//Баннер выбирается простым enum и указывается в едиторе
	public class AdMobBanner : MonoBehaviour 
	{
		public AdMobBannerEnum bannerNumber;

		//Размер баннера задается в едиторе
		public BannerSize Size;

		public AdPosition adPosition = AdPosition.Bottom;

		public bool CustomPositionOn;
		public Vector2 CustomPosition;

		BannerView bannerView;

		/// <summary>
		/// Each enable creates a new banner view; OnDisable destroys it.
		/// </summary>
		void OnEnable()
		{
			if(AdMobWrapperClass.adMobData.Enabled)
			ShowBanner();
		}

		void ShowBanner()
		{
			//Создание банера из объекта типа Banner и передача в него параметров. 
			//1 - id рекламног блока. 2 - размер баннера. 3 - позиция
			AdSize adaptiveSize = AdSize.Banner;

			switch(Size)
			{
			case BannerSize.Banner:
				adaptiveSize = AdSize.Banner;
				break;
			case BannerSize.Leaderboard:
				adaptiveSize = AdSize.Leaderboard;
				break;
			case BannerSize.MediumRectangle:
				adaptiveSize = AdSize.MediumRectangle;
				break;
			case BannerSize.IABBanner:
				adaptiveSize = AdSize.IABBanner;
				break;
			case BannerSize.SmartBanner:
				adaptiveSize = AdSize.SmartBanner;
				break;
			}

			string adId = AdMobWrapperClass.GetAdId(AdType.Banner, (int) bannerNumber);

			if(CustomPositionOn)
				bannerView = new BannerView(adId, adaptiveSize, (int) CustomPosition.x, (int) CustomPosition.y);
			else
				bannerView = new BannerView(adId, adaptiveSize, adPosition);

			//подписка на обработчики событий
			CreateEvents();

			bannerView.LoadAd(AdMobWrapperClass.CreateAdRequest());
			bannerView.Show();
		}

		void CreateEvents()
		{
			//подписка на обработчики событий
			bannerView.OnAdLoaded += HandleOnAdLoaded;
			bannerView.OnAdFailedToLoad += HandleOnAdFailedToLoad;
			bannerView.OnAdOpening += HandleOnAdOpened;
			bannerView.OnAdClosed +=HandleOnAdClosed;
			bannerView.OnAdLeavingApplication += HandleOnAdLeavingApplication;
		}

		/// <summary>
		/// Unsubscribes and then destroys the view, so the same view cannot be shown again.
		/// </summary>
		void RemoveEvents()
		{
			//отписка от обработчиков событий
			bannerView.OnAdLoaded -= HandleOnAdLoaded;
			bannerView.OnAdFailedToLoad -= HandleOnAdFailedToLoad;
			bannerView.OnAdOpening -= HandleOnAdOpened;
			bannerView.OnAdClosed -= HandleOnAdClosed;
			bannerView.OnAdLeavingApplication -= HandleOnAdLeavingApplication;

			DestroyBanner();
		}


		//Обработчик события, когда ответ от сервера Admob с рекламой получен
		public void HandleOnAdLoaded(object sender, EventArgs args)
		{
			Debugger.Log("HandleBannerAdLoaded event received");
		}

		//Обработчик события, когда ответ от сервера Admob с рекламой получен с ошибкой и рекламы нет
		public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
		{
			Debugger.Log("HandleBannerFailedToReceiveAd event received with message: " + args.Message);
		}

		//Вызывается когда пользователь кликнул по рекламе и откроется окноб
		//с инФормацией о рекламе или переходом на заданный в рекламе сайт
		public void HandleOnAdOpened(object sender, EventArgs args)
		{
			Debugger.Log("HandleBannerAdOpened event received");
		}

		//Вызывается когда закрыто окно с информацией о рекламе или сайтом рекламы
		//Т.е. можно сделать возврат в приложение например
		public void HandleOnAdClosed(object sender, EventArgs args)
		{
			Debugger.Log("HandleBannerAdClosed event received");
		}

		//Если обработчик установлен то вызывается
		//когда пользователь перешел по рекламе в другое приложение
		public void HandleOnAdLeavingApplication(object sender, EventArgs args)
		{
			Debugger.Log("HandleBannerAdLeavingApplication event received");
		}

		void OnDisable()
		{
			if(AdMobWrapperClass.adMobData.Enabled)
			{
				// Inside OnDisable this is false, so Hide is skipped and the view is only
				// destroyed.
				if(enabled)
				{
					bannerView.Hide();
				}
				RemoveEvents();
			}
		}

		//кроме того, если нужно попрограммно убрать рекламу можно использовать скрипт 
		public void DestroyBanner()
		{
			bannerView.Destroy();
		}
	}
}
