namespace GoogleMobileAds.Api
{
    public interface ICustomInAppPurchase {
      
        /// <summary>
        /// Returns the unique identifier for this custom in app purchase.
        /// </summary>
        string ProductId {get;}

        /// <summary>
        /// Takes a value indicating the success, cancellation, or failure
        /// of the in app purchase.
        /// </summary>
        /// <param name="resolution">PurchaseResolutionType representing
        /// the completion of the in app purchase.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
