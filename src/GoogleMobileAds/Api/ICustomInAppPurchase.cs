using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines an interface for C# listeners to handle in-app purchases.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product ID of this product.
        /// </summary>
        /// <value>The product ID of the product.</value>
        string ProductId { get; }

        /// <summary>
        /// Records the in-app purchase as being acted upon.
        /// </summary>
        /// <remarks>
        /// The plugin will make not take any further action on in-app purchases after calling this method.
        /// </remarks>
        /// <param name="resolution">The result of the purchase.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
