using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines an interface for C# listeners to handle in-app purchases.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// You must override this method and call
        /// <see cref="IInAppPurchaseResult.FinishPurchase"/> when you are finished processing the purchase.
        /// </summary>
        /// <param name="result">The base <code>InAppPurchaseProcessor</code> will fire in-app purchases
        /// through this method, and it implements the <code>ProcessInAppPurchase</code> method
        /// from the <code>CustomInAppPurchaseProcessor</code> interface.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Implementations of the <code>InAppPurchaseProcessor</code> class can override this
        /// method if they want to conditionally note which in-app purchases they support.
        /// </summary>
        /// <remarks>
        /// This can be useful if you need to let the Google Mobile Ads Pub Client (and thus, the outside world) know
        /// that you support only a limited number of in-app purchase events.
        /// If your app only supports a limited number of such events,
        /// this may provide a slight performance improvement as events that do not pass this test
        /// will be suppressed.
        /// </remarks>
        /// <returns><code>true</code> for in-app purchases you want to receive.</returns>
        /// <param name="sku">The SKU of the product that’s been purchased.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// The Public Key for the Android app that receives the in-app purchases. Your app’s
        /// public key can be found in the Google Play developer console
        /// under “Services & APIs” on the left.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
