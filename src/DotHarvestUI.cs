/// <summary>
/// Upgrade button for the money each popped dot pays. SyncStat rebuilds that amount from 1 as 1.25
/// to the power of the purchase count, and GetHarvest exposes it.
/// </summary>
public sealed class DotHarvestUI : StatUpgradeButton<DotHarvestUI>
{
    private const string SAVE_ID = "dotHarvest";

    private static unlimited harvest;
    
    public static unlimited GetHarvest ()
    {
        return harvest;
    }

    protected override string saveID
    {
        get { return SAVE_ID; }
    }

    protected override void SyncTexts ()
    {
        costText.text = string.Format("${0}", cost.ToString());
        stage.text = string.Format(Translator.Translate("${0} per dot"), harvest.ToString());
    }

    protected override unlimited CalculateNextCost (int count)
    {
        unlimited c = new unlimited(15);
        // The first multiplier is 1.5, and its excess over 1.25 shrinks 4.5% per step: count 2
        // gives 15 × 1.5 × 1.48875 ≈ 33.5.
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
        harvest = new unlimited(1);
        
        for (int i=0 ; i<count ; i++)
        {
            harvest *= 1.25f;
        }
    }
}
