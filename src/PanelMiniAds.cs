using UnityEngine;

/// <summary>
/// Small ad drawn with immediate-mode GUI at the rect ShowAds gives; a click on it opens url_download.
/// </summary>
public class PanelMiniAds : MonoBehaviour {

    private string url_download;
    Texture2D tImage;
    Rect rectImage;

    void OnGUI()
    {
        // Nothing shows until the image has loaded.
        if (tImage == null)
        {
            return;
        }

        GUI.DrawTexture(rectImage, tImage);

        GUIStyle styleBt = new GUIStyle(GUI.skin.button);
        styleBt.normal.background = null;
        styleBt.hover.background = null;
        styleBt.active.background = null;

        if (GUI.Button(rectImage, string.Empty, styleBt))
        {
            Application.OpenURL(url_download);
        }
    }

    public void ShowAds(int x, int y, int width, int height, string url_image, string url_download)
    {
        rectImage = new Rect(x, y, width, height);
        this.url_download = url_download;
        StartCoroutine(PanelFullAds.LoadImage(url_image, image => tImage = image));
    }

    public void DestroySelf()
    {
        Destroy(this);
    }
}
