using UnityEngine;
using System.Collections;

/// <summary>
/// Full-screen ad drawn with immediate-mode GUI: the image from url_image over the fade, with a close button. A click
/// on the image opens url_download; the close button or Escape closes it.
/// </summary>
public class PanelFullAds : MonoBehaviour {

    private string url_download;
    Texture2D tFade;
    Texture2D tClose;
    Texture2D tImage;
    float screenH;
    float screenW;
    Rect rectImage;
    Rect rectClose;

    // Use this for initialization
    void Start()
    {
        screenH = Screen.height;
        screenW = Screen.width;

        tFade = (Texture2D)Resources.Load("RenbeDor/Sprites/Common/fade", typeof(Texture2D));
        tClose = (Texture2D)Resources.Load("RenbeDor/Sprites/Topup/button_exit", typeof(Texture2D));

        // The image fills 80% of the screen; the close button overhangs its top-right corner as in PanelPopupMessage.
        rectImage = new Rect(screenW * 0.1f, screenH * 0.1f, screenW * 0.8f, screenH * 0.8f);
        float tCloseSize = Mathf.Min(screenW, screenH) * 0.07f;
        rectClose = new Rect(rectImage.x + rectImage.width - tCloseSize * 2 / 3, rectImage.y - tCloseSize / 3, tCloseSize, tCloseSize);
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
        GUI.depth = 1;

        GUI.DrawTexture(new Rect(0, 0, screenW, screenH), tFade);

        GUIStyle styleBt = new GUIStyle(GUI.skin.button);
        styleBt.normal.background = null;
        styleBt.hover.background = null;
        styleBt.active.background = null;

        // Until the image has loaded only the fade and the close button show.
        if (tImage != null)
        {
            GUI.DrawTexture(rectImage, tImage);
        }
        GUI.DrawTexture(rectClose, tClose);

        if (GUI.Button(rectClose, string.Empty, styleBt))
        {
            DestroySelf();
        }
        else if (tImage != null && GUI.Button(rectImage, string.Empty, styleBt))
        {
            Application.OpenURL(url_download);
            DestroySelf();
        }

        // Swallows the other clicks, so input does not reach GUI drawn behind the ad.
        GUI.Button(new Rect(0, 0, screenW, screenH), string.Empty, styleBt);
    }

    public void SetParams(string url_image, string url_download)
    {
        this.url_download = url_download;
        StartCoroutine(LoadImage(url_image, image => tImage = image));
    }

    /// <summary>
    /// Downloads the image and hands it on; nothing is handed on when the download fails.
    /// </summary>
    public static IEnumerator LoadImage(string url_image, System.Action<Texture2D> loaded)
    {
        WWW www = new WWW(url_image);
        yield return www;
        if (www.error == null)
        {
            loaded(www.texture);
        }
    }

    private void DestroySelf()
    {
        Destroy(this);
    }
}
