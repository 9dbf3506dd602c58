/*
 * Two-state readiness flag; NotReady is value zero, so it is the default.
 */
namespace GoogleMobileAds.Api
{
    public enum AdapterState
    {
        NotReady,
        Ready,
    }
}
