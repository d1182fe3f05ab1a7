/*
 * Parses a title, content and download URL, in that order, and hands all three to BF.ShowMessage
 * on execute.
 */
namespace RenbeDor {
public class SCPopupMessage : MessageIn {
	string title;
	string content;
	string url_download;

	public SCPopupMessage (byte[] data) : base (data) {
		this.title = readUTF ();
		this.content = readUTF ();
		this.url_download = readUTF ();
	}

	public override void execute () {
		BF.ShowMessage (this.title, this.content, this.url_download);
	}
}
}
