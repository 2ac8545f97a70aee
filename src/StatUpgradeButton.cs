using UnityEngine.UI;

public abstract class StatUpgradeButton<T> : SingletonButton<T> where T : StatUpgradeButton<T>
{
    protected static int step;

    protected Text costText;
    protected Text stage;
    protected unlimited cost;

    protected abstract string saveID { get; }

    protected abstract void SyncTexts ();
    protected abstract void SyncStat (int step);
    protected abstract unlimited CalculateNextCost (int count);

    protected override void Awake ()
    {
        base.Awake();
        costText = transform.GetChild(0).GetComponent<Text>();
        stage = transform.GetChild(1).GetComponent<Text>();
        step = Data.LoadInt(saveID, 0);
        SyncStat(step);
        cost = CalculateNextCost(step);
        SyncTexts();
    }

    void Start ()
    {
        OnCurrencyUpdated();
    }

    protected override void OnClick ()
    {
        Currency.Consume(cost);
        step++;
        Data.SaveInt(saveID, step);
        SyncStat(step);
        cost = CalculateNextCost(step);
        SyncTexts();
        OnCurrencyUpdated();
    }

    protected override void OnCurrencyUpdated ()
    {
        button.interactable = Currency.Get() >= cost;
    }
}
