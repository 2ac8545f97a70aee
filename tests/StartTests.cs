/*
 * Runs the built game as a child process with its own save file, language and scripted input, and
 * checks the printed screens. Start sets PLAYER_PREFS and LANG for the child, writes all input,
 * then closes stdin and returns everything written to standard output. The test seeds a save,
 * plays once in French and starts again on the same file in the default language to see the
 * changes kept.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Each test starts the built example as a player would, with a save file of its own.
/// </summary>
public class StartTests
{
    public static string Start (string prefs, string input = "", string lang = "en_US.UTF-8")
    {
        ProcessStartInfo info = new ProcessStartInfo("dotnet", "Example.dll") { RedirectStandardInput = true, RedirectStandardOutput = true };
        info.WorkingDirectory = AppContext.BaseDirectory;
        info.Environment["PLAYER_PREFS"] = prefs;
        info.Environment["LANG"] = lang;
        Process process = Process.Start(info);
        process.StandardInput.Write(input);
        // Closing stdin marks the end of the script; ReadToEnd returns once the process closes its
        // output.
        process.StandardInput.Close();
        return process.StandardOutput.ReadToEnd();
    }

    [Fact]
    public void AStartShowsTheSaveInTheDeviceLanguageAndTheNextKeepsEveryChange ()
    {
        float tenMinutesAgo = (float) (DateTime.Now.ToOADate() - 43213) - 10 / 1440f;
        string prefs = Path.GetTempFileName();
        // Invariant culture writes the time with a dot as the decimal separator, whatever the test
        // machine's culture.
        File.WriteAllText(prefs, "currency=2500\nlastPlayForOfflineEarnings=" + tenMinutesAgo.ToString(CultureInfo.InvariantCulture));
        string first = Start(prefs, "tap DotCount\ntap DotHarvest\ntap IdleEarnings\n", "fr_FR.UTF-8");
        Match earned = Regex.Match(first, @"Pendant votre absence, vous avez gagné <color=#f9c802>\$([\d.]+)</color> !");
        // Ten minutes of earnings at the starting rate come to about 15; the range allows for
        // elapsed time.
        Assert.InRange(float.Parse(earned.Groups[1].Value, CultureInfo.InvariantCulture), 14.4f, 15.6f);
        Assert.StartsWith("----\nCurrency \"$2.5K\"", first);
        Assert.Contains("Title \"TOUCHEZ LE PLATEAU\nPOUR LANCER UNE RÉACTION EN CHAÎNE\"", first);
        Assert.Contains("Instruction \"Éclatez 10 points pour monter de niveau\"", first);
        Assert.Contains("DotCount\n  Cost \"$25\"\n  Stage \"31 points\"", first);
        Assert.Contains("DotHarvest\n  Cost \"$22.5\"\n  Stage \"$1.25 par point\"", first);
        Assert.Contains("IdleEarnings\n  Cost \"$22.5\"\n  Stage \"$1.94 par minute\"", first);
        Assert.DoesNotContain("GameCenter", first);
        Assert.DoesNotContain("RestorePurchases", first);
        // 2500 less the three costs (25 + 22.5 + 22.5) is 2430, and about 15 of offline earnings
        // brings it to roughly 2445, printed as 2.45K.
        Assert.Matches("Currency \"\\$2.45K\"(.|\n)*31 dots(.|\n)*1.25 per dot(.|\n)*1.94 per minute", Start(prefs));
    }
}
