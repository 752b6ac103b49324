namespace GoogleMobileAds.Api
{
    /// <summary>
    /// CustomTemplate is the only member, so it is also the default value.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// A Native Template ad that does not use the Unity UI components.
        /// This object is a ScriptableObject that you may customize to
        /// layout the asset resources.
        /// </summary>
        CustomTemplate
    };
}
