/// <summary>
/// Upgrade button for offline income. SyncStat rebuilds the per-minute rate that
/// IdleEarningsOverlay multiplies by the minutes away, and costs follow the same curve as
/// DotHarvestUI.
/// </summary>
public sealed class IdleEarningsUI : StatUpgradeButton<IdleEarningsUI>
{
    private const string SAVE_ID = "earningsByMinute";
    
    private static unlimited earningsByMinute;

    protected override string saveID
    {
        get { return SAVE_ID; }
    }

    public static unlimited GetEarningsByMinute ()
    {
        return earningsByMinute;
    }

    protected override void SyncTexts ()
    {
        costText.text = string.Format("${0}", cost.ToString());
        stage.text = string.Format(Translator.Translate("${0} per minute"), earningsByMinute.ToString());
    }

    protected override unlimited CalculateNextCost (int count)
    {
        unlimited c = new unlimited(15);
        float x = .25f;
        
        for (int i=0 ; i<count ; i++)
        {
            c *= x + 1.25f;
            x *= .955f;
        }
        
        return c;
    }

    protected override void SyncStat (int count)
    {
        // Rebuilt from the base each time, so the result depends only on count: count 2 gives 1.5
        // × 1.6641 ≈ 2.50 per minute.
        earningsByMinute = new unlimited(1.5f);
        
        for (int i=0 ; i<count ; i++)
        {
            earningsByMinute *= 1.29f;
        }
    }
}
