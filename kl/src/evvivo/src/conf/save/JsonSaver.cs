/*
 * Wraps one JSON settings file. The constructor loads the file; if that fails, it fills in
 * defaults and writes them at once. The getters and setters work only on the copy in memory. Every
 * setter stamps _lastSaveTime, and check is meant to be called again and again: it writes once
 * more than 500 ticks have passed since the last change. save then parks the stamp at
 * long.MaxValue so check stays idle until the next change. The setters and check take turns, so a
 * change made while check is saving is stamped after it and saved next time.
 */
using System.Runtime.CompilerServices;
using Valvobex.components.file;
using Valvobex.utils;
using Valvobex.utils.json;

namespace evvivo.src.conf.save
{
    class JsonSaver : FileSaver
    {
        public delegate void DefaultCallBack(Json js);
        Json _json;
        DefaultCallBack _defaultCall;

        /// <summary>
        /// It stays 0 after a successful load, so the first check after construction writes the
        /// file once.
        /// </summary>
        long _lastSaveTime = 0;

        public JsonSaver(string path,DefaultCallBack defaultCall):base(path)
        {
            _defaultCall = defaultCall;
            init();
        }
        void init()
        {
            _json = readJson();
            if(_json == null)
            {
                _json = new Json();
                if(_defaultCall != null)
                {
                    _defaultCall(_json);
                }
                save();
            }
        }
        public bool getBoolean(string key)
        {
            return _json.getBoolean(key);
        }
        public int getInt(string key)
        {
            return _json.getInt(key);
        }
        public string getString(string key)
        {
            return _json.getString(key);
        }
        public Json getJson(string key)
        {
            return _json.getJson(key);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setBoolean(string key,bool b)
        {
            _lastSaveTime = DateUtils.getNowTicks();
            _json.put(key, b);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setInt(string key, int v)
        {
            _lastSaveTime = DateUtils.getNowTicks();
            _json.put(key, v);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setString(string key, string v)
        {
            _lastSaveTime = DateUtils.getNowTicks();
            _json.put(key, v);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void setJson(string key, Json js)
        {
            _lastSaveTime = DateUtils.getNowTicks();
            _json.put(key, js);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void check(long time)
        {
            // With a change stamped at 1000, a check at 1400 gives 400 and skips, while a check at
            // 1600 gives 600 and saves. After save, time minus long.MaxValue is negative, so it
            // skips.
            if(time - _lastSaveTime > 500)
            {
                save();
            }
        }
        public void save()
        {
            // The stamp is parked before writing, so a failed write does not cause a retry on
            // every check.
            _lastSaveTime = long.MaxValue;
            save(_json);
        }
    }
}
