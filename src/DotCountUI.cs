/// <summary>
/// Upgrade button for the number of dots. Its cost grows by a shrinking factor per purchase, and a
/// purchase adds a dot at once only while Flow reports NOTHING_DONE.
/// </summary>
public sealed class DotCountUI : StatUpgradeButton<DotCountUI>
{
    private const string SAVE_ID = "dotCount";
    
    public override int GetPriority ()
    {
        return -999;
    }

    public static int GetCount ()
    {
        return step;
    }

    protected override string saveID
    {
        get { return SAVE_ID; }
    }

    protected override void SyncTexts ()
    {
        costText.text = string.Format("${0}", cost.ToString());
        stage.text = string.Format(Translator.Translate("{0} dots"), step + 30);
    }
    
    protected override void SyncStat (int step)
    {
        if (Flow.GetState() == Flow.State.NOTHING_DONE)
        {
            Singleton<Spawner>.i.AddOneMore();   
        }
    }

    protected override unlimited CalculateNextCost (int count)
    {
        unlimited c = new unlimited(20);
        // The multiplier starts at 1.25, and its part above 1.15 shrinks 1.5% per step: count 2
        // gives 20 × 1.25 × 1.2485 ≈ 31.2.
        float x = 1.25f - 1.15f;
        
        for (int i=0 ; i<count ; i++)
        {
            c *= x + 1.15f;
            x *= .985f;
        }
        
        return c;
    }
}
