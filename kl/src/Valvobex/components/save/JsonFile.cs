/*
 * Keeps one JSON document tied to a file path. The constructor loads it, json exposes it for
 * editing, and save writes it back as text to the same path.
 */
using Valvobex.utils;
using Valvobex.utils.json;

namespace Valvobex.components.save
{
    class JsonFile
    {
        private Json _json = new Json();
        private string _path;

        public JsonFile(string path)
        {
            load(path);
        }

        public void load(string path)
        {
            _path = path;

            if (_path == null) return;
            string s = FileUtils.readFile(path);
            // A missing or empty file keeps the current object, and a null decode result is
            // replaced by an empty Json, so json is never null after load.
            if (s != null && s.Length > 0)
            {
                _json = Json.decode(s);
            }

            if (_json == null)
            {
                _json = new Json();
            }
        }

        public Json json
        {
            get
            {
                return _json;
            }
        }

        public void save()
        {
            FileUtils.writeFile(_path, _json.ToString());
        }
    }
}
