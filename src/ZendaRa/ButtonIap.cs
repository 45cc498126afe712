/*
 * Binds a shop button to an in-app product: it shows the product's price tag, and on click it
 * plays a click sound, logs the product id and asks PluginManager to buy it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ZendaRa
{
    public class ButtonIap : MonoBehaviour
    {
        public Text priceText;

        public void Init(IapProduct po)
        {
            if (priceText != null)
            {
                priceText.text = po.PriceTag;
            }

            Button b = GetComponent<Button>();
            // Without a Button component the price text is still set, but no purchase handler is
            // added.
            if (b == null)
            {
                Debug.LogError("CoinButton 为空");
                return;
            }

            // Clearing first leaves one purchase request per click after a repeated Init.
            b.onClick.RemoveAllListeners();
            b.onClick.AddListener
                (
                delegate ()
                {
                    AudioManager.Instance.PlayTone("UI_Click");
                    Debug.Log(po.Id);
                    PluginManager.Instance.BuyProduct(po.Id); ;
                }
                );
        }

    }

}
