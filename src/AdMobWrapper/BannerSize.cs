namespace AdMobWrapper
{
	/// <summary>
	/// Represents banner sizes.
	/// </summary>
	public enum BannerSize
	{
		/// <summary>
		/// 320x50
		/// </summary>
		Banner,

		/// <summary>
		/// 300x250
		/// </summary>
		MediumRectangle,

		/// <summary>
		/// 468x60
		/// </summary>
		IABBanner,

		/// <summary>
		/// 728x90
		/// </summary>
		Leaderboard,

		/// <summary>
		/// (Automatically chosen for iOS and Android platforms). Changes banner's height based on a device's screen's width.
		/// </summary>
		SmartBanner
	}
}
