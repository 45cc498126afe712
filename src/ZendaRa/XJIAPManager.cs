namespace ZendaRa
{
    /// <summary>
    /// Buys in-app products from the app store and posts each answer as "iap_event".
    /// </summary>
    public class XJIAPManager : Singleton<XJIAPManager>
    {
        /// <summary>
        /// Asks the store for the product's IapKey. A paid diamond pack (a RechargeData row
        /// selling this product) credits its diamonds to profile "0" before the event is posted.
        /// </summary>
        public void BuyProduct(string id)
        {
            IapProduct product = GameData.Instance.iapProductDictionary[id];
            Billing.AppStore.Purchase(product.IapKey, paid =>
            {
                if (paid)
                {
                    foreach (RechargeData recharge in GameData.Instance.rechargeDataList)
                    {
                        if (recharge.rechargeId == id)
                        {
                            GameData.Instance.profileDictionary["0"].Diamond += recharge.diamondCount;
                            break;
                        }
                    }
                }
                XJEventManager.Instance.PostNotification("iap_event", this, new IapEventArgs { Success = paid, iapProductId = id });
            });
        }
    }
}
