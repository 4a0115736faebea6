namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An ad request; an empty one asks for any ad.
    /// </summary>
    public class AdRequest
    {
        private AdRequest(Builder builder)
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest(this);
            }
        }
    }
}
