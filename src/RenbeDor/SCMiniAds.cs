/*
 * Parses a small ad's position, size and two URLs. On execute, a non-positive width hides the ad.
 * Otherwise a PanelMiniAds component is added to the main object if it is missing, and that
 * component is told to show the ad.
 */
using UnityEngine;

namespace RenbeDor {
public class SCMiniAds : MessageInCore {
	int x;
	int y;
	int width;
	int height;
	string url_image;
	string url_download;

	public SCMiniAds (byte[] data) : base (data) {
		x = readInt ();
		y = readInt ();
		width = readInt ();
		height = readInt ();
		url_image = readUTF ();
		url_download = readUTF ();
	}

	public override void execute () {
		if (width <= 0) {
			RenbeDorMain.Instance.HideMiniAds ();
			return;
		}
		if (RenbeDorMain.Instance.gameObject.GetComponent<PanelMiniAds> () == null) {
			RenbeDorMain.Instance.gameObject.AddComponent<PanelMiniAds> ();
		}
		RenbeDorMain.Instance.gameObject.GetComponent<PanelMiniAds> ().ShowAds (x, y, width, height, url_image, url_download);
	}
}
}
