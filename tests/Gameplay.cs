/*
 * Plays the game end to end: each fact hands a script of player commands to Game.Run, which starts
 * a fresh launcher process with its own prefs file, so no state carries from one fact to the next.
 * The output comes back split at each "scene " marker: shows[0] is the event log before the first
 * screen, and each later part opens with a scene name and its object tree, followed by the events
 * logged after it.
 */
using Xunit;

/// <summary>
/// One test for each part of the game, each typed into the launcher as a player plays it.
/// </summary>
public class Gameplay
{
    [Fact]
    public void FirstLaunchSeedsDefaultsKeepsProgressAndShowsMainMenu()
    {
        // Hunting progress of 3 is saved before launch, and the loop below expects that line to
        // remain while the missing keys are written with their defaults.
        var (shows, prefs) = Game.Run("dance\nshow\n", "hLevelComplete\ti\t3\n");
        Assert.Contains("unknown command: dance", shows[0]);
        Assert.StartsWith("Menu\n  Canvas\n    MainMenu\n      Play [button]", shows[1]);
        Assert.DoesNotContain("ModeSelection", shows[1]);
        foreach (string seeded in new[] { "UserPref\ts\tPrivelin", "Cash\tf\t500", "RateUs\ts\tno", "hLevelComplete\ti\t3", "fLevelComplete\ti\t1", "hLevelSelection\ti\t1" })
        {
            Assert.Contains(seeded, prefs);
        }
    }

    [Fact]
    public void MainMenuButtonsOpenLinksAndPlayOpensModeSelection()
    {
        var (shows, _) = Game.Run("click More\nclick Rate\nclick FreeCoins\nclick Ad1\nclick Ad4\nclick Play\nshow\n");
        // The log is matched whole and in order: FreeCoins plays only the click sound, Ad1 and Ad4
        // only open a link, and Play adds the unity ad.
        Assert.Contains("tap More\nsound ButtonClick\nurl https://play.google.com/store/apps/developer?id=Example+Studio\n"
            + "tap Rate\nsound ButtonClick\nurl https://play.google.com/store/apps/details?id=com.example.sharkgame\n"
            + "tap FreeCoins\nsound ButtonClick\ntap Ad1\nurl https://play.google.com/store/apps/details?id=com.example.game1\n"
            + "tap Ad4\nurl https://play.google.com/store/apps/details?id=com.example.game4\ntap Play\nsound ButtonClick\nad unity\n", shows[0]);
        Assert.Contains("ModeSelection", shows[1]);
        Assert.DoesNotContain("MainMenu", shows[1]);
    }

    [Fact]
    public void BackKeyOpensExitPanelOnceNoClosesItYesQuits()
    {
        var (shows, _) = Game.Run("key escape\nkey escape\nshow\nclick No\nshow\nclick Yes\nkey escape\nclick Yes\nshow\n");
        // Splitting and subtracting one counts occurrences: the second escape while the panel is
        // open must not show the chartboost ad again.
        Assert.Equal(1, shows[0].Split("ad chartboost").Length - 1);
        Assert.Contains("ExitPanel", shows[1]);
        Assert.DoesNotContain("ExitPanel", shows[2]);
        // With the panel closed by No, the first Yes finds no active button; escape reopens it
        // with a fresh ad, and this Yes quits, its click sound logged after the quit line.
        Assert.EndsWith("no active button Yes\nkey escape\nad chartboost\ntap Yes\nquit\nsound ButtonClick\n", shows[2]);
        Assert.Equal(3, shows.Length);
    }

    [Fact]
    public void ModeSelectionEnablesNextOnlyOnceAModeIsPicked()
    {
        var (shows, prefs) = Game.Run("click Play\nclick Next\nshow\nclick Attack\nshow\nclick Back\nshow\nclick Play\nclick Coins\nclick Free\nclick Next\nshow\n");
        Assert.Contains("Next is not interactable", shows[0]);
        Assert.Contains("      Next [button, disabled]", shows[1]);
        Assert.Contains("      Attack [button]\n        Highlight", shows[2]);
        Assert.Contains("      HuntingImage", shows[2]);
        Assert.Contains("      Next [button]", shows[2]);
        Assert.Contains("MainMenu", shows[3]);
        Assert.DoesNotContain("ModeSelection", shows[3]);
        // Coins and then Free were picked; the highlight and the saved mode flags follow Free, the
        // later pick, and Next with it brings up the Loading bar.
        Assert.Contains("      Free [button]\n        Highlight", shows[4]);
        Assert.DoesNotContain("HuntingImage", shows[4]);
        Assert.Contains("    Loading\n      Bar", shows[4]);
        Assert.Contains("freeMode\ti\t1", prefs);
        Assert.Contains("huntingMode\ti\t0", prefs);
    }

    [Fact]
    public void LevelSelectionLocksPicksPagesAndGoesBack()
    {
        var (shows, prefs) = Game.Run("click Play\nclick Attack\nclick Next\nshow\nclick Level3\nshow\nclick Level1\nclick Left\nshow\nclick LevelBack\nshow\n", "hLevelComplete\ti\t2\n");
        // With hLevelComplete at 2 the screen opens on Level2, with Level3 locked and both
        // LevelNext and Left enabled.
        Assert.Contains("      Level2 [button]\n        Highlight", shows[1]);
        Assert.Contains("      Level3 [button]\n        Lock", shows[1]);
        Assert.Contains("      LevelNext [button]", shows[1]);
        Assert.Contains("      Left [button]", shows[1]);
        Assert.Contains("      LevelNext [button, disabled]", shows[2]);
        Assert.Contains("      Level1 [button]\n        Highlight", shows[3]);
        Assert.Contains("      LevelNext [button]", shows[3]);
        // After Level1 and then Left, Left is disabled and LevelNext usable again, and Level1 is
        // what gets saved as hLevelSelection.
        Assert.Contains("      Left [button, disabled]", shows[3]);
        Assert.Contains("hLevelSelection\ti\t1", prefs);
        Assert.DoesNotContain("LevelSelection", shows[4]);
        Assert.Contains("ModeSelection", shows[4]);
    }

    [Fact]
    public void LoadingFillsTheBarAndOpensTheSceneAtSixtyPercent()
    {
        var (shows, _) = Game.Run("click Play\nclick Attack\nclick Next\nclick LevelNext\nwait 2.5\nshow\nwait 2.4\nshow\nwait 0.2\nshow\n");
        Assert.Contains("ad admob", shows[0]);
        // At 2.5 s after LevelNext the bar is at 0.30; at 4.9 s it is at 0.50 and still in Menu;
        // at 5.1 s Level1 is up, so the switch lands between 4.9 and 5.1 s.
        Assert.Contains("    Loading\n      Bar (alpha 1.00, fill 0.30)", shows[1]);
        Assert.DoesNotContain("LevelSelection", shows[1]);
        Assert.StartsWith("Menu", shows[2]);
        Assert.Contains("fill 0.50", shows[2]);
        Assert.StartsWith("Level1", shows[3]);
    }

    [Fact]
    public void LevelStartPlacesTheChosenLevelWithItsTimerTargetAndIntro()
    {
        var (shows, _) = Game.Run(Game.Hunting + "wait 1\nshow\nclick OK\nshow\nclick Objective\nshow\n", "hLevelComplete\ti\t2\n");
        // The scene opens about 5 s after LevelNext and Game.Hunting waits 6 s, so with one more
        // second the 5:00 timer has run about 2 s, giving 4:58.
        Assert.Contains("    Time \"4:58\"", shows[1]);
        // Saved progress of 2 makes this a level with a target of 5, unlike level 1's 3; any
        // one-digit kill count passes.
        Assert.Matches("Kills \"\\d/5\"", shows[1]);
        Assert.Contains("      Intro \"Pick the", shows[1]);
        Assert.Equal(100f, Game.Position(shows[1], "rider")[0]);
        Assert.DoesNotContain("ObjectivePanel", shows[2]);
        Assert.Contains("ObjectivePanel", shows[3]);

        // Free picked while the level loads: no target and no timer, so it neither ends nor fails.
        var (free, _) = Game.Run("click Play\nclick Attack\nclick Next\nclick LevelNext\nclick Free\nwait 10\nshow\n");
        Assert.StartsWith("Level1", free[1]);
        Assert.DoesNotContain("FailPanel", free[1]);
        Assert.DoesNotContain("RateDialog", free[1]);
        // Only the log after tap Free is checked, because tapping Play in the menu already logged
        // ad unity.
        Assert.DoesNotContain("ad unity", free[0].Substring(free[0].IndexOf("tap Free")));
    }

    [Fact]
    public void RidingSteersDivesToTheFloorRisesAttacksAndIsFollowed()
    {
        var (shows, _) = Game.Run("click Play\nclick Free\nclick Next\nwait 6\nsteer 1\nwait 1\nsteer 0\nhold Down\nwait 5\nshow\nrelease\nhold Up\nwait 5\nrelease\nclick Attack\nshow\n");
        float[] deep = Game.Position(shows[1], "rider");
        Assert.True(deep[0] > 20f, "the rider turned right and swam along x");
        // After five seconds holding Down the rider must sit 1.6 to 2 above y 50.5 and report
        // speed 6.
        Assert.InRange(deep[1] - 50.5f, 1.6f, 2f);
        Assert.Equal(6f, deep[3]);
        float[] top = Game.Position(shows[2], "rider"), cam = Game.Position(shows[2], "camera");
        // Holding Up for five seconds ends at exactly y 90, and after release the speed is back to
        // 3.
        Assert.Equal(90f, top[1]);
        Assert.Equal(3f, top[3]);
        Assert.Contains("speed 3 attacking", shows[2]);
        // The camera follows about 5 above the rider and 9 to 10.5 behind along x, the axis the
        // steer turned it onto.
        Assert.InRange(cam[1] - top[1], 4.5f, 5.5f);
        Assert.InRange(top[0] - cam[0], 9f, 10.5f);
    }

    [Fact]
    public void HuntingCountsEachKindOfCatch()
    {
        var (shows, _) = Game.Run(Game.Hunting + "click OK\nwait 3\nshow\n");
        Assert.Contains("sound FishDie", shows[0]);
        Assert.Contains("sound HumanDie", shows[0]);
        Assert.Contains("sound SwimmerDie", shows[0]);
        Assert.Contains("    Kills \"3/3\"", shows[1]);
    }

    [Fact]
    public void FunCountsRingsSendsBalloonsFlyingAndKeepsItsOwnProgress()
    {
        var (shows, prefs) = Game.Run("click Play\nclick Coins\nclick Next\nclick LevelNext\nwait 6\nwait 3\nshow\nwait 3\nclick Later\n");
        Assert.Contains("sound BalloonHit", shows[0]);
        // Ring sounds are counted over both parts of the log, before and after the screen, and
        // must total exactly two.
        Assert.Equal(2, shows[0].Split("sound RingCollect").Length - 1 + shows[1].Split("sound RingCollect").Length - 1);
        Assert.Contains("    Kills \"2/2\"", shows[1]);
        Assert.Contains("Balloon flying", shows[1]);
        // Fun progress rises from its default of 1 to 2 while hunting progress keeps its default
        // of 1.
        Assert.Contains("fLevelComplete\ti\t2", prefs);
        Assert.Contains("hLevelComplete\ti\t1", prefs);
    }

    [Fact]
    public void LevelCompleteFadesAsksForRatingSavesProgressAndGoesOn()
    {
        var (shows, prefs) = Game.Run(Game.Hunting + "click OK\nwait 6\nshow\nclick Later\nshow\nclick RateButton\nclick Ad1\nclick Next\nwait 1\nshow\n");
        Assert.Contains("    RateDialog", shows[1]);
        Assert.Contains("  iTween Camera Fade (alpha 1.00", shows[1]);
        Assert.Contains("    CompletePanel", shows[2]);
        Assert.Contains("      Next [button]", shows[2]);
        Assert.DoesNotContain("RateDialog", shows[2]);
        Assert.Contains("tap RateButton\nsound ButtonClick\nurl https://play.google.com/store/apps/details?id=com.example.sharkgame\n"
            + "tap Ad1\nurl https://play.google.com/store/apps/details?id=com.example.game1\ntap Next\nsound ButtonClick\nad chartboost", shows[2]);
        Assert.StartsWith("Menu", shows[3]);
        // Next returns to Menu with Level2, just unlocked, highlighted, and the new progress and
        // selection are both saved as 2.
        Assert.Contains("      Level2 [button]\n        Highlight", shows[3]);
        Assert.Contains("hLevelComplete\ti\t2", prefs);
        Assert.Contains("hLevelSelection\ti\t2", prefs);

        // Circling below the targets until 3 s are left, then rising into them: the win stops the timer.
        var (late, _) = Game.Run("click Play\nclick Attack\nclick Next\nclick LevelNext\nwait 5.1\nhold Down\nwait 0.2\nrelease\nsteer 1\nwait 296\nsteer 0\nhold Up\nwait 0.2\nrelease\nwait 6\nshow\nclick Later\nshow\n");
        Assert.Contains("    Kills \"3/3\"", late[1]);
        // The rise comes about 301 s after LevelNext, with only a few seconds of the timer left,
        // and the final 6 s wait outlasts them, so no FailPanel means the win halted the
        // countdown.
        Assert.DoesNotContain("FailPanel", late[1]);
        Assert.Contains("    RateDialog", late[1]);
        Assert.Contains("    CompletePanel", late[2]);
        Assert.DoesNotContain("FailPanel", late[2]);
    }

    [Fact]
    public void LevelFailsWhenTheTimerRunsOutThenRestartsOrGoesToMenu()
    {
        string dive = "hold Down\nwait 1\nrelease\n";
        // Each dive first takes the rider below the targets, as in the late-win run, so the 300 s
        // timer rather than a win ends the level.
        var (shows, _) = Game.Run(Game.Hunting + dive + "wait 300\nshow\nclick FailRestart\nwait 1\nshow\n" + dive + "wait 300\nclick FailMenu\nwait 1\nshow\n");
        Assert.Contains("    Time \"0:0\"", shows[1]);
        Assert.Contains("    FailPanel", shows[1]);
        // Counting from the first release leaves out the Play tap's ad; the 300 s wait up to the
        // fail screen must log ad unity exactly once.
        Assert.Equal(1, shows[0].Substring(shows[0].IndexOf("release")).Split("ad unity").Length - 1);
        Assert.StartsWith("Level1", shows[2]);
        // FailRestart reloads level 1 with a fresh timer, 4:59 after one second.
        Assert.Contains("    Time \"4:59\"", shows[2]);
        Assert.DoesNotContain("FailPanel", shows[2]);
        Assert.StartsWith("Menu", shows[3]);
    }

    [Fact]
    public void PauseFreezesTheLevelMutesMusicAndResumesRestartsOrLeaves()
    {
        var (shows, _) = Game.Run(Game.Hunting + "click Pause\nshow\nwait 10\nshow\nclick Resume\nshow\nclick Pause\nclick Restart\nwait 1\nshow\nclick Pause\nclick Menu\nwait 1\nshow\n");
        Assert.Contains("ad adcolony", shows[0]);
        Assert.Contains("    PausePanel", shows[1]);
        Assert.Contains("music volume 0", shows[1]);
        Assert.InRange(Game.Position(shows[2], "rider")[2] - Game.Position(shows[1], "rider")[2], 0f, 0.05f);
        Assert.DoesNotContain("PausePanel", shows[3]);
        Assert.Contains("music volume 1", shows[3]);
        // This part also spans the Pause and Restart clicks after Resume, so the startapp ad is
        // not tied to one of them.
        Assert.Contains("ad startapp", shows[3]);
        Assert.StartsWith("Level1", shows[4]);
        Assert.Contains("    Time \"4:59\"", shows[4]);
        Assert.StartsWith("Menu", shows[5]);
    }

    [Fact]
    public void FreeModeHitsTargetsAndPausesResumesRestartsAndLeaves()
    {
        var (shows, _) = Game.Run("click Play\nclick Free\nclick Next\nwait 16\nshow\nclick Pause\nwait 5\nshow\nclick Resume\nclick Pause\nclick Restart\nwait 1\nshow\nclick Pause\nclick Menu\nwait 1\nshow\n");
        foreach (string sound in new[] { "FishDie", "HumanDie", "SwimmerDie", "RingCollect", "BalloonHit" })
        {
            Assert.Contains("sound " + sound, shows[0]);
        }
        Assert.StartsWith("FreeMode", shows[1]);
        Assert.Contains("Balloon flying", shows[1]);
        Assert.Contains("    PausePanel", shows[2]);
        Assert.InRange(Game.Position(shows[2], "rider")[2] - Game.Position(shows[1], "rider")[2], 0f, 0.11f);
        Assert.StartsWith("FreeMode", shows[3]);
        Assert.DoesNotContain("PausePanel", shows[3]);
        Assert.True(Game.Position(shows[3], "rider")[2] > 2f, "the restarted scene runs");
        Assert.StartsWith("Menu", shows[4]);
    }

    [Fact]
    public void SoundsPlayForButtonsCatchesTextAndCompleteAndMusicMutesOnPause()
    {
        var (shows, _) = Game.Run(Game.Hunting + "wait 2\nclick Pause\nshow\nclick Resume\nshow\nwait 4\nclick Never\n");
        Assert.Contains("sound FishDie", shows[0]);
        Assert.Contains("sound textSound", shows[0]);
        Assert.Contains("tap Pause\nsound ButtonClick", shows[0]);
        Assert.Contains("music volume 0", shows[1]);
        Assert.Contains("music volume 1", shows[2]);
        Assert.Contains("tap Never\nsound LevelCompleteSound", shows[2]);
    }

    [Fact]
    public void CameraFadeTakesTheBlackImageFromOpaqueToClear()
    {
        var (shows, _) = Game.Run("click Play\nclick Attack\nclick Next\nclick LevelNext\nwait 5.2\nshow\nwait 1\nshow\n");
        float alpha = float.Parse(System.Text.RegularExpressions.Regex.Match(shows[1], @"FadeImage \(alpha ([\d.]+)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
        // About 0.2 s after Level1 opens, the fade image must be partly clear, between 0.6 and
        // 0.95 alpha, and a second later it is gone from the tree.
        Assert.InRange(alpha, 0.6f, 0.95f);
        Assert.DoesNotContain("FadeImage", shows[2]);
    }
}
