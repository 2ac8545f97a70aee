using System.Collections.Generic;

public static class Store
{
    private static readonly List<IInitializationCallback> callbacks = new List<IInitializationCallback>();
    private static bool initialized;

    public static bool IsOwned (string productId)
    {
        return Data.HasKey("owned_" + productId);
    }

    public static void RegisterInitializationCallback (IInitializationCallback callback)
    {
        if (initialized) callback.OnInitialized();
        else callbacks.Add(callback);
    }

    public static void OnInitialized ()
    {
        initialized = true;
        foreach (IInitializationCallback callback in callbacks) callback.OnInitialized();
        callbacks.Clear();
    }

    public static void OnPurchased (string productId)
    {
        Data.SaveInt("owned_" + productId, 1);
        Neuron.Purchased(productId);
    }
}
