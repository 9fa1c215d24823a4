using System;

namespace Lantalia.DataServices.Facades.Models.Models
{
    /// <summary>
    /// Vendor Data is JSON encoded and stored in the Users Vendor Column
    /// </summary>
    public class WebControlsSubscriptionVendorData
    {
        /// <summary>
        /// Transaction ID as returned by the Web Controls Advertising service
        /// </summary>
        public string TransactionId { get; set; }

        /// <summary>
        /// Subscription End Date
        /// </summary>
        public DateTime? SubscriptionEndDate { get; set; }

        /// <summary>
        /// Last Advertising Attempt date and time.
        /// </summary>
        public DateTime? LastAdvertiseDate { get; set; }
    }
}
