/*
 * Turns text into UTF-8 bytes, GZip-compresses them and Base64-encodes the result, and
 * DecompressString runs the same path backwards. GetDatasetByString decompresses a string and
 * reads it as DataSet XML. Null or empty input gives an empty string in both directions.
 */
using System;
using System.IO;
using System.Text;
using System.IO.Compression;
using System.Data;

namespace Valvobex.utils.zip
{
	class GZip
	{
		public static string CompressString(string rawString)
		{
			if (string.IsNullOrEmpty(rawString) || rawString.Length == 0)
			{
				return "";
			}
			else
			{
				byte[] rawData = System.Text.Encoding.UTF8.GetBytes(rawString.ToString());
				return System.Convert.ToBase64String(Compress(rawData));
			}
		}

		private static byte[] Compress(byte[] rawData)
		{
			MemoryStream ms = new MemoryStream();
			// leaveOpen is true so ms stays usable after Close, which flushes the GZip footer;
			// ToArray must come after Close or the output is incomplete.
			GZipStream compressedzipStream = new GZipStream(ms, CompressionMode.Compress, true);
			compressedzipStream.Write(rawData, 0, rawData.Length);
			compressedzipStream.Close();
			return ms.ToArray();
		}

		/// <summary>
		/// 将从数据库返回的对象转换为Dataset对象
		/// </summary>
		public static DataSet GetDatasetByString(string Value)
		{
			DataSet ds = new DataSet();
			StringReader strReader = new StringReader(DecompressString(Value));

			ds.ReadXml(strReader);
			return ds;
		}

		public static string DecompressString(string zippedString)
		{
			if (string.IsNullOrEmpty(zippedString) || zippedString.Length == 0)
			{
				return "";
			}
			else
			{
				// Input that is not valid Base64 makes FromBase64String throw FormatException.
				byte[] zippedData = System.Convert.FromBase64String(zippedString.ToString());
				return System.Text.Encoding.UTF8.GetString(Decompress(zippedData));
			}
		}

		/// <summary>
		/// Decompresses the specified zipped data.
		/// </summary>
		/// <param name="zippedData">The zipped data.</param>
		public static byte[] Decompress(byte[] zippedData)
		{
			MemoryStream ms = new MemoryStream(zippedData);
			GZipStream compressedzipStream = new GZipStream(ms, CompressionMode.Decompress);
			MemoryStream outBuffer = new MemoryStream();
			byte[] block = new byte[1024];
			// The decompressed size is unknown up front, so data is copied in 1024-byte blocks
			// until Read returns 0.
			while (true)
			{
				int bytesRead = compressedzipStream.Read(block, 0, block.Length);
				if (bytesRead <= 0)
					break;
				else
					outBuffer.Write(block, 0, bytesRead);
			}
			compressedzipStream.Close();
			return outBuffer.ToArray();
		}
	}
}
