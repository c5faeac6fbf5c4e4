/*
 * Holds one product's subscription state in settable properties with no logic. Dates, Result flags
 * and the remaining time are stored exactly as assigned, so nothing checks that they agree or that
 * ExpireDate follows PurchaseDate.
 */
using System;
using UnityEngine.Purchasing;

namespace CompleteProject
{

    public class SubscriptionData
    {

        private string productID;
        private DateTime purchaseDate;
        private DateTime expireDate;
        /// <summary>
        /// These flags use the Unity IAP Result enum rather than bool, so each can also say the
        /// store could not give an answer.
        /// </summary>
        private Result isSubscribed;
        private Result isExpired;
        private Result isCancelled;
        private Result isFreeTrial;
        private Result isAutoRenewing;
        /// <summary>
        /// Kept apart from ExpireDate; nothing here recomputes it when either date changes.
        /// </summary>
        private TimeSpan remainingTime;

        public SubscriptionData() {

        }

        public string ProductID { get => productID; set => productID = value; }
        public DateTime PurchaseDate { get => purchaseDate; set => purchaseDate = value; }
        public DateTime ExpireDate { get => expireDate; set => expireDate = value; }
        public Result IsSubscribed { get => isSubscribed; set => isSubscribed = value; }
        public Result IsExpired { get => isExpired; set => isExpired = value; }
        public Result IsCancelled { get => isCancelled; set => isCancelled = value; }
        public Result IsFreeTrial { get => isFreeTrial; set => isFreeTrial = value; }
        public Result IsAutoRenewing { get => isAutoRenewing; set => isAutoRenewing = value; }
        public TimeSpan RemainingTime { get => remainingTime; set => remainingTime = value; }
    }
}
