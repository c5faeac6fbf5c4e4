/*
 * Sells the shop's five consumable products through Unity IAP. Start registers every ID in
 * ProductIDs and begins initialization. The store answers through OnInitialized, which keeps the
 * controller that BuyProductID and RestorePurchases need, so a buy made before then is only
 * logged. The BuyProduct methods map buttons to product indexes, and ProcessPurchase maps the
 * bought ID back to an index to grant moves or swipe items.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

namespace CompleteProject
{
    /// <summary>
    /// In-app purchases of the item shop. Products are in BuyItem's button order: 250, 500, 1000
    /// and 2000 moves, then the swipe (block swap) item; all are consumable.
    /// </summary>
    public class Purchaser : MonoBehaviour, IStoreListener
    {
        [SerializeField]
        private GameObject sGameMain = null;
        [SerializeField]
        private int sSwipeItemAmount = 10;

        /// <summary>
        /// Parallel to ProductMoveAmounts, so the same index names a product and its moves; the
        /// swipe item must stay last for ProcessPurchase.
        /// </summary>
        private static readonly string[] ProductIDs = { "move250", "move500", "move1000", "move2000", "swipeitem" };
        // 상품별 무브 갯수 (스와이프 아이템은 무브 없음)
        private static readonly int[] ProductMoveAmounts = { 250, 500, 1000, 2000, 0 };

        /// <summary>
        /// Null until OnInitialized runs; the buy and restore methods check it first.
        /// </summary>
        private IStoreController storeController;
        private IExtensionProvider storeExtensionProvider;

        // Start is called before the first frame update
        void Start()
        {
            ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            foreach (string productID in ProductIDs)
            {
                builder.AddProduct(productID, ProductType.Consumable);
            }
            UnityPurchasing.Initialize(this, builder);
        }

        public void BuyProduct1()
        {
            BuyProductID(ProductIDs[0]);
        }

        public void BuyProduct2()
        {
            BuyProductID(ProductIDs[1]);
        }

        public void BuyProduct3()
        {
            BuyProductID(ProductIDs[2]);
        }

        public void BuyProduct4()
        {
            BuyProductID(ProductIDs[3]);
        }

        public void BuyProduct5()
        {
            BuyProductID(ProductIDs[4]);
        }

        void BuyProductID(string productID)
        {
            if (storeController == null)
            {
                Debug.Log("BuyProductID FAIL. Not initialized: " + productID);
                return;
            }
            Product product = storeController.products.WithID(productID);
            // A product unknown to the store or not for sale is only logged, and nothing is
            // granted.
            if (product != null && product.availableToPurchase)
            {
                storeController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID FAIL. Not available: " + productID);
            }
        }

        public void RestorePurchases()
        {
            if (storeController == null)
            {
                Debug.Log("RestorePurchases FAIL. Not initialized.");
                return;
            }
            // Asks the Apple extension to restore purchases; the result is only logged.
            storeExtensionProvider.GetExtension<IAppleExtensions>().RestoreTransactions(result =>
            {
                Debug.Log("RestorePurchases result: " + result);
            });
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            storeController = controller;
            storeExtensionProvider = extensions;
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            Debug.Log("OnInitializeFailed: " + error);
        }

        // 결제 완료: 무브 또는 스와이프 아이템 지급
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            // Gives -1 when the ID is not in ProductIDs; then neither branch runs and the purchase
            // is still reported Complete.
            int index = Array.IndexOf(ProductIDs, args.purchasedProduct.definition.id);
            if (index == ProductIDs.Length - 1)
            {
                // The last product, swipeitem, adds sSwipeItemAmount items (10 unless the scene
                // sets another) and leaves the move count alone.
                Singleton<GameDataPlayControl>.Instance.SwapBlockItemCount += sSwipeItemAmount;
            }
            else if (index >= 0)
            {
                // For example, move500 has index 1 and adds 500 moves; the text is then redrawn
                // from the new total.
                Singleton<GameDataPlayControl>.Instance.TurnCount += ProductMoveAmounts[index];
                sGameMain.GetComponent<GameMain>().ChangeTurnCountTextValue(Singleton<GameDataPlayControl>.Instance.TurnCount);
            }
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            Debug.Log(string.Format("OnPurchaseFailed: {0}, {1}", product.definition.id, failureReason));
        }
    }
}
