using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines an interface for C# listeners to handle in-app purchases.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Implementing classes will receive an <see cref="ICustomInAppPurchase"/> for each in-app purchase.
        /// </summary>
        /// <param name="purchase">The custom in-app purchase event itself.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
