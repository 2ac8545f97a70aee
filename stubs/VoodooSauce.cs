// Stand-in for the publisher's SDK (ads, banner, in-app purchases). No payment is ever taken: a
// purchase is refused unless a test's own code sets `paid`.
using System;
using System.Collections.Generic;

public static class VoodooSauce
{
    private static readonly Dictionary<string, string> PRICES = new() { { PremiumButton.PREMIUM_ID, "$2.99" } };

    public static bool paid;
    public static bool banner;

    public static void Initialize ()
    {
        Store.OnInitialized();
    }

    public static bool IsRewardedVideoAvailable ()
    {
        return true;
    }

    public static void ShowRewardedVideo (Action<bool> onComplete)
    {
        onComplete(true);
    }

    public static void ShowBanner (Action onDisplayed)
    {
        banner = true;
        onDisplayed();
    }

    public static void HideBanner ()
    {
        banner = false;
        Console.WriteLine("Banner hidden");
    }

    public static string GetLocalizedProductPrice (string productId)
    {
        return PRICES[productId];
    }

    public static void Purchase (string productId)
    {
        if (!paid)
        {
            Console.WriteLine("Payment refused: " + productId);
            return;
        }
        Store.OnPurchased(productId);
    }
}
