/*
 * Builds server frames with Server.Encode under the code CODE and hands them to a ByteBuffer, or
 * sends them over a loopback socket, then checks the messages queued in RenbeDorContext.listMI and
 * what the following frames draw, print or store. The helpers chain: Feed parses and runs frames,
 * Drawn finds an item by its GUI.drawn description, Tap clicks its centre, and Until keeps
 * stepping in real time for results such as socket data and loaded images.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using RenbeDor;
using UnityEngine;
using Xunit;

/// <summary>
/// The client library's jobs: server frames go through ByteBuffer, MessageFactory and RenbeDorContext.listMI, and
/// RenbeDorMain.Update runs them in the scene the start builds.
/// </summary>
public class ClientTests : Play
{
    /// <summary>
    /// Feed and Frame share this code: frames are encoded with it and the client decodes with
    /// validationCode, so the two must match.
    /// </summary>
    const int CODE = 0x5A;
    /// <summary>
    /// A file URL to a bundled sprite, so image tasks load from disk.
    /// </summary>
    static readonly string image = "file://" + Path.Combine(AppContext.BaseDirectory, "Resources/RenbeDor/Sprites/PopupMessage/ok.png");

    /// <summary>
    /// Hands the frames to the client's buffer in one read, then runs frames until the messages have run.
    /// </summary>
    static void Feed(params byte[][] frames)
    {
        // Set before parsing, because the buffer decodes with it; the frames are joined into one
        // array so a single read holds several.
        ConnectionManager.Instance.validationCode = CODE;
        new ByteBuffer(65000).add(frames.SelectMany(frame => frame).ToArray());
        Wait(0.2f);
    }

    static byte[] Frame(int tag, params object[] fields) => Server.Encode(CODE, tag, 0, fields);

    /// <summary>
    /// Nullable so that nothing drawn gives null rather than an empty Rect; the first match wins.
    /// </summary>
    static Rect? Drawn(string what) => GUI.drawn.Where(d => d.what == what).Select(d => (Rect?)d.where).FirstOrDefault();

    /// <summary>
    /// Clicks the middle of what was drawn, then runs a few frames.
    /// </summary>
    static void Tap(string what)
    {
        // Value throws when nothing with that description was drawn, which fails the test at this
        // point.
        Rect where = Drawn(what).Value;
        GUI.click = new Vector2(where.x + where.width / 2, where.y + where.height / 2);
        Wait(0.1f);
    }

    /// <summary>
    /// Runs frames, in real time, until the condition holds; five seconds at most.
    /// </summary>
    static void Until(Func<bool> condition)
    {
        for (int i = 0; i < 500 && !condition(); i++)
        {
            Engine.Frame(1 / 30f);
            // The sleep gives work outside the frame loop, such as socket reads, real time to
            // finish.
            Thread.Sleep(10);
        }
        Assert.True(condition());
    }

    static object Field(object message, string name) => message.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(message);

    static TcpClient Accept(TcpListener listener)
    {
        var accepting = listener.AcceptTcpClientAsync();
        Assert.True(accepting.Wait(5000));
        return accepting.Result;
    }

    [Fact]
    public void HandshakeSendsClientInfoStoresTheCountryAndConnectsAgainAfterTwentySilentSeconds()
    {
        // Port 0 lets the system choose a free port; the settings are pointed at it so Restart
        // connects here, and the old port comes back in finally.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = RenbeDorSettings.ServerPort;
        RenbeDorSettings.ServerPort = ((IPEndPoint)listener.LocalEndpoint).Port;
        try
        {
            DataManager.Instance.SaveString("username", "ann");
            Restart();
            // Reset to 0 so the first server frame, encoded under 0, can be read; after it the
            // client takes CODE.
            ConnectionManager.Instance.validationCode = 0;
            using (TcpClient server = Accept(listener))
            {
                server.ReceiveTimeout = 5000;
                Stream stream = server.GetStream();
                stream.Write(Server.Encode(0, MessageTags.SC_VALIDATION_CODE, 0, CODE));
                Until(() => ConnectionManager.Instance.validationCode == CODE);
                // The client's next frame is read under CODE, so it must have been sent after the
                // code was adopted.
                ClientFrame info = Server.ReadFrame(stream, CODE);
                Assert.StartsWith("CS_CLIENT_INFO appId " + RenbeDorSettings.GameId + ", version 1, android, username 'ann'", info.text);
                Assert.EndsWith("screen 960x640", info.text);
                Assert.True(RenbeDorContext.pingT.isActive);

                stream.Write(Frame(MessageTags.SC_USER_INFO, "FR"));
                Until(() => ConnectionManager.Instance.isReceivedUserInfo);
                Assert.Equal("FR", DataManager.Instance.GetString("country"));
            }
            // Pushing the last ping 20 000 ms into the past makes the link look silent for 20 s; a
            // second accepted connection shows the client reconnected, with the user-info flag
            // cleared.
            ConnectionManager.Instance.lastPingReceivedTime -= 20 * 1000;
            using (TcpClient again = Accept(listener))
            {
                Assert.False(ConnectionManager.Instance.isReceivedUserInfo);
            }
        }
        finally
        {
            listener.Stop();
            RenbeDorSettings.ServerPort = port;
        }
    }

    [Fact]
    public void FramesInOneReadAndAcrossReadsEachRunOnceAndExtFramesReadTheirLevels()
    {
        ConnectionManager.Instance.validationCode = CODE;
        ByteBuffer buffer = new ByteBuffer(65000);
        // Two popup frames in one add, then a level frame split after 10 bytes: the first part
        // alone must not queue a third message, and the second part completes it.
        buffer.add(Frame(MessageTags.SC_POPUP_MESSAGE, "one", "first", "").Concat(Frame(MessageTags.SC_POPUP_MESSAGE, "two", "second", "")).ToArray());
        byte[] levels = Server.Encode(CODE, MessageExtTags.SCE_LIST_LEVEL_RSP, 3, 0, 1, 7, "fb7", "name", 20, "data", 1, 2, 300);
        buffer.add(levels.Take(10).ToArray());
        Assert.Equal(2, RenbeDorContext.listMI.Count);
        buffer.add(levels.Skip(10).ToArray());

        LevelItem level = (LevelItem)Assert.Single((ArrayList)Field(Assert.IsType<SCEListLevelRsp>(RenbeDorContext.listMI[2]), "levelItems"));
        Assert.Equal((7, "fb7", 20, "data", 1, 2, 300), (level.ownerId, level.ownerFBId, level.limitMove, level.data, level.numLike, level.numComment, level.score));
        // Six frames run the queue dry; each popup text drawn exactly once shows every message ran
        // once.
        Wait(0.2f);
        Assert.Empty(RenbeDorContext.listMI);
        Assert.Equal(1, GUI.drawn.Count(d => d.what == "text one"));
        Assert.Equal(1, GUI.drawn.Count(d => d.what == "text two"));
    }

    [Fact]
    public void APopupShowsItsTextAndClosesByOkCancelCloseOrEscape()
    {
        Feed(Frame(MessageTags.SC_POPUP_MESSAGE, "News", "Level 5 is out", "file:///tmp/level"));
        Assert.NotNull(Drawn("text News"));
        Assert.NotNull(Drawn("text Level 5 is out"));
        Assert.Contains("opens file:///tmp/level", Output(() => Tap("image RenbeDor/Sprites/PopupMessage/ok")));
        Assert.Null(Drawn("text News"));

        Feed(Frame(MessageTags.SC_POPUP_MESSAGE, "News", "Level 5 is out", "file:///tmp/level"));
        Assert.DoesNotContain("opens", Output(() => Tap("image RenbeDor/Sprites/PopupMessage/cancel")));
        Assert.Null(Drawn("text News"));

        // With "ab" as the link the popup has no ok button, and the exit button closes it.
        Feed(Frame(MessageTags.SC_POPUP_MESSAGE, "Hello", "No link", "ab"));
        Assert.NotNull(Drawn("text No link"));
        Assert.Null(Drawn("image RenbeDor/Sprites/PopupMessage/ok"));
        Tap("image RenbeDor/Sprites/Topup/button_exit");
        Assert.Null(Drawn("text No link"));

        Feed(Frame(MessageTags.SC_POPUP_MESSAGE, "Hello", "No link", ""));
        Input.keys.Add(KeyCode.Escape);
        Wait(0.1f);
        Assert.Null(Drawn("text No link"));
    }

    [Fact]
    public void AFullAdsTaskShowsTheImageThatOpensTheLinkAndAQuitTaskQuits()
    {
        // The image loads from its URL, so Until waits in real time for it to be drawn.
        Feed(Frame(MessageTags.SC_TASK, SCTask.TYPE_FULL_ADS_POPUP, image, "file:///tmp/game"));
        Until(() => Drawn("image " + image) != null);
        Assert.Contains("opens file:///tmp/game", Output(() => Tap("image " + image)));
        Assert.Null(Drawn("image " + image));
        Feed(Frame(MessageTags.SC_TASK, SCTask.TYPE_FULL_ADS_POPUP, image, "file:///tmp/game"));
        Until(() => Drawn("image " + image) != null);
        Assert.DoesNotContain("opens", Output(() => Tap("image RenbeDor/Sprites/Topup/button_exit")));
        Assert.Null(Drawn("image " + image));
        // Escape comes here before the image has had time to load; afterwards the fade image must
        // not be drawn.
        Feed(Frame(MessageTags.SC_TASK, SCTask.TYPE_FULL_ADS_POPUP, image, "file:///tmp/game"));
        Input.keys.Add(KeyCode.Escape);
        Wait(0.1f);
        Assert.Null(Drawn("image RenbeDor/Sprites/Common/fade"));

        Feed(Frame(MessageTags.SC_TASK, SCTask.TYPE_QUIT_GAME));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MiniAdsShowAtTheirRectOpenTheLinkAndHideAtWidthZero()
    {
        // An all-zero rect with empty strings on a fresh start must print no exception.
        Assert.DoesNotContain("Exception", Output(() => Feed(Frame(MessageTags.SC_MINI_ADS, 0, 0, 0, 0, "", ""))));
        Feed(Frame(MessageTags.SC_MINI_ADS, 10, 20, 200, 50, image, "file:///tmp/mini"));
        Until(() => Drawn("image " + image) != null);
        Assert.Equal("(10, 20, 200, 50)", Drawn("image " + image).ToString());
        Assert.Contains("opens file:///tmp/mini", Output(() => Tap("image " + image)));

        // Width zero hides the mini ad that was showing.
        Feed(Frame(MessageTags.SC_MINI_ADS, 0, 0, 0, 0, "", ""));
        Assert.Null(Drawn("image " + image));
    }

    [Fact]
    public void AFacebookLoginIsSavedAndReadAtTheNextStart()
    {
        Feed(Frame(MessageTags.SC_FB_LOGIN_RSP, "ann", "secret", "Ann Lee"));
        // The context fields are cleared so the values seen after Restart can only come from what
        // was saved.
        RenbeDorContext.username = RenbeDorContext.password = RenbeDorContext.fullname = string.Empty;

        Restart();
        Assert.Equal(("ann", "secret", 1, "Ann Lee"), (RenbeDorContext.username, RenbeDorContext.password, RenbeDorContext.type, RenbeDorContext.fullname));
    }

    [Fact]
    public void TheQuitPromotionShowsOnEscape()
    {
        Feed(Frame(MessageTags.SC_END_GAME_POPUP_SETTING, 1, image, "file:///tmp/new"));
        Assert.Equal((1, image, "file:///tmp/new"), (RenbeDorContext.showNewGameOnQuit, RenbeDorContext.url_quit_game_image, RenbeDorContext.url_quit_game_download));

        Input.keys.Add(KeyCode.Escape);
        Until(() => Drawn("image " + image) != null);
        // RenbeDorContext is static and Restart clears only listMI, so the setting is reset here
        // to keep it out of other tests.
        RenbeDorContext.showNewGameOnQuit = 0;
    }

    [Fact]
    public void ShopMoreGamesAndAdmobMessagesAreReadAndTheFramesAfterThemRun()
    {
        ConnectionManager.Instance.validationCode = CODE;
        // Four frames in one read: the first three are checked as parsed, and the fourth,
        // SC_USER_INFO, shows the frames after them also parse and run, since country becomes JP.
        new ByteBuffer(65000).add(new[]
        {
            Frame(MessageTags.SC_SHOP_LIST_RSP, 1, "sms"),
            Frame(MessageTags.SC_MORE_GAMES, 1, "Chess", "A game", image, "file:///tmp/chess"),
            Frame(MessageTags.SC_ON_OFF_ADMOB, 1),
            Frame(MessageTags.SC_USER_INFO, "JP")
        }.SelectMany(frame => frame).ToArray());

        Assert.Empty(Assert.IsType<SCShopListRsp>(RenbeDorContext.listMI[0]).smsItems);
        MoreGameItem game = (MoreGameItem)Assert.Single(Assert.IsType<SCMoreGame>(RenbeDorContext.listMI[1]).gameItems);
        Assert.Equal(("Chess", "A game", image, "file:///tmp/chess"), (game.title, game.description, game.url_image, game.url_download));
        Assert.Equal(1, Field(Assert.IsType<SCOnOffAdmob>(RenbeDorContext.listMI[2]), "onOffAdmob"));
        Wait(0.2f);
        Assert.Empty(RenbeDorContext.listMI);
        Assert.Equal("JP", RenbeDorContext.country);
    }
}
