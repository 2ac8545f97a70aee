using System;
using System.Collections.Generic;
using UnityEngine;

// Each signal calls its hook on every neuron, lowest GetPriority first.
public abstract class Neuron : MonoBehaviour
{
    private static readonly List<Neuron> neurons = new List<Neuron>();

    public virtual int GetPriority ()
    {
        return 0;
    }

    protected virtual void Awake ()
    {
        neurons.Insert(neurons.FindLastIndex(n => n.GetPriority() <= GetPriority()) + 1, this);
    }

    private static void Send (Action<Neuron> hook)
    {
        foreach (Neuron neuron in neurons.ToArray()) hook(neuron);
    }

    public static void Refresh ()
    {
        Send(n => n.OnRefresh());
    }

    public static void DotPopped (Dot dot)
    {
        Send(n => n.OnDotPopped(dot));
    }

    public static void EndChainReaction ()
    {
        Send(n => n.OnEndChainReaction());
    }

    public static void NewBestScore (int score)
    {
        Send(n => n.OnNewBestScore(score));
    }

    public static void RetrieveGameCenterScore (int score)
    {
        Send(n => n.OnRetrieveGameCenterScore(score));
    }

    public static void CurrencyUpdated ()
    {
        Send(n => n.OnCurrencyUpdated());
    }

    public static void Purchased (string productId)
    {
        Send(n => n.OnPurchased(productId));
    }

    protected virtual void OnRefresh ()
    {
    }

    protected virtual void OnDotPopped (Dot dot)
    {
    }

    protected virtual void OnEndChainReaction ()
    {
    }

    protected virtual void OnNewBestScore (int score)
    {
    }

    protected virtual void OnRetrieveGameCenterScore (int score)
    {
    }

    protected virtual void OnCurrencyUpdated ()
    {
    }

    protected virtual void OnPurchased (string productId)
    {
    }
}
