/*
 * Plays the start screen, the single game with its end menu, and the sound toggle by clicking
 * scene objects, then checks labels, which AudioSource fields are playing, stick state and saved
 * values, including what survives Restart.
 */
using System.Linq;
using RenbeDor;
using UnityEngine;
using Xunit;

/// <summary>
/// The start, the single game with its menus, and sound, through the scene as the start builds it.
/// </summary>
public class SingleGameTests : Play
{
    [Fact]
    public void StartShowsTheMainMenuPlaysMusicShowsTheBannerAndConnects()
    {
        // The whole start is captured so lines printed by the ad components can be checked.
        string printed = Output(() => Restart());

        Assert.True(Shows("single") && Shows("arcade") && Shows("complete") && Shows("pickaloser"));
        Assert.False(Shows("stick1") || Shows("exit"));
        Assert.Equal("sound on", SoundManager.Instance.onOffSound.sprite.name);
        Assert.True(Playing("background"));
        Assert.Contains("BannerView banner-unit shows", printed);
        Assert.Contains("HandleInterstitialLoaded", printed);
        Assert.Equal(RenbeDorSettings.GameId, RenbeDorContext.appId);
        Assert.True(ConnectionManager.Instance.isStarted);
    }

    [Fact]
    public void ACleanPickScoresFloatsThePointsLiftsTheStickAndKeepsTheBest()
    {
        Click("single");
        Wait(1);
        Assert.Equal("Score: 0", Text("score"));
        Mikado stick = Clean();
        // Leaving the stick between press and release cancels the pick, so it is not moved.
        Send(stick.name, "OnMouseDown");
        Send(stick.name, "OnMouseExit");
        Send(stick.name, "OnMouseUp");
        Assert.False(Moved(stick));

        Click(stick.name);
        Assert.Equal("Score: " + stick.point, Text("score"));
        Assert.Equal("Best: " + stick.point, Text("best"));
        Assert.Equal("+" + stick.point, Text("scoretext(Clone)"));
        Assert.True(Playing("move"));
        // After 2.5 s the stick has been lifted above y 100 and switched off, and the floating
        // points are gone.
        Wait(2.5f);
        Assert.False(stick.gameObject.activeSelf);
        Assert.True(stick.transform.position.y > 100);
        Assert.False(Shows("scoretext(Clone)"));

        Restart();
        Click("single");
        Wait(1);
        Assert.Equal("Best: " + stick.point, Text("best"));
    }

    [Fact]
    public void ThirtyOneCleanPicksDealANewPileAndKeepTheScore()
    {
        Click("single");
        Wait(1);
        for (int i = 0; i < GameContext.NUM_MIKADOS; i++) Click(Clean().name);
        Wait(1);

        // Clearing the whole pile sums every stick's points to 150, and the sticks are back,
        // active and unmoved, as a new pile.
        Assert.Equal("Score: 150", Text("score"));
        Assert.All(Sticks, stick => Assert.True(stick.gameObject.activeInHierarchy && !Moved(stick)));
    }

    [Fact]
    public void ACoveredPickCarriesTheOthersAwayAndLosesThenTheEndMenuRestartsOrLeaves()
    {
        Click("single");
        Wait(1);
        // Taking the stick with the most on it makes sure the losing pick carries others with it.
        Mikado covered = Sticks.OrderByDescending(stick => Above(stick).Length).First();
        Mikado[] above = Above(covered);
        Click(covered.name);

        Assert.Equal("YOU LOSE", Text("tooltip"));
        Assert.True(Shows("playagain") && Shows("selectagame"));
        Assert.True(Playing("gameover"));
        Assert.All(above, stick => Assert.True(Moved(stick)));

        Click("playagain");
        Wait(1);
        Assert.False(Shows("playagain"));
        Assert.Equal("Score: 0", Text("score"));
        Assert.All(Sticks, stick => Assert.False(Moved(stick)));

        // Losing again, then going back to the menu: a stick click there must not move it.
        Click(Covered().name);
        Click("selectagame");
        Assert.True(Shows("single"));
        Mikado clean = Clean();
        Click(clean.name);
        Assert.False(Moved(clean));
    }

    [Fact]
    public void ExitReturnsToTheMainMenu()
    {
        Click("single");
        Wait(1);
        Click("exit");

        Assert.True(Shows("single"));
        Assert.False(Shows("exit") || Shows("score"));
    }

    [Fact]
    public void TheSoundButtonSilencesTheGameAndIsKept()
    {
        // The off state silences the background and later effects, and is still off after Restart.
        Click("sound");
        Assert.Equal("sound off", SoundManager.Instance.onOffSound.sprite.name);
        Assert.False(Playing("background"));

        Click("single");
        Wait(1);
        Click(Clean().name);
        Assert.False(Playing("move"));

        Restart();
        Assert.Equal("sound off", SoundManager.Instance.onOffSound.sprite.name);
        Assert.False(Playing("background"));
    }
}
