/*
 * Holds one entry in a list of other games: a title, a description, an image URL and a download
 * URL.
 */
namespace RenbeDor
{
	public class MoreGameItem
	{
		public string title;
		public string description;
		public string url_image;
		public string url_download;
		public MoreGameItem (string title,string description,string url_image,string url_download)
		{
			this.title = title;
			this.description = description;
			this.url_image = url_image;
			this.url_download = url_download;
		}
	}
}
