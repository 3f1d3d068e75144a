namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Indicates the result of an in-app purchase.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Indicates that the purchase failed.
        /// </summary>
        Failure = 0,

        /// <summary>
        /// Indicates that consumable campaign has been purchased.
        /// </summary>
        Success,

        /// <summary>
        /// The user canceled the purchase
        /// </summary>
        Cancelled,

        /// <summary>
        /// The product is not valid
        /// </summary>
        InvalidProduct
    }
}
