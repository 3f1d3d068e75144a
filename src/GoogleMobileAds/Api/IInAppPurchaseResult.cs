using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines an interface to allow native code to notify C# about purchases.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets a string that contains the SKU or product ID to purchase.
        /// </summary>
        /// <returns>The product ID.</returns>
        string ProductId { get; }

        /// <summary>
        /// Notifies the native layer that the purchase should be completed.
        /// </summary>
        /// <remarks>Calls this method once your app has successfully processed
        /// the user’s purchase.</remarks>
        void FinishPurchase();
    }
}
