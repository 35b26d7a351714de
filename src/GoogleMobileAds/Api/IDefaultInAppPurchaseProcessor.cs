namespace GoogleMobileAds.Api
{
    public interface IDefaultInAppPurchaseProcessor {
      
        /// <summary>
        /// Android only; call on completion of a successful purchase.
        /// Note that a new AdRequest is needed after calling this method for
        /// the ad to know that the app has already processed a successful purchase.
        /// </summary>
        /// <param name="result">IInAppPurchaseResult object representing the
        /// in app purchase.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Determines wether a specified sku is valid. Used to verify that the purchase
        /// is actually from the Google Play Store
        /// </summary>
        /// <returns><c>true</c>, if valid purchase was ised, <c>false</c> otherwise.</returns>
        /// <param name="sku">Represents the product identifier of the purchase in question.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Android only; the public key is used to sign tokens from the Google Play Store.
        /// To obtain this value, please refer to the Google Play developer console.
        /// </summary>
        string AndroidPublicKey {get;}
    }
}
