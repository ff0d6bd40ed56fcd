/*
 * Holds the form fields and file paths for one multipart upload; the loader writes every field,
 * then reads each file by its path.
 */
using Valvobex.geom.hash;
using Valvobex.utils.json;

namespace za.capricorn.net
{
	public class UploadFilesVO
	{
		public Hash hashFiles = new Hash();
		public Hash hashParams = new Hash();

		public UploadFilesVO()
		{
		}

		public void addFile(string key, string path)
		{
			hashFiles.Add(key, path);
		}

		public void addParam(string key, string value)
		{
			hashParams.Add(key, value);
		}
	}
}
