/*
 * Sends one HTTP request and turns its reply into callbacks. Callers set up the request with a
 * constructor and addParam or addFile, then call load, which hands the object to SingleURLLoader.
 * The private onOk and onError are installed as the inherited completion and error hooks, and they
 * receive the raw response text. A reply counts as success only when its JSON has code 200; the
 * caller's callbacks then run through UIThread.call with the parsed Json and the data field, which
 * is cleared after each callback. When errors are logged, a static code-to-message table filled by
 * init takes precedence over the server's message.
 */
using System;
using System.Collections.Generic;
using Valvobex.utils.json;
using za.capricorn.net;
using Valvobex.components.log;
using Valvobex.components.ui;

namespace Valvobex.net.httpret
{
    internal class HttpRetVo : LoadItem
    {
        public delegate void CallBack(Json js,object data);

        private static Dictionary<Int32,String > _dict=new Dictionary<int, string>();

        private CallBack _onOK;
        
        private String _okTips = "";

        private CallBack _onErr;

        private String _errTips = "";

        public object data = null;

        public static void init(Int32 code, String msg)
        {
            // Dictionary.Add throws on a code that is already registered, so each code can be
            // registered only once per process.
            _dict.Add(code,msg);
        }

        public static void load(String path,Json js,CallBack onOK)
        {
            HttpRetVo vo = new HttpRetVo(path,onOK);
            vo.setRawJson(js);
            vo.load();
        }

        public HttpRetVo(Boolean isUpload, String url, CallBack onOk, CallBack onErr = null,String errTips="",String okTips="")
        {
            if (isUpload)
            {
                // Creating the upload object here makes addParam put parameters into the upload
                // body instead of the query string.
                fileVo = new UploadFilesVO();
            }

            init(url, onOk, onErr, errTips, okTips);
        }

        public HttpRetVo(String url,CallBack onOk, CallBack onErr = null,String errTips="",String okTips="")
        {
            
            init(url, onOk, onErr, errTips, okTips);
        }

        private void init(String url, CallBack onOk, CallBack onErr = null, String errTips = "", String okTips = "")
        {
            this.url = url;
            complete = this.onOk;
            error = onError;
            _onOK = onOk;
            _onErr = onErr;
            _okTips = okTips;
            _errTips = errTips;
        }


        public void load()
        {

            SingleURLLoader.load(this);
        }

        private Boolean _isFirst = true;

        public void addParam(String key, String value)
        {
            if (fileVo != null)
            {
                fileVo.addParam(key, value);

            }
            else
            {
                if (_isFirst)
                {
                    // The first parameter starts the query with ? and later ones use &; key and
                    // value are appended verbatim, so url "u" with a=1 and then b=2 becomes
                    // "u?a=1&b=2".
                    url += "?";
                }
                else url += "&";
                _isFirst = false;
                url += key + "=" + value;
            }
        }

        public void addFile(String key, String file)
        {
            if (fileVo == null)
            {
                fileVo = new UploadFilesVO();
            }

            fileVo.addFile(key, file);
        }

        private void onOk(String s)
        {
            // Trims the text to its outermost braces, so "x{"code":200}y" becomes "{"code":200}".
            // With no { the start is kept; with no } LastIndexOf gives -1, so the string becomes
            // empty.
            s = s.Substring(Math.Max(0, s.IndexOf('{')));
            s = s.Substring(0,s.LastIndexOf('}')+1);
            Json js = Json.decode(s, false);
            if (js != null)
            {
                if (js.has("code") && js.getInt("code") == 200)
                {
                    if (_onOK != null)
                    {
                        UIThread.call(onRetOk, js);
                    }
                    else Log.log(_okTips, true);

                }
                else
                {
                    logError(js.getInt("code"),js.getString("msg"));

                }

            }
            else Log.log("返回数据有问题", true);
        }

        private void onRetOk(object o)
        {
            _onOK(o as Json, this.data);
            this.data = null;
        }
        private void onRetErr(object o)
        {
            _onErr(o as Json, this.data);
            this.data = null;
        }

        /// <summary>
        /// The error text is parsed whole, without the brace trimming onOk does. If no error
        /// callback is set, or the text is not JSON, only _errTips is logged.
        /// </summary>
        private void onError(String s)
        {
            Console.WriteLine(s);
            if (_onErr != null)
            {
                Json js = Json.decode(s,false);
                if (js != null)
                {
                    UIThread.call(onRetErr,js);

                }
                else
                {
                    Log.log(_errTips, true);
                }
                return;
            }
            Log.log(_errTips, true);
        }

        private void logError(Int32 code,String msg)
        {
            // Message precedence is the registered text for the code, then the server's non-empty
            // msg, then _errTips.
            if (_dict.ContainsKey(code))
            {
                Log.log(_dict[code], true);
            }
            else Log.log((msg != null && msg != "")? msg:_errTips, true);
        }
    }
}
