namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        /// <summary>
        /// As the first member, Unknown is 0 and the default of any Gender field.
        /// </summary>
        Unknown,
        
        /// <summary>
        /// Constant used for specifying ad request gender as male.
        /// </summary>
        Male,
        
        /// <summary>
        /// Constant used for specifying ad request gender as female.
        /// </summary>
        Female
    }
}
