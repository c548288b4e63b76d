#region Enum moved from CS
namespace GoogleMobileAds.Api
{
    // Types of Native Ads.
    public enum NativeAdType
    {
        // Custom template native ad.
        CustomTemplate,
    }

    // Constants used to indicate the gender of the user.
    public enum Gender
    {
        /// <summary>
        /// The explicit values 0–2 fix what is passed on, whatever the order.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
#endregion //Enum moved from CS
