/*
 * Loads key-value string pairs from a binary file into itself as a Json, and can decode a stored
 * value as JSON. The file begins with the 4 bytes "DAFM", then an int count of pairs, then that
 * many key and value strings read with ByteArray.readUTF.
 */
using Valvobex.utils;
using Valvobex.utils.json;

namespace Valvobex.components.data
{
    public class KData:Json
    {
        public void parse(string path)
        {
            ByteArray b = new ByteArray(FileUtils.readBinaryFile(path));
            // Files of 4 bytes or fewer, files with a different header, and files without room for
            // the count are ignored and add nothing.
            if (b.length > 4)
            {
               if(b.readUTFBytes(4)=="DAFM")
                {
                    if (b.length > 7)
                    {
                        // Moves past the header before the count is read.
                        b.position = 4;
                        var n = b.readInt();
                        for (int i = 0; i < n; i++)
                        {
                            string k = b.readUTF();
                            string v = b.readUTF();
                            put(k, v);
                        }
                    }
                }
            }
        }

        public Json getJson(string key)
        {
            // Returns null when the key gives no string; otherwise the string is decoded as JSON.
            var s = getString(key);
            if (s!=null)
            {
                return Json.decode(s);
            }
            return null;
        }
    }
}
