/*
 * Static fields hold state shared across the program: login details, device identity, screen size,
 * a queue of incoming messages, a ping worker reference and quit-screen ad settings. RenbeDorMain
 * writes several of them: Awake sets appId, Start sets the device and screen fields, Init loads
 * the login fields from stored data, and Update drains listMI.
 */
using RenbeDor;
using UnityEngine;
using System.Collections;

namespace RenbeDor
{
    public class RenbeDorContext
    {
        /// <summary>
        /// Default only; RenbeDorMain.Awake replaces it with RenbeDorSettings.GameId.
        /// </summary>
        public static int appId = 3;
        public static int version = 1;
        public static string username = string.Empty;
        public static string password = string.Empty;
        public static string fullname = string.Empty;
        /// <summary>
        /// Init fills this from the stored "usertype" integer; the two constants below name the
        /// values 0 and 1.
        /// </summary>
        public static int type = 0;
        public const int TYPE_LOGIN_IMEI = 0;
		public const int TYPE_LOGIN_FB = 1;
        public static string country = string.Empty;
        public static string imei;
        public static string deviceInfo;

        /// <summary>
        /// Holds MessageIn objects; RenbeDorMain.Update takes one from the front each frame.
        /// </summary>
        public static ArrayList listMI = new ArrayList();

        public static int screenWidth;
        public static int screenHeight;

        public static PingThread pingT;

        /// <summary>
        /// Update shows the quit-game ad on Escape only when this equals 1, using the two URLs
        /// below.
        /// </summary>
        public static int showNewGameOnQuit = 0;
        public static string url_quit_game_image = string.Empty;
        public static string url_quit_game_download = string.Empty;
    }    
}
