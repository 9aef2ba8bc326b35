/*
 * Default numbering applies: Unknown is 0, Male 1, Female 2.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
