/*
 * Reads and writes one file path, either as raw text or as JSON through Json.decode and
 * Json.encode.
 */
using Valvobex.utils;
using Valvobex.utils.json;

namespace Valvobex.components.file
{
    class FileSaver
    {
        private string _path;
        public FileSaver(string path)
        {
            _path = path;
        }

        public string readStr()
        {
            return FileUtils.readFile(_path);
        }

        public Json readJson()
        {
            Json j = null;
            string s = FileUtils.readFile(_path);
            // An empty or unread file yields null rather than an empty Json.
            if (s != null && s != "")
            {
               j = Json.decode(s);
            }
            return j;
        }


        public void save(Json js)
        {
            // A null document writes nothing and leaves the file as it was.
            if (js == null) return;

            save(Json.encode(js));
        }

        public void save(string s)
        {
            FileUtils.writeFile(_path, s);
        }
    }
}
