namespace GoogleMobileAds.Api
{
    /// <summary>
    /// CustomTemplate is the only member, with value 0.
    /// </summary>
    public enum NativeAdType {
        /**
         * Type for Custom Native templates.
         */
        CustomTemplate
    }
}
