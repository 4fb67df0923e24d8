namespace AdMobWrapper
{
	//Номер баннера - индекс в массивах id из AdMobData (в них одна запись)
	public enum AdMobBannerEnum
	{
		Banner0
	}
}
