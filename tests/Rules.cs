/*
 * Drives the game through Game.Run with scripted clicks and waits, optionally seeded with saved
 * preferences, and then checks the returned screen dumps and saved preferences.
 */
using Xunit;

/// <summary>
/// The rules that level completion rests on: when progress advances, the last level, and
/// the rate dialog.
/// </summary>
public class Rules
{
    [Fact]
    public void ProgressAdvancesOnlyOnTheHighestUnlockedLevelAndStopsAtTen()
    {
        // Stored progress starts at 3, and replaying level 1 to completion leaves it at 3.
        var (_, replayed) = Game.Run("click Play\nclick Attack\nclick Next\nclick Level1\nclick LevelNext\nwait 6\nwait 6\nclick Later\n", "hLevelComplete\ti\t3\n");
        Assert.Contains("hLevelComplete\ti\t3", replayed);
        Assert.Contains("hLevelSelection\ti\t1", replayed);

        // Progress starts at the cap of 10 with the rating already recorded, so the completion
        // screen appears without the rate dialog and progress stays at 10.
        var (shows, last) = Game.Run(Game.Hunting + "wait 20\nshow\n", "hLevelComplete\ti\t10\nRateUs\ts\tyes\n");
        Assert.Contains("    Kills \"16/16\"", shows[1]);
        Assert.Contains("    CompletePanel\n      Title \"Level complete\"\n      RateButton", shows[1]);
        Assert.DoesNotContain("RateDialog", shows[1]);
        Assert.Contains("hLevelComplete\ti\t10", last);
    }

    [Fact]
    public void RateOpensTheStoreCompletesTheLevelAndIsNotAskedAgain()
    {
        // Dumps are taken right after Rate, one wait later, and after the next level.
        var (shows, prefs) = Game.Run(Game.Hunting + "wait 6\nclick Rate\nshow\nwait 1\nshow\nclick Next\nclick LevelNext\nwait 6\nwait 8\nshow\n");
        Assert.Contains("tap Rate\nurl https://play.google.com/store/apps/details?id=com.example.sharkgame", shows[0]);
        Assert.DoesNotContain("CompletePanel", shows[1]);
        Assert.Contains("    CompletePanel", shows[2]);
        Assert.DoesNotContain("RateDialog", shows[2]);
        Assert.Contains("    Kills \"5/5\"", shows[3]);
        Assert.Contains("    CompletePanel", shows[3]);
        Assert.DoesNotContain("RateDialog", shows[3]);
        // The saved preferences keep the rating flag, so the dialog is not asked again.
        Assert.Contains("RateUs\ts\tyes", prefs);
        Assert.Contains("hLevelComplete\ti\t3", prefs);
    }
}
