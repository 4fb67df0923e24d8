namespace AdMobWrapper
{
	//Виды рекламы, для которых в AdMobData хранятся id
	public enum AdType
	{
		Banner,
		Interstitial,
		RewardVideo
	}
}
