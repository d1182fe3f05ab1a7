using System;

namespace RenbeDor
{
    /// <summary>
    /// The library's entry for the game: starts RenbeDorMain and shows its messages.
    /// </summary>
    public class BF
    {
        /// <summary>
        /// Runs RenbeDorMain's Init, before its Start connects, then calls back.
        /// </summary>
        public static void Init(Action callback)
        {
            RenbeDorMain.Instance.Init();
            callback();
        }

        public static void ShowMessage(string title, string message, string url_download)
        {
            RenbeDorMain.Instance.ShowMessage(title, message, url_download);
        }

        /// <summary>
        /// Shows the text in the message popup, with no link.
        /// </summary>
        public static void ShowNotification(int type, string message)
        {
            RenbeDorMain.Instance.ShowMessage(string.Empty, message, string.Empty);
        }
    }
}
