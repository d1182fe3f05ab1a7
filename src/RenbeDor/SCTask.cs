/*
 * Parses a server command: a type int, followed by an image URL and a download URL only for
 * TYPE_FULL_ADS_POPUP. Execute shows the full-screen ad or quits; other types do nothing.
 */
namespace RenbeDor {
public class SCTask : MessageIn {
	public const int TYPE_QUIT_GAME = 0;
	public const int TYPE_FULL_ADS_POPUP= 1;

	private int type;
	private string url_download;
	private string url_image;

	public SCTask (byte[] data) : base (data) {
		type = readInt ();
		switch (type) {
			case TYPE_FULL_ADS_POPUP:
				url_image = readUTF ();
				url_download = readUTF ();
				break;
			default: break;
		}
	}

	public override void execute () {
		switch (type) {
			case TYPE_FULL_ADS_POPUP: 
				RenbeDorMain.Instance.ShowFullAds (url_image, url_download);
				break;
			case TYPE_QUIT_GAME:
				RenbeDorMain.Instance.Quit ();
				break;
			default: break;
		}
	}
}
}
