/*
 * Plain holder pairing a url string with a file string.
 */
namespace Valvobex.net
{
	class DownloadFileVO
	{
		public string url;
		public string file;
	}
}
