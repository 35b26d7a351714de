namespace GoogleMobileAds.Api
{
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes the in app purchase provided.
        /// The implementation for this method should call
        /// the implementation of ICustomInAppPurchase.RecordResolution to
        /// indicate the success, cancellation, or failure of the
        /// purchase.
        /// </summary>
        /// <param name="purchase">ICustomInAppPurchase object representing
        /// the custom in app purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
