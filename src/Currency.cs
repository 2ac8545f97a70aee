/*
 * Holds the player's money as a static unlimited value and loads it at startup. Every change goes
 * through Set, which saves it, notifies Neuron and refreshes the label.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public sealed class Currency : Singleton<Currency>, IPointerDownHandler
{
    private static unlimited currency;

    private Text text;
    
    protected override void Awake ()
    {
        base.Awake();

        if (Data.HasKey("currency_value"))
        {
            currency = Data.LoadUnlimited("currency");
        }
        else if (Data.HasKey("currency"))
        {
            // Otherwise a plain float stored under "currency" is converted: it is divided by 1000
            // until below 1000, counting the steps. For example, 2,500,000 becomes 2.5 with scale
            // 2.
            float v = Data.LoadFloat("currency", 0);
            
            int scale = 0;
            
            while (v >= 1000f)
            {
                v *= .001f;
                scale++;
            }
            
            currency = new unlimited(v, scale);
        }
        else currency = new unlimited(888888);

        text = GetComponent<Text>();
        text.text = string.Format("${0}", currency.ToString());
    }

    public static unlimited Get ()
    {
        return currency;
    }

    public static void Set (unlimited amount)
    {
        currency = amount;
        Data.SaveUnlimited("currency", currency);

        Neuron.CurrencyUpdated();
        
        // Goes through Singleton<Currency>.i because Set is static and the label belongs to the
        // instance.
        Singleton<Currency>.i.text.text = string.Format("${0}", currency.ToString());
    }

    public static void Consume (unlimited amount)
    {
        Set(currency - amount);
    }
    
    public static void Add (unlimited amount)
    {
        Set(currency + amount);
    }

    public void OnPointerDown (PointerEventData data)
    {
        // In release builds presses do nothing; otherwise they open UAPage.
        if (App.IsRelease()) return;
        Singleton<UAPage>.i.Show();
    }
}
