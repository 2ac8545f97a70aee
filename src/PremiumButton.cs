/*
 * Offers a one-time premium purchase. The button starts greyed and disabled, and if the product is
 * already owned it just reads "Bought". Otherwise it shows a banner and waits for the store's
 * initialization callback to enable itself and show the localized price. A completed purchase of
 * that product hides the banner and returns the button to the disabled "Bought" state.
 */
using UnityEngine;
using UnityEngine.UI;

public sealed class PremiumButton : SingletonButton<PremiumButton>, IInitializationCallback
{
    public const string PREMIUM_ID = "com.calvevel.dpop.premium";
    
    private Image darkPart;
    private Image lightPart;
    private Text desc;
    
    private Color darkColor;
    private Color lightColor;

    protected override void Awake ()
    {
        base.Awake();

        darkPart = GetComponent<Image>();
        lightPart = transform.GetChild(0).GetComponent<Image>();
        desc = transform.GetChild(2).GetComponent<Text>();
        
        darkColor = darkPart.color;
        lightColor = lightPart.color;

        RectTransform rt = GetComponent<RectTransform>();
        // Stretches the button horizontally over the right half of its parent.
        rt.anchorMin = new Vector2(.5f, rt.anchorMin.y);
        rt.anchorMax = new Vector2(1, rt.anchorMax.y);
        
        Deactivate();

        if (Store.IsOwned(PREMIUM_ID))
        {
            desc.text = Translator.Translate("Bought");
        }
        else
        {
            // A placeholder until OnInitialized supplies the price.
            desc.text = "...";
            VoodooSauce.ShowBanner(OnBannerDisplayed);
            Store.RegisterInitializationCallback(this);
        }
    }

    protected override void OnClick ()
    {
        VoodooSauce.Purchase(PREMIUM_ID);
    }
    
    public void OnInitialized ()
    {
        Activate();
        desc.text = VoodooSauce.GetLocalizedProductPrice(PREMIUM_ID);
    }

    protected override void OnPurchased (string productId)
    {
        // Purchases of other products are ignored.
        if (productId != PREMIUM_ID) return;
        
        VoodooSauce.HideBanner();
        
        Deactivate();
        
        desc.text = Translator.Translate("Bought");
    }

    private void OnBannerDisplayed ()
    {
    }

    private void Activate ()
    {
        button.enabled = true;
        darkPart.color = darkColor;
        lightPart.color = lightColor;
    }
    
    private void Deactivate ()
    {
        button.enabled = false;
        darkPart.color = Utility.HexToColor("828080");
        lightPart.color = Utility.HexToColor("b7b7b7");
    }
}
