/*
 * Plays arcade, complete and pick-a-loser by clicking menu objects and sticks, then reads GUIText
 * labels, saved prefs and GameContext statics after fixed waits. Clean and Covered choose sticks
 * whose outcome is known, a clean pick scoring and a covered one ending the turn or the game, so
 * each step's result can be asserted.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The arcade, complete and pick-a-loser games, through the scene as the start builds it.
/// </summary>
public class ModeTests : Play
{
    [Fact]
    public void ArcadeCountsDownFromTheFirstPickCarriesTimeToANewPileAndEndsAtZero()
    {
        Click("arcade");
        Wait(1);
        // A full second has passed yet the clock still reads 31: the countdown waits for the first
        // pick.
        Assert.Equal("Time: 31", Text("arcadetime"));
        Mikado first = Clean();
        Click(first.name);
        Wait(1);
        Assert.Equal("Score: " + first.point, Text("arcadescore"));
        Assert.Equal(first.point, PlayerPrefs.GetInt(GameContext.PREF_BEST_SCORE_ARCADE));
        Assert.StartsWith("Time: 29.", Text("arcadetime"));

        // Clearing every stick deals a new pile with the time left carried over, and the next
        // pick, one frame long, leaves the clock within 0.1 s.
        for (int i = 1; i < GameContext.NUM_MIKADOS; i++) Click(Clean().name);
        Wait(1);
        Assert.All(Sticks, stick => Assert.False(Moved(stick)));
        float left = GameContext.curDownTime;
        Assert.InRange(left, 28f, 30f);
        Click(Clean().name);
        Assert.Equal(left, GameContext.curDownTime, 1);

        Wait(30);
        Assert.Equal("END", Text("tooltip"));
        Assert.Equal("Time: 0.00", Text("arcadetime"));
        Assert.True(Shows("playagain") && GameContext.isFreezeGame);
        int best = GameContext.scoreArcade;
        // Prefs survive Restart, since only the constructor deletes them, so the arcade best shows
        // again.
        Restart();
        Click("arcade");
        Wait(1);
        Assert.Equal("Best: " + best, Text("arcadebest"));
    }

    /// <summary>
    /// Sorted so the check does not depend on the order the labels were made.
    /// </summary>
    static string[] ScoreLines() =>
        Engine.objects.Where(o => o.name == "playerscore(Clone)" && o.activeInHierarchy).Select(o => o.GetComponent<GUIText>().text).OrderBy(text => text).ToArray();

    [Fact]
    public void CompleteTakesTurnsByMissOrTimerForThreeRoundsThenEnds()
    {
        Click("complete");
        Assert.True(Shows("two") && Shows("three") && Shows("four"));
        Click("two");
        Wait(1);
        Assert.Equal(new[] { "1. 0", "2. 0" }, ScoreLines());
        Assert.Equal("Time: 31.00", Text("completetime"));

        Mikado clean = Clean();
        Click(clean.name);
        Wait(1);
        Assert.Equal(new[] { "1. " + clean.point, "2. 0" }, ScoreLines());
        Assert.StartsWith("Time: 29.", Text("completetime"));
        // A covered pick ends player 1's turn at once.
        Click(Covered().name);
        Assert.Equal("FIRST ROUND OF PLAYER 2", Text("tooltip"));
        Click("next");
        Assert.Equal("Time: 31.00", Text("completetime"));

        while (GameContext.numMoved < GameContext.NUM_MIKADOS) Click(Clean().name);
        Wait(1);
        Assert.All(Sticks, stick => Assert.False(Moved(stick)));

        string[] turns = { "SECOND ROUND OF PLAYER 1", "SECOND ROUND OF PLAYER 2", "LAST ROUND OF PLAYER 1", "LAST ROUND OF PLAYER 2" };
        foreach (string turn in turns)
        {
            // After one clean pick, 32 s lets the 31 s clock run out and pass the turn; the rounds
            // go player 1 then player 2, three times.
            Click(Clean().name);
            Wait(32);
            Assert.Equal(turn, Text("tooltip"));
            Assert.True(Shows("next"));
            Click("next");
        }
        Click(Covered().name);
        Assert.Equal("END", Text("tooltip"));
        Assert.True(Shows("playagain"));

        Click("playagain");
        Wait(1);
        Assert.Equal(new[] { "1. 0", "2. 0" }, ScoreLines());
    }

    [Fact]
    public void PickALoserShowsNextPlayerOnEveryReleaseAndMovingTheTwentyLoses()
    {
        Click("pickaloser");
        Wait(1);
        Assert.False(Shows("score") || Shows("arcadetime"));
        Mikado twenty = Sticks.Single(stick => stick.point == 20);
        Mikado clean = Clean(twenty);
        Click(clean.name);
        Assert.Equal("NEXT PLAYER", Text("tooltip"));
        Assert.False(Shows("playagain"));

        // Picks an unmoved stick lying under the twenty if one exists, else the twenty itself;
        // either way the twenty moves and the player loses.
        Click((Sticks.FirstOrDefault(stick => !Moved(stick) && Above(stick).Contains(twenty)) ?? twenty).name);
        Assert.True(Moved(twenty));
        Assert.Equal("YOU LOSE", Text("tooltip"));
        Assert.True(Shows("playagain"));
    }
}
