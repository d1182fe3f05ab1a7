/*
 * Reads the start's arguments into Application.platform, Screen.width and height, and the choice
 * of camera script. It throws ArgumentException on any argument it doesn't know, before any object
 * is made. It then makes the objects through Make, Text and Button and wires them into the public
 * fields of GameManager, MenuGame, SoundManager and ShowAdmob. Every text gets a ScaleText, and
 * every button gets the handler component named by its type parameter. Templates sit under an
 * inactive "prefabs" object.
 */
using System;
using UnityEngine;

/// <summary>
/// Builds the scene the game's scripts expect, as the editor's scene would hold it: the objects, their components and
/// the public fields that join them. Texts stand at screen fractions.
/// </summary>
public static class Scene
{
    /// <summary>
    /// The start's arguments, in any order, set what the device would: a platform, a screen size WIDTHxHEIGHT, and
    /// CameraZoom or NewCameraZoom, the camera's script in place of OrbitCamera.
    /// </summary>
    public static void Build(params string[] args)
    {
        // Null keeps the default OrbitCamera; a later camera argument replaces an earlier one.
        string camera = null;
        foreach (string arg in args)
        {
            // "1280x720" splits into "1280" and "720". Text such as "wide" splits into one part
            // and falls through to the next checks.
            string[] size = arg.Split('x');
            // The platform test comes first and needs the enum name exactly, letter case included.
            if (Enum.IsDefined(typeof(RuntimePlatform), arg)) Application.platform = Enum.Parse<RuntimePlatform>(arg);
            else if (size.Length == 2 && int.TryParse(size[0], out int width) && int.TryParse(size[1], out int height))
            {
                Screen.width = width;
                Screen.height = height;
            }
            else if (arg == "CameraZoom" || arg == "NewCameraZoom") camera = arg;
            else throw new ArgumentException("arguments: a platform (" + string.Join(", ", Enum.GetNames<RuntimePlatform>()) + "), WIDTHxHEIGHT, CameraZoom or NewCameraZoom");
        }
        // The table is made at the default position, which OrbitCamera targets and the fixed
        // camera below looks toward.
        GameObject table = Make("table", null);
        table.AddComponent<OnGroundClick>();
        GameObject view = Make("camera", null);
        view.AddComponent<Camera>();
        if (camera == null) view.AddComponent<OrbitCamera>().target = table.transform;
        else
        {
            // Over the table, pitched 45 degrees down.
            view.transform.position = new Vector3(0, 50, -50);
            // From 50 up and 50 back, a 45 degree pitch aims the view at the origin, where the
            // table stands.
            view.transform.rotation = Quaternion.Euler(45, 0, 0);
            if (camera == "CameraZoom") view.AddComponent<CameraZoom>();
            else view.AddComponent<NewCameraZoom>();
        }
        GameObject prefabs = Make("prefabs", null);
        // Anything parented here, such as the player score and score text templates, is inactive
        // in the hierarchy, so Print skips it.
        prefabs.SetActive(false);

        GameManager manager = Make("GameManager", null).AddComponent<GameManager>();
        manager.border = Make("border", null);
        // The border starts hidden.
        manager.border.SetActive(false);
        manager.MikadoParent = Make("sticks", null);
        manager.mikados = new Mikado[GameContext.NUM_MIKADOS];
        for (int i = 0; i < manager.mikados.Length; i++)
        {
            // Names run from stick1, so "click stick1" in Program targets index 0.
            GameObject stick = Make("stick" + (i + 1), manager.MikadoParent);
            stick.AddComponent<Rigidbody>();
            stick.AddComponent<CapsuleCollider>();
            stick.AddComponent<Renderer>();
            manager.mikados[i] = stick.AddComponent<Mikado>();
            // One of 20 points, five of 10, five of 5, fifteen of 3 and five of 2.
            manager.mikados[i].point = i == 0 ? 20 : i <= 5 ? 10 : i <= 10 ? 5 : i <= 25 ? 3 : 2;
        }

        MenuGame menu = Make("MenuGame", null).AddComponent<MenuGame>();
        // Each menu is a child of the MenuGame object, so hiding that object hides them all.
        menu.MenuMain = Make("MenuMain", menu.gameObject);
        // Buttons step down by 0.1 of the screen height. GUIText.GetScreenRect starts a label at x
        // 0.5, so on an 800x600 screen "SINGLE" covers (400, 420), 60 by 20 pixels.
        Button<OnSingleClick>("single", "SINGLE", menu.MenuMain, 0.7f);
        Button<OnArcadeClick>("arcade", "ARCADE", menu.MenuMain, 0.6f);
        Button<OnCompleteClick>("complete", "COMPLETE", menu.MenuMain, 0.5f);
        Button<OnPickALoserClick>("pickaloser", "PICK A LOSER", menu.MenuMain, 0.4f);
        menu.MenuEndGame = Make("MenuEndGame", menu.gameObject);
        Button<OnPlayerAgainClick>("playagain", "PLAY AGAIN", menu.MenuEndGame, 0.4f);
        Button<OnSelectAGameClick>("selectagame", "SELECT A GAME", menu.MenuEndGame, 0.3f);
        menu.MenuScore = Make("MenuScore", menu.gameObject);
        // The score texts sit at the top left, at 0.95 and 0.9 of the height.
        manager.TResult = Text("score", menu.MenuScore, 0.05f, 0.95f);
        manager.TBestScore = Text("best", menu.MenuScore, 0.05f, 0.9f);
        menu.MenuNextPlayer = Make("MenuNextPlayer", menu.gameObject);
        Button<OnNextPlayerClick>("next", "NEXT PLAYER", menu.MenuNextPlayer, 0.4f);
        menu.MTimer = Make("MenuTimer", menu.gameObject).AddComponent<MenuTimer>();
        menu.MTimer.TScoreArcade = Text("arcadescore", menu.MTimer.gameObject, 0.05f, 0.95f);
        menu.MTimer.TScoreArcadeBest = Text("arcadebest", menu.MTimer.gameObject, 0.05f, 0.9f);
        menu.MTimer.TScoreArcadeTimer = Text("arcadetime", menu.MTimer.gameObject, 0.05f, 0.85f);
        menu.MenuCompleteNumPlayers = Make("MenuCompleteNumPlayers", menu.gameObject);
        Button<OnCompleteTwoClick>("two", "2 PLAYERS", menu.MenuCompleteNumPlayers, 0.6f);
        Button<OnCompleteThreeClick>("three", "3 PLAYERS", menu.MenuCompleteNumPlayers, 0.5f);
        Button<OnCompleteFourClick>("four", "4 PLAYERS", menu.MenuCompleteNumPlayers, 0.4f);
        menu.MComplete = Make("MenuComplete", menu.gameObject).AddComponent<MenuComplete>();
        // The timer sits at the bottom left.
        menu.MComplete.TTimer = Text("completetime", menu.MComplete.gameObject, 0.05f, 0.05f);
        // The player score template has no text, and its position is the origin.
        menu.MComplete.prefab = Text("playerscore", prefabs, 0, 0);
        // EXIT is the highest button, at 0.95. Its object is kept, not the text component.
        menu.exitGO = Button<OnExitClick>("exit", "EXIT", menu.gameObject, 0.95f).gameObject;
        menu.TooltipText = Text("tooltip", menu.gameObject, 0.5f, 0.5f);
        // The tooltip stays hidden until MenuGame shows it.
        menu.TooltipText.gameObject.SetActive(false);
        menu.ScoreText = Text("scoretext", prefabs, 0, 0);
        menu.ScoreText.gameObject.AddComponent<DestroyText>();

        SoundManager sound = Make("SoundManager", null).AddComponent<SoundManager>();
        // Each sound has a child object of its own, so Print names the one playing.
        sound.move = Make("move", sound.gameObject).AddComponent<AudioSource>();
        sound.background = Make("background", sound.gameObject).AddComponent<AudioSource>();
        sound.gameover = Make("gameover", sound.gameObject).AddComponent<AudioSource>();
        sound.nextplayer = Make("nextplayer", sound.gameObject).AddComponent<AudioSource>();
        GameObject icon = Make("sound", null);
        icon.transform.localScale = new Vector3(0.1f, 0.1f, 1);
        // Scale and position are local, and with no parent they are the object's own. The icon is
        // a tenth in size, at (0.9, 0.9).
        icon.transform.localPosition = new Vector3(0.9f, 0.9f, 0);
        sound.onOffSound = icon.AddComponent<SpriteRenderer>();
        // The sprites have no image; only the name that Print shows.
        sound.onS = new Sprite { name = "sound on" };
        sound.offS = new Sprite { name = "sound off" };
        icon.AddComponent<OnSoundClick>();
        icon.AddComponent<Scale>();

        ShowAdmob admob = Make("ShowAdmob", null).AddComponent<ShowAdmob>();
        admob.adUnitID = "banner-unit";
        admob.interUnitID = "interstitial-unit";
    }

    /// <summary>
    /// A null parent leaves the object at the root.
    /// </summary>
    static GameObject Make(string name, GameObject parent)
    {
        GameObject made = new GameObject(name);
        if (parent != null) made.transform.parent = parent.transform;
        return made;
    }

    static GUIText Text(string name, GameObject parent, float x, float y)
    {
        GUIText text = Make(name, parent).AddComponent<GUIText>();
        // x and y are screen fractions, from the bottom left, as GUIText reads them.
        text.transform.position = new Vector3(x, y, 0);
        text.fontSize = 20;
        text.gameObject.AddComponent<ScaleText>();
        return text;
    }

    /// <summary>
    /// The new() constraint lets AddComponent&lt;T&gt; make the click handler, which goes on the
    /// same object as the label.
    /// </summary>
    static GUIText Button<T>(string name, string label, GameObject parent, float y) where T : Component, new()
    {
        GUIText text = Text(name, parent, 0.5f, y);
        text.text = label;
        text.gameObject.AddComponent<T>();
        return text;
    }
}
