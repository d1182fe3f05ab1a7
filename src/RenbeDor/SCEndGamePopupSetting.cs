using UnityEngine;

namespace RenbeDor
{
    /// <summary>
    /// Fills the quit-screen promotion settings in RenbeDorContext while it is being built; execute
    /// does nothing.
    /// </summary>
    public class SCEndGamePopupSetting : MessageInCore
    {

        public SCEndGamePopupSetting(byte[] data)
            : base(data)
        {
            // Fields are read in the order the server writes them: flag, image URL, download URL.
            RenbeDorContext.showNewGameOnQuit = readInt();
            RenbeDorContext.url_quit_game_image = readUTF();
            RenbeDorContext.url_quit_game_download = readUTF();
            Debug.Log("SCEndGamePopupSetting");
        }

        public override void execute()
        {
        }
    }
}
