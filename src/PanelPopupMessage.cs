/*
 * Shows a modal popup drawn with immediate-mode GUI: a full-screen fade, a framed panel with a
 * title, a message and a close button, and OK/Cancel buttons only when the download URL has at
 * least three characters. SetParams supplies the text and must run before the first OnGUI, because
 * url_download is read there. Start computes every rectangle once from the screen size, and OnGUI
 * draws from those rectangles on each pass. Close, Cancel, OK (after opening the URL) and Escape
 * all end in DestroySelf.
 */
using UnityEngine;

public class PanelPopupMessage : MonoBehaviour {

    private string title;
    private string message;
    private string url_download;
    Texture2D tFade;
    Texture2D tBg;
    Texture2D tClose;
    float screenH;
    float screenW;
    float bgW;
    float bgH;
    float tCloseSize;
    Font font;

    Rect rectBuyCoin;
    Rect rectBg;
    Rect rectClose;
    Rect rectTitle;
    Rect rectBgInside;
    Texture2D tBgInside;
    Rect rectContent;
    Rect rectBtCancel;
    Rect rectBtOK;
    Texture2D tBtCancel;
    Texture2D tBtOK;

    // Use this for initialization
    void Start()
    {
        // The screen size is captured only here, so a later change of resolution or orientation
        // does not re-lay out the popup.
        screenH = Screen.height;
        screenW = Screen.width;

        tFade = (Texture2D)Resources.Load("RenbeDor/Sprites/Common/fade", typeof(Texture2D));
        tBg = (Texture2D)Resources.Load("RenbeDor/Sprites/Topup/bg", typeof(Texture2D));
        tClose = (Texture2D)Resources.Load("RenbeDor/Sprites/Topup/button_exit", typeof(Texture2D));

        // Landscape uses 70% by 60% of the screen and portrait uses 90% by 40%; for example,
        // 1920x1080 gives a 1344x648 panel with its top-left corner at (288, 216).
        if (screenW > screenH) {
            bgW = screenW * 0.7f;
            bgH = screenH * 0.6f;
        }
        else { 
            bgW = screenW * 0.9f;
            bgH = screenH * 0.4f;
        }

        tCloseSize = Mathf.Min(screenW, screenH) * 0.07f;

        rectBg = new Rect((screenW - bgW) / 2, (screenH - bgH) / 2, bgW, bgH);
        // The close button hangs off the panel's top-right corner: two thirds of it lies inside
        // the right edge, and it sits a third of its size above the top edge; at 1080 pixels high
        // its size is 75.6.
        rectClose = new Rect((screenW - bgW) / 2 + bgW - tCloseSize * 2 / 3, (screenH - bgH) / 2 - tCloseSize / 3, tCloseSize, tCloseSize);

        font = (Font)Resources.Load("RenbeDor/Fonts/TAHOMABD", typeof(Font));

        rectTitle = new Rect((screenW - bgW) / 2, (screenH - bgH) / 2, bgW, bgH / 9);

        // The inner panel is inset by 1/20 of the panel width on each side, starts 1/8 of the
        // height down and takes 65% of the height.
        rectBgInside = new Rect(rectBg.x + rectBg.width / 20, rectBg.y + rectBg.height / 8,
            rectBg.width - rectBg.width / 10, rectBg.height * 65 / 100);

        tBgInside = (Texture2D)Resources.Load("RenbeDor/Sprites/Topup/bg_inside", typeof(Texture2D));

        // OK and Cancel each take 4/11 of the panel width, with 1/11 gaps before, between and
        // after them, and sit just below the inner panel at a quarter of its height.
        rectBtOK =  new Rect(rectBg.x + rectBg.width / 11, rectBgInside.y + rectBgInside.height + rectBgInside.height / 30,
            rectBg.width * 4 / 11, rectBgInside.height / 4);

        rectBtCancel = new Rect(rectBtOK.x + rectBtOK.width + rectBg.width / 11, rectBtOK.y,
            rectBtOK.width, rectBtOK.height);

        tBtOK = (Texture2D)Resources.Load("RenbeDor/Sprites/PopupMessage/ok", typeof(Texture2D));
        tBtCancel = (Texture2D)Resources.Load("RenbeDor/Sprites/PopupMessage/cancel", typeof(Texture2D));

        // The content is inset by 1/30 of the inner panel on the left and top and spans 14/15 of
        // it, which leaves the same margin on the right and bottom.
        rectContent = new Rect(rectBgInside.x + rectBgInside.width / 30, rectBgInside.y + rectBgInside.height / 30,
            rectBgInside.width * 14 / 15, rectBgInside.height * 14 / 15);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            DestroySelf();
        }
    }

    void OnGUI()
    {
        // Lower GUI.depth values draw on top, so 2 sets this popup's order against other OnGUI
        // scripts.
        GUI.depth = 2;

        GUI.DrawTexture(new Rect(0,0,screenW, screenH), tFade);
		
		GUI.DrawTexture(rectBg, tBg);

        GUI.DrawTexture(rectClose, tClose);

        // Buttons get no background, so they act as invisible hit areas over the textures already
        // drawn.
        GUIStyle styleBt = new GUIStyle(GUI.skin.button);
        styleBt.normal.background = null;
        styleBt.hover.background = null;
        styleBt.font = font;

        if (GUI.Button(rectClose, string.Empty, styleBt))
        {
            DestroySelf();
        }

        //Title
        GUIStyle styleTitle = new GUIStyle(GUI.skin.label);
        styleTitle.wordWrap = true;
        styleTitle.alignment = TextAnchor.UpperCenter;
        styleTitle.font = font;
        // Font sizes scale with the panel height and are 22 and 18 for a 320-pixel panel; a
        // 648-pixel panel gives 44 and 36 after truncation.
        styleTitle.fontSize = (int)(22f * rectBg.height / 320);
        GUI.Label(rectTitle, title, styleTitle);

        GUIStyle styleContent = new GUIStyle(GUI.skin.label);
        styleContent.wordWrap = true;
        styleContent.alignment = TextAnchor.UpperLeft;
        styleContent.font = font;
        styleContent.fontSize = (int)(18f * rectBg.height / 320);

        GUI.DrawTexture(rectBgInside, tBgInside);
        GUI.Label(rectContent, message, styleContent);

        if (url_download.Length >= 3)
        {
            DrawTexture(rectBtOK, tBtOK);
            DrawTexture(rectBtCancel, tBtCancel);

            if (GUI.Button(rectBtOK, string.Empty, styleBt))
            {
                Application.OpenURL(url_download);
                DestroySelf();
            }

            if (GUI.Button(rectBtCancel, string.Empty, styleBt))
            {
                DestroySelf();
            }
        }
        else
        {
            // Without buttons, the inner panel is stretched to end 1/20 of the panel height above
            // its bottom, and the content rectangle is recomputed; because the inner panel was
            // already drawn in this pass, the taller size shows from the next OnGUI call.
            rectBgInside.height = rectBg.y + rectBg.height - rectBgInside.y - rectBg.height / 20;
            rectContent = new Rect(rectBgInside.x + rectBgInside.width / 30, rectBgInside.y + rectBgInside.height / 30,
                rectBgInside.width * 14 / 15, rectBgInside.height * 14 / 15);
        }

        GUIStyle styleBt2 = new GUIStyle(GUI.skin.button);
        styleBt2.normal.background = null;
        styleBt2.hover.background = null;
        styleBt2.active.background = null;

        // This full-screen invisible button comes after the popup's own buttons, so it takes any
        // click they did not handle and does nothing with it.
        if (GUI.Button(new Rect(0, 0, screenW, screenH), string.Empty, styleBt2))
        { 
        }
    }

    /// <summary>
    /// Only stores the values; OnGUI reads them on its next pass.
    /// </summary>
    public void SetParams(string title, string message, string url_download)
    {
        this.title = title;
        this.message = message;
        this.url_download = url_download;
    }

    /// <summary>
    /// Scales the texture to fit inside rect, keeping its aspect ratio, and centres it; for
    /// example, a 300x100 texture in a 200x50 rect is drawn 150x50 and shifted 25 across, while a
    /// 400x50 one is drawn 200x25 and shifted 12.5 down.
    /// </summary>
    private void DrawTexture(Rect rect, Texture2D texture)
    {
        float w = rect.height * ((float)texture.width / texture.height);
        float h;
        if (w > rect.width)
        {
            w = rect.width;
            h = w * ((float)texture.height / texture.width);
        }
        else
        {
            h = rect.height;
            w = h * ((float)texture.width / texture.height); 
        }
        
        GUI.DrawTexture(new Rect(rect.x + (rect.width - w) / 2, rect.y + (rect.height - h) / 2, w, h), texture);
    }

    private void DestroySelf()
    {
        // Removes the component from RenbeDorMain.Instance, so this only works when the popup was
        // added to that object.
        Destroy(RenbeDorMain.Instance.GetComponent<PanelPopupMessage>());
    }
}
