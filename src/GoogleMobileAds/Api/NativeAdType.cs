/*
 * Lists native ad kinds; CustomTemplate is the only value here.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}
