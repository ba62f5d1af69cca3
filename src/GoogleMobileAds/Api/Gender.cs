/*
 * Unknown comes first, so it is the value of default(Gender).
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum representing the user's gender.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    };
}
