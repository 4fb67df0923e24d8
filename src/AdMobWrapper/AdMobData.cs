using System;

namespace AdMobWrapper
{
	//Этот класс используется для хранения id баннеров которые прописаны в Editor 
	[Serializable]
	public class AdMobData
	{
		//Включить или выключить всю рекламу
		public bool Enabled = true;
		public bool TestMode = false;

		/// <summary>
		/// Ad settings shared by the wrapper, filled in the editor.
		/// </summary>
		public string rating;
	    public bool childContent = false;
	    public bool debugMode;

		public string androidAppId;

		/// <summary>
		/// Arrays are indexed by the banner enum value, so each needs as many entries as the enum
		/// has members.
		/// </summary>
		public string[] AndroidRewardVideoId = new string[1];
		public string[] AndroidBannersId = new string[1];
		public string[] AndroidInterstitialId = new string[1];

		public string iOSAppId;

		public string[] iOSRewardVideoId = new string[1];

		public string[] iOSBannersId = new string[1];

		public string[] iOSInterstitialId = new string[1];
	}
}
