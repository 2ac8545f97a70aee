public static class Flow
{
    public enum State { NOTHING_DONE, CHAIN_REACTION, RECAP }

    // RECAP until the first round, so that a loaded dot count adds no dot.
    private static State state = State.RECAP;
    private static ChainReaction chainReaction = new ChainReaction();

    public static State GetState ()
    {
        return state;
    }

    public static ChainReaction GetChainReaction ()
    {
        return chainReaction;
    }

    public static void NewRound ()
    {
        if (Level.IsLevelUp()) Level.LevelUp();
        state = State.NOTHING_DONE;
        chainReaction = new ChainReaction();
        Neuron.Refresh();
    }

    public static void StartChainReaction ()
    {
        state = State.CHAIN_REACTION;
    }

    public static void Pop (Dot dot)
    {
        chainReaction.score++;
        Currency.Add(DotHarvestUI.GetHarvest());
        Neuron.DotPopped(dot);
    }

    public static void EndChainReaction ()
    {
        state = State.RECAP;
        Neuron.EndChainReaction();
        if (Singleton<Spawner>.i.transform.childCount == 0) Singleton<BoardCleaned>.i.Play();
        else Singleton<RecapBoard>.i.Show();
    }
}

public class ChainReaction
{
    public int score;
}
