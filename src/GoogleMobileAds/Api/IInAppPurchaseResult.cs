namespace GoogleMobileAds.Api
{
    public interface IInAppPurchaseResult {

        /// <summary>
        /// The unique identifier for the product purchased.
        /// </summary>
        string ProductId {get;}
        
        /// <summary>
        /// Call to mark the purchase as completed.
        /// </summary>
        void FinishPurchase();
    }
}
