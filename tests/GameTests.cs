/*
 * Drives one loaded scene through text commands and checks the printed screen text and saved
 * values after each step. The static constructor points PLAYER_PREFS at a fresh temp file, loads
 * the scene and keeps its first screen in start, so every test shares one scene and one save file,
 * and several tests restore what they change, such as the balance. NewRound moves past any recap
 * to a fresh round, Place arranges the Board's dots for a chain, and Part turns a score into the
 * gauge fraction the screen prints.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// One scene for the class; each test compares before and after.
public class GameTests
{
    private static readonly string start;

    static GameTests ()
    {
        // Set before Scene.Load so the save path is in place when the scene starts; the premium
        // test later hands this same path to a separate start.
        Environment.SetEnvironmentVariable("PLAYER_PREFS", Path.GetTempFileName());
        Scene.Load();
        // Kept so the currency test checks the screen from before any test changes the balance,
        // whatever order the tests run in.
        start = Scene.Command("wait 0");
    }

    private static Transform Board
    {
        // Looked up on each access, so tests always see the current child count after dots are
        // added or removed.
        get { return Scene.Find("Board").transform; }
    }

    private static string NewRound ()
    {
        Scene.Command("wait 1.2");
        // At the recap, tapping RecapBoard starts the next round; otherwise a zero wait just
        // returns the screen, which the gauge test checks.
        return Scene.Command(Flow.GetState() == Flow.State.RECAP ? "tap RecapBoard" : "wait 0");
    }

    // n dots in a row from the spot, 0.1 apart, for a chain; the others in the opposite corner.
    private static void Place (int n, float x, float y)
    {
        for (int c = 0; c < Board.childCount; c++)
        {
            // With n = 3 at (.1, .1) the dots go to (.1, .1), (.2, .1) and (.3, .1), and all
            // others to (.9, .9), so a tap at 0.1 0.1 chains three and a tap at 0.9 0.9 reaches
            // the rest.
            Board.GetChild(c).GetComponent<Dot>().position = c < n ? new Vector2(x + .1f * c, y) : new Vector2(1 - x, 1 - y);
        }
    }

    private static string Part (int n)
    {
        // Clamped to 0..1 and printed with two decimals in invariant culture to match the screen
        // text; a score of 12 against a goal of 10 gives 1.2, printed as "1.00".
        return Mathf.Clamp01(n / (float) Level.GetGoal()).ToString("0.00", CultureInfo.InvariantCulture);
    }

    [Fact]
    public void UnlimitedNormalisesSubtractsComparesAndFormats ()
    {
        // One at exponent 2 minus one at exponent 1 gives 999K, so each exponent step is a factor
        // of 1000 and the result normalises down a step.
        Assert.Equal("999K", (new unlimited(1, 2) - new unlimited(1, 1)).ToString());
        Assert.Equal("500", (new unlimited(1, 1) - new unlimited(500)).ToString());
        Assert.Equal("1.5T", (new unlimited(1, 4) * 1.5f).ToString());
        // A mantissa of 1000 carries into the next exponent, which prints with the suffix ab.
        Assert.Equal("1ab", new unlimited(1000, 5).ToString());
        Assert.True(new unlimited(1, 1) >= new unlimited(999));
        Assert.False(new unlimited(999) >= new unlimited(1, 1));
    }

    [Fact]
    public void CurrencyStartsAt888888AndItsTapOpensTheUAPageInADebugBuild ()
    {
        Assert.StartsWith("----\nCurrency \"$888.89K\"", start);
        Assert.Contains("UAPage\n  Text", Scene.Command("tap Currency"));
    }

    [Fact]
    public void DotCountAddsADotBeforeTheFirstTapOnlyAndNeedsTheMoney ()
    {
        NewRound();
        int dots = Board.childCount, count = DotCountUI.GetCount();
        unlimited balance = Currency.Get();
        Scene.Command("tap DotCount");
        // Before the round's first Board tap, a purchase adds its dot at once; after that tap the
        // count stays.
        Assert.Equal(dots + 1, Board.childCount);
        Scene.Command("tap Board");
        dots = Board.childCount;
        Scene.Command("tap DotCount");
        Assert.Equal(dots, Board.childCount);

        Currency.Set(new unlimited(1));
        Assert.Contains("DotCount greyed", Scene.Command("tap DotCount"));
        // Only the two paid purchases raise the saved dotCount; the greyed tap at a balance of 1
        // adds nothing.
        Assert.Equal(count + 2, Data.LoadInt("dotCount", 0));
        // Restored so later tests in the shared scene keep their money.
        Currency.Set(balance);
    }

    [Fact]
    public void ARoundPaysEachDotOfItsChainThenTheRecapBoardStartsTheNext ()
    {
        NewRound();
        Scene.Command("tap DotHarvest");
        unlimited balance = Currency.Get();
        int dots = Board.childCount;
        Place(3, .1f, .1f);
        // Each of the three chained dots pays the current harvest value.
        Assert.Contains("Currency \"$" + (balance + DotHarvestUI.GetHarvest() * 3) + "\"", Scene.Command("tap Board 0.1 0.1"));
        Assert.Contains("Board " + (dots - 3) + " dots\nRecapBoard\n", Scene.Command("tap Board 0.9 0.9"));
        // The new board holds 30 dots plus the bought dot count.
        Assert.Contains("Board " + (30 + DotCountUI.GetCount()) + " dots\nRecapBoard hidden", Scene.Command("tap RecapBoard"));
    }

    [Fact]
    public void GaugeFollowsTheChainAndKeepsTheBestScore ()
    {
        NewRound();
        while (Board.childCount <= Jauge.GetBestScore()) Scene.Command("tap DotCount");
        int n = Board.childCount;
        // All n dots sit in one row around the centre, so one tap chains every dot and sets a new
        // best.
        Place(n, .5f, .5f);
        Assert.Contains("Fill #00b1e5", Scene.Command("tap Board"));
        Assert.Equal(n, Data.LoadInt("bestScore", 0));
        Assert.Contains("Fill #00b1e5 fill " + Part(n), Scene.Command("wait 1"));

        Assert.Contains("Fill #d95d10", NewRound());
        // A Game Center score below the local best leaves it at n; a higher one replaces it.
        Neuron.RetrieveGameCenterScore(n - 1);
        Assert.Contains("Score \"0\"\n  BestScoreBox at " + Part(n) + "\n    BestScore \"" + n + "\"", Scene.Command("wait 0"));
        Neuron.RetrieveGameCenterScore(n + 1);
        Assert.Contains("BestScore \"" + (n + 1) + "\"", Scene.Command("wait 0"));
    }

    [Fact]
    public void ReachingTheGoalPlaysLevelUpHalfASecondLaterAndRaisesTheGoal ()
    {
        NewRound();
        int goal = Level.GetGoal();
        while (Board.childCount <= goal) Scene.Command("tap DotCount");
        Place(goal, .1f, .1f);
        // LevelUp shows at once but only plays after half a second, and the raised goal is shown
        // once the recap is tapped.
        Assert.Contains("LevelUp\n", Scene.Command("tap Board 0.1 0.1"));
        Assert.Contains("LevelUp playing", Scene.Command("wait 0.5"));
        Assert.Contains("Goal \"" + (goal + 5) + "\"", Scene.Command("tap RecapBoard"));
    }

    [Fact]
    public void ClearingTheBoardPlaysBoardCleanedThenShowsTheRecapOnce ()
    {
        NewRound();
        Place(Board.childCount, .5f, .5f);
        // Clearing every dot keeps the recap hidden at first; it appears a second later.
        Assert.Contains("BoardCleaned playing\nBoard 0 dots\nRecapBoard hidden", Scene.Command("tap Board"));
        Assert.Contains("RecapBoard\n", Scene.Command("wait 1"));
        Scene.Command("tap RecapBoard");
        // Once dismissed, the recap does not come back after another wait.
        Assert.Contains("RecapBoard hidden", Scene.Command("wait 1"));
    }

    [Fact]
    public void OfflineEarningsAreCollectedOnceOrTwiceAfterAVideo ()
    {
        TextWriter stdout = Console.Out;
        StringWriter output = new StringWriter();
        // The current OA date, shifted by a fixed offset, less ten minutes as a fraction of a day
        // (10 / 1440), in the form saved as lastPlayForOfflineEarnings.
        float tenMinutesAgo = (float) (DateTime.Now.ToOADate() - 43213) - 10 / 1440f;
        Currency.Set(new unlimited(0));
        Data.SaveFloat("lastPlayForOfflineEarnings", tenMinutesAgo);
        // Unpausing with a time ten minutes old opens the offline overlay; CollectX2 is greyed on
        // the first screen and enabled after a zero wait.
        Engine.Pause(false);
        Assert.Contains("CollectX2 greyed #828080", Scene.Screen());
        Assert.Contains("CollectX2 #ffffff", Scene.Command("wait 0"));
        Assert.Null(Scene.Find("Spinner"));
        unlimited earned = IdleEarningsUI.GetEarningsByMinute() * 10;
        // Console output is captured only around this tap, so the analytics line can be checked.
        Console.SetOut(output);
        Assert.Contains("IdleEarningsOverlay hidden", Scene.Command("tap CollectX2"));
        Console.SetOut(stdout);
        Assert.Contains("Analytics: Reward:Offline X2", output.ToString());
        // The balance started at 0, so a doubled collection lands within about 5% of twice the
        // ten-minute earnings.
        Assert.InRange(Currency.Get().value, earned.value * 1.9f, earned.value * 2.1f);

        Data.SaveFloat("lastPlayForOfflineEarnings", tenMinutesAgo);
        Scene.Command("resume");
        Scene.Command("tap Collect");
        // A plain collect adds one more share, so the total sits near three times the earnings.
        Assert.InRange(Currency.Get().value, earned.value * 2.8f, earned.value * 3.2f);

        // While nothing is pending the time is saved every 60 fixed frames.
        Data.SaveFloat("lastPlayForOfflineEarnings", tenMinutesAgo);
        Scene.Command("wait 1.3");
        // By now the saved time has been refreshed, so resuming shows no overlay.
        Assert.Contains("IdleEarningsOverlay hidden", Scene.Command("resume"));
        Currency.Set(new unlimited(888888));
    }

    [Fact]
    public void PremiumWaitsForTheStoreAndOnlyAPaidPurchaseIsBought ()
    {
        Assert.Contains("Desc \"...\"", Scene.Command("wait 0"));
        VoodooSauce.Initialize();
        Assert.Contains("Desc \"$2.99\"", Scene.Command("tap Premium"));
        // Reset right after the tap so later tests see an unpaid store.
        VoodooSauce.paid = true;
        string screen = Scene.Command("tap Premium");
        VoodooSauce.paid = false;
        Assert.Contains("Premium greyed #828080\n  Light #b7b7b7\n  Title \"Premium: no ads\"\n  Desc \"Bought\"", screen);
        Assert.DoesNotContain("[banner]", screen);
        // A separate start with the same save file shows Premium as bought, so the purchase was
        // saved.
        Assert.Contains("Desc \"Bought\"", StartTests.Start(Environment.GetEnvironmentVariable("PLAYER_PREFS")));
    }

    [Fact]
    public void VibrationsSwitchAndStaySaved ()
    {
        Assert.Contains("OnIcon off\n  OffIcon #ffffff\n  State \"OFF\"", Scene.Command("tap Vibrations"));
        // The default of 1 would be returned if nothing were saved, so 0 proves the OFF state was
        // stored.
        Assert.Equal(0, Data.LoadInt("vibrations", 1));
        Assert.Contains("OnIcon #ffffff\n  OffIcon off\n  State \"ON\"", Scene.Command("tap Vibrations"));
    }
}
