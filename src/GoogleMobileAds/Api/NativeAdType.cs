/*
 * CustomTemplate is the only native ad type defined.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum representing the possible types of <see cref="NativeAd" />
    /// </summary>
    public enum NativeAdType
    {
        CustomTemplate
    }
}
