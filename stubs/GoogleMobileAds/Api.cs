// Stand-in for the Google Mobile Ads SDK types that the ad client interfaces name.
namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdSize { }
}
