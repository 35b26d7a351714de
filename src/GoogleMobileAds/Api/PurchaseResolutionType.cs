namespace GoogleMobileAds.Api
{
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// The event of a request for a purchase being unsuccessful.
        /// </summary>
        Failure,

        /// <summary>
        /// The notification of a successful purchase.
        /// </summary>
        Success,

        /// <summary>
        /// The notification of a purchase having been cancelled.
        /// </summary>
        Cancelled,

        /// <summary>
        /// The notification that the requested purchase is invalid.
        /// </summary>
        InvalidProduct,
    }
}
