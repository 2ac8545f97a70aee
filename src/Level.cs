public static class Level
{
    private const string SAVE_ID = "level";

    public static int GetGoal ()
    {
        return 10 + 5 * Data.LoadInt(SAVE_ID, 0);
    }

    public static bool IsLevelUp ()
    {
        return Flow.GetChainReaction().score >= GetGoal();
    }

    public static void LevelUp ()
    {
        Data.SaveInt(SAVE_ID, Data.LoadInt(SAVE_ID, 0) + 1);
    }
}
