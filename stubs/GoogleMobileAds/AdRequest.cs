// Stand-in for the Google Mobile Ads plug-in (no ad network is reached): the request, its extras
// and the banner size and position are dropped, never kept or sent anywhere.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            public Builder AddExtra(string key, string value)
            {
                return this;
            }

            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
        public static readonly AdSize MediumRectangle = new AdSize();
        public static readonly AdSize IABBanner = new AdSize();
        public static readonly AdSize Leaderboard = new AdSize();
        public static readonly AdSize SmartBanner = new AdSize();

        private AdSize()
        {
        }
    }

    public enum AdPosition
    {
        Bottom
    }
}
