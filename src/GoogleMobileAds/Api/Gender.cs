// Gender specifies the gender of the user for ad customization.
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        /// <summary>
        /// Unknown is first, so it is value zero and the default Gender.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
