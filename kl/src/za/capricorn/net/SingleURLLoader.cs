/*
 * Runs HTTP requests one at a time through a single shared WebClient, and queues any request that
 * arrives while another is in flight. The public static methods forward to one hidden instance.
 * Its loadx overloads either start a LoadItem at once or add it to a list. loadItem sets the
 * headers and picks a GET download, a JSON or form POST, or a multipart upload built by the nested
 * controller. Every WebClient completion handler captures Set-Cookie, calls the item's complete or
 * error callback, then calls next(), which resends a failed item marked for retry or starts the
 * oldest queued one.
 */
using System;
using System.Net;
using System.Text;
using Valvobex.utils.json;
using System.Collections;
using System.IO;
using Valvobex.utils;
using Valvobex.geom.hash;
using Valvobex.net;

namespace za.capricorn.net
{
    class SingleURLLoader
    {
        /// <summary>
        /// Receives the UTF-8 response body with the spaces and line breaks around it removed.
        /// </summary>
        public delegate void completeCallBack(string s);
        /// <summary>
        /// Called with null on every failure, so the exception itself never reaches the caller.
        /// </summary>
        public delegate void errorCallBack(string s);
        /// <summary>
        /// Download progress arrives as a 0–1 fraction and upload progress as a 0–100 percentage.
        /// </summary>
        public delegate void progressCallBack(float f);

        /// <summary>
        /// One client is shared by every request, which is why only one request may run at a time
        /// while the others wait in _arrURL.
        /// </summary>
        private static WebClient _client = new WebClient();
        private static bool binit = initClient();
        /// <summary>
        /// Set by loadItem and cleared only in next(), so it marks that a request is in flight and
        /// that new ones must queue.
        /// </summary>
        private bool _isLoading = false;
        /// <summary>
        /// First-in, first-out list of pending LoadItem objects: new items are added at the end and
        /// taken from index 0.
        /// </summary>
        private ArrayList _arrURL;
        private LoadItem _currentItem;
        private char[] _arrTrim;
        private UploadFileController _uploadController;
        /// <summary>
        /// Last Set-Cookie header value received, sent back unchanged as the Cookie header on
        /// requests whose needCookie is true.
        /// </summary>
        private string _cookie;

        /// <summary>
        /// Must stay declared after _client, because static fields initialise in textual order and
        /// the constructor's init() subscribes to _client.
        /// </summary>
        private static SingleURLLoader _ins = new SingleURLLoader();

        private static bool initClient()
        {
            return true;
        }

        public static void load(string url)
        {
            _ins.loadx(url);
        }

        public static void load(LoadItem item)
        {
            _ins.loadx(item);
        }

        /// <summary>
        /// Sends a POST that neither carries the stored cookie nor updates it, because handleCookie
        /// also checks needCookie; needRetry makes a failed request be sent again.
        /// </summary>
        public static void loadNoCookie(string url, completeCallBack funcComplete, progressCallBack funcProgress, errorCallBack funcError = null, bool needRetry = false)
        {
            _ins.loadx(url, funcComplete, SingleURLLoaderMethod.POST, funcError, funcProgress, false, needRetry);
        }

        /// <summary>
        /// Defaults to GET, unlike the overload below, which defaults to POST.
        /// </summary>
        public static void load(string url, completeCallBack funcComplete, progressCallBack funcProgress)
        {
            _ins.loadx(url, funcComplete, funcProgress);
        }

        public static void load(string url, completeCallBack funcComplete, string method = SingleURLLoaderMethod.POST, errorCallBack funcError = null, progressCallBack funcProgress = null)
        {
            _ins.loadx(url, funcComplete, method, funcError, funcProgress);
        }

        /// <summary>
        /// The files are read from disk when the upload actually starts, not when it is queued.
        /// </summary>
        public static void uploadFile(string url, UploadFilesVO vo, completeCallBack funcComplete, errorCallBack funcError = null, progressCallBack funcProgress = null)
        {
            _ins.uploadFilex(url, vo, funcComplete, funcError, funcProgress);
        }

        public SingleURLLoader()
        {
            init();
        }

        /// <summary>
        /// The handlers are attached to the static client, so each further instance would attach
        /// another set to the same events.
        /// </summary>
        private void init()
        {
            _arrURL = new ArrayList();
            // These default headers are replaced for each request in loadItem.
            _client.Headers = new WebHeaderCollection();
            _client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
            _client.Headers.Add("Accept-Language", "zh-cn");

            _client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgress);
            _client.DownloadDataCompleted += new DownloadDataCompletedEventHandler(client_DownloadCompleted);
            _client.UploadProgressChanged += new UploadProgressChangedEventHandler(clientUploadProgress);
            _client.UploadDataCompleted += new UploadDataCompletedEventHandler(client_UploadCompleted);
            _client.UploadFileCompleted += new UploadFileCompletedEventHandler(client_UploadFileCompleted);
            // Characters stripped from both ends of every response by trim().
            _arrTrim = new char[] { ' ', '\n', '\r' };
            _uploadController = new UploadFileController(_client);
        }

        private void loadx(string url)
        {
            loadx(url, null, SingleURLLoaderMethod.GET, null, null);
        }

        private void loadx(string url, completeCallBack funcComplete, progressCallBack funcProgress)
        {
            loadx(url, funcComplete, SingleURLLoaderMethod.GET, null, funcProgress);
        }

        /// <summary>
        /// Locks the instance so that the _isLoading check and the start or enqueue happen as one
        /// step relative to next().
        /// </summary>
        private void loadx(LoadItem item)
        {
            lock (this)
            {
                if (_isLoading)
                {
                    _arrURL.Add(item);
                    return;
                }
                _currentItem = item;
                loadItem(_currentItem);
            }

        }

        /// <summary>
        /// Defaults to GET with cookie use on and retry off; the item is built the same way whether
        /// it starts now or waits.
        /// </summary>
        private void loadx(string url, completeCallBack funcComplete, string method = SingleURLLoaderMethod.GET, errorCallBack funcError = null, progressCallBack funcProgress = null, bool needCookie = true, bool needRetry = false)
        {
            lock (this)
            {
                if (_isLoading)
                {
                    _arrURL.Add(new LoadItem(url, funcComplete, funcError, funcProgress, method, null, needCookie, needRetry));
                    return;
                }
                _currentItem = new LoadItem(url, funcComplete, funcError, funcProgress, method, null, needCookie, needRetry);
                loadItem(_currentItem);
            }

        }

        /// <summary>
        /// Queues or starts a multipart POST; the item carries the file set, and retry is always
        /// off.
        /// </summary>
        private void uploadFilex(string url, UploadFilesVO vo, completeCallBack funcComplete, errorCallBack funcError = null, progressCallBack funcProgress = null, bool needCookie = true)
        {
            lock (this)
            {
                if (_isLoading)
                {
                    _arrURL.Add(new LoadItem(url, funcComplete, funcError, funcProgress, SingleURLLoaderMethod.POST, vo, needCookie, false));
                    return;
                }
                _currentItem = new LoadItem(url, funcComplete, funcError, funcProgress, SingleURLLoaderMethod.POST, vo, needCookie, false);
                loadItem(_currentItem);
            }
        }

        /// <summary>
        /// Marks the client busy and starts exactly one asynchronous WebClient operation, whose
        /// completion handler later calls next().
        /// </summary>
        private void loadItem(LoadItem item)
        {
            _isLoading = true;
            _currentItem = item;

            // A non-null raw JSON payload switches the content type and becomes the POST body in
            // place of the URL's form part.
            Json raw = _currentItem.getRawJson();

            // Headers are rebuilt from scratch so that a Cookie or multipart Content-Type left by
            // the previous request does not carry into this one.
            _client.Headers = new WebHeaderCollection();
            if (raw != null)
            {
                _client.Headers.Add("Content-Type", "application/json");
            }
            else
            {
                _client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
            }
            _client.Headers.Add("Accept-Language", "zh-cn");
            // A missing or empty cookie is skipped, so no empty Cookie header is sent.
            if (_currentItem.needCookie && _cookie != null && _cookie != "")
            {
                _client.Headers.Add("Cookie", _cookie);
            }
            // The branch is chosen by method alone, so a GET item's file set and JSON payload are
            // ignored.
            if (item.method == SingleURLLoaderMethod.GET)
            {
                _client.DownloadDataAsync(new Uri(_currentItem.url));
            }
            else if(_currentItem.fileVo!=null)
            {
                // The controller overwrites Content-Type with its boundary, and the result arrives
                // in client_UploadCompleted.
                _uploadController.upload(_currentItem);
            }
            else
            {
                // StringUtils.splitHtml splits the URL: the first part is the request address and
                // the second part, when present, is the form body.
                string[] arr = StringUtils.splitHtml(_currentItem.url);
                if (raw != null)
                {
                    _client.UploadDataAsync(new Uri(arr[0]), SingleURLLoaderMethod.POST,
                        Encoding.UTF8.GetBytes(raw.ToString()));
                }
                else
                {
                    // With no second part, an empty body is posted.
                    _client.UploadDataAsync(new Uri(arr[0]), SingleURLLoaderMethod.POST,
                        Encoding.UTF8.GetBytes(arr.Length > 1 ? arr[1] : ""));
                }
            }
        }

        /// <summary>
        /// Reads Set-Cookie first, then reports the result, then calls next(); a request made
        /// inside a callback is queued, because _isLoading is still true at that point.
        /// </summary>
        private void client_DownloadCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            handleCookie();
            if (e.Error == null)
            {
                if (_currentItem.complete != null)
                {
                    _currentItem.complete(trim(Encoding.UTF8.GetString(e.Result)));
                }
            }
            else
            {
                if (_currentItem.error != null)
                {
                    _currentItem.error(null);
                }
                // Marks the item so that next() resends it when needRetry is set.
                _currentItem.isError = true;
            }
            next();
        }

        public object DataConfigMessageBox { get; private set; }

        /// <summary>
        /// Handles both form or JSON POSTs and multipart uploads, since both go through
        /// UploadDataAsync.
        /// </summary>
        private void client_UploadCompleted(object sender, UploadDataCompletedEventArgs e)
        {
            handleCookie();
            try
            {
                if (e.Error == null)
                {
                    // trim() removes only spaces and line breaks, so the loop below also skips
                    // leading tabs and NUL characters; for example "\t\0ok" becomes "ok".
                    var d = trim(Encoding.UTF8.GetString(e.Result));
                    if (d != null && d.Length > 0)
                    {
                        int start = 0;
                        char c = d[0];
                        while (c == ' ' || c == '\r' || c == '\n' || c == '\t' || c == '\0')
                        {
                            start++;
                            if (start == d.Length) break;
                            c = d[start];
                        }
                        if (start != 0)
                        {
                            d = d.Substring(start);
                        }
                    }
                    if (_currentItem.complete != null)
                    {
                        _currentItem.complete(d);
                    }
                }
                else
                {
                    if (_currentItem.error != null)
                    {
                        _currentItem.error(null);
                    }
                    _currentItem.isError = true;
                    Console.WriteLine(e.Error.Message);
                }
                // Puts back the form content type that the multipart upload replaced; loadItem
                // rebuilds the headers for the next request either way.
                if (_currentItem.fileVo != null)
                {
                    _client.Headers.Remove("Content-Type");
                    _client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                }
            }
            catch (Exception)
            { 
            }
            next();
        }

        /// <summary>
        /// Passes WebClient's integer percentage on as the float, so upload callbacks see values
        /// like 42 rather than 0.42.
        /// </summary>
        private void clientUploadProgress(object sender, UploadProgressChangedEventArgs e)
        {
            if (_currentItem.progress != null)
            {
                _currentItem.progress(e.ProgressPercentage);
            }
        }

        /// <summary>
        /// Follows the same reporting path as client_DownloadCompleted, for UploadFileAsync
        /// results.
        /// </summary>
        private void client_UploadFileCompleted(object sender, UploadFileCompletedEventArgs e)
        {
            handleCookie();
            if (e.Error == null)
            {
                if (_currentItem.complete != null)
                {
                    _currentItem.complete(trim(Encoding.UTF8.GetString(e.Result)));
                }
            }
            else
            {
                if (_currentItem.error != null)
                {
                    _currentItem.error(null);
                }
                _currentItem.isError = true;
            }
            next();
        }

        /// <summary>
        /// Keeps the whole Set-Cookie header string as the server sent it; a response without one
        /// leaves the earlier cookie in place.
        /// </summary>
        private void handleCookie()
        {
            if (_currentItem.needCookie && _client.ResponseHeaders != null)
            {
                try
                {
                    string str = _client.ResponseHeaders["Set-Cookie"];
                    if (str != null)
                    {
                        _cookie = str;
                    }
                }
                catch (Exception) 
                { 
                }
            }
        }

        /// <summary>
        /// Trims only spaces, CR and LF, so tabs and other whitespace stay.
        /// </summary>
        private string trim(string s)
        {
            return s.Trim(_arrTrim);
        }

        private void client_DownloadProgress(object sender, DownloadProgressChangedEventArgs e)
        {
            Console.WriteLine("down: " + (e.BytesReceived / e.TotalBytesToReceive).ToString());
            if (_currentItem.progress != null)
            {
                // The callback gets the fraction received; for example, 512 of 2048 bytes gives
                // 0.25.
                _currentItem.progress((float)e.BytesReceived / (float)e.TotalBytesToReceive);
            }
        }

        /// <summary>
        /// Runs after every completion: it clears the busy flag, then either resends the current
        /// item or starts the oldest queued one; with nothing queued the loader stays idle until
        /// the next load call.
        /// </summary>
        private void next()
        {
            lock (this)
            {
                _isLoading = false;
                // A failed item with retry enabled is sent again before anything queued behind it,
                // with its error mark cleared so that a success ends the retries.
                if (_currentItem != null && _currentItem.isError && _currentItem.needRetry)
                {
                    _currentItem.isError = false;
                    loadItem(_currentItem);
                    return;
                }
                if (_arrURL.Count > 0)
                {
                    _currentItem = (LoadItem)_arrURL[0];
                    _arrURL.RemoveAt(0);
                    loadItem(_currentItem);
                }
            }
        }

        /// <summary>
        /// Builds a multipart/form-data body in memory from an item's text fields and files, and
        /// posts it through the shared client.
        /// </summary>
        private class UploadFileController
        {
            private WebClient _wc;
            private string _boundary;
            /// <summary>
            /// Encoded parts in order; the list is reset for each upload and closed off by
            /// mergeContent.
            /// </summary>
            private ArrayList _arrBytes;
            private Encoding _encoding = Encoding.UTF8;

            public UploadFileController(WebClient wc)
            {
                _wc = wc;
            }

            /// <summary>
            /// Text fields go first, then files, then the closing boundary, all in one buffer, so
            /// the whole of every file is held in memory.
            /// </summary>
            public void upload(LoadItem it)
            {
                _arrBytes = new ArrayList();
                // The boundary is 27 dashes plus the current tick count in lowercase hex, so
                // uploads started at different ticks get different boundaries.
                _boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x");
                _wc.Headers.Remove("Content-Type");
                _wc.Headers.Add("Content-Type", "multipart/form-data; boundary=" + _boundary);
                // Keys and values are cast with as, so a non-string entry becomes null and
                // string.Format writes it as an empty name or value.
                IIterator it2 = it.fileVo.hashParams.Iterator;
                while(it2.MoveNext())
                {
                    setFieldValue(it2.Key as string, it2.Value as string);
                }
                it2 = it.fileVo.hashFiles.Iterator;
                while(it2.MoveNext())
                {
                    // Only the file-name part of the path is sent as the filename, and every file
                    // is labelled application/octet-stream.
                    setFieldValue(it2.Key as string,Path.GetFileName(it2.Value as string), "application/octet-stream",FileUtils.readBinaryFile(it2.Value as string));
                }
                // Posts only to the address part from splitHtml; any second part is dropped in
                // multipart mode.
                _wc.UploadDataAsync(new Uri(StringUtils.splitHtml(it.url)[0]), mergeContent());
            }

            private void setFieldValue(string fieldName, string fieldValue)
            {
                // Part layout: --boundary, CRLF, Content-Disposition with the field name, a blank
                // line, the value, CRLF.
                var s = string.Format("--" + _boundary + "\r\nContent-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}\r\n", fieldName, fieldValue);
                _arrBytes.Add(_encoding.GetBytes(s));
            }

            private void setFieldValue(string fieldName, string filename, string contentType, byte[] fileBytes)
            {
                // A file that reads back as null is left out entirely rather than sent empty.
                if (fileBytes == null)
                {
                    return;
                }
                string formItemTail = "\r\n";
                string formFileItem = string.Format("--" + _boundary + "\r\nContent-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: {2}\r\n\r\n"
                    , fieldName, filename, contentType);
                byte[] headBytes = _encoding.GetBytes(formFileItem);
                byte[] formItemTailBytes = _encoding.GetBytes(formItemTail);
                // Part size is the header bytes plus the file bytes plus the 2-byte CRLF; for
                // example, a 100-byte header and a 1000-byte file give 1102.
                byte[] bArr = new byte[headBytes.Length + fileBytes.Length + formItemTailBytes.Length];
                headBytes.CopyTo(bArr, 0);
                fileBytes.CopyTo(bArr, headBytes.Length);
                formItemTailBytes.CopyTo(bArr, headBytes.Length + fileBytes.Length);
                _arrBytes.Add(bArr);
            }

            /// <summary>
            /// Must run once per upload, after all fields are added: it appends the closing
            /// boundary to _arrBytes, so a second call would add another one.
            /// </summary>
            private byte[] mergeContent()
            {
                int totalLength = 0;
                int index = 0;
                // With a 15-digit hex tick count this footer is 48 bytes, so parts of 120 and 3000
                // bytes merge into a 3168-byte body.
                string footer = "--" + _boundary + "--\r\n";
                byte[] footerBytes = _encoding.GetBytes(footer);
                _arrBytes.Add(footerBytes);
                foreach (byte[] arr in _arrBytes)
                {
                    totalLength += arr.Length;
                }

                byte[] ret = new byte[totalLength];
                foreach (byte[] arr in _arrBytes)
                {
                    arr.CopyTo(ret, index);
                    index += arr.Length;
                }
                return ret;
            }

        }
    }

    /// <summary>
    /// loadItem compares method names by string equality, and sends anything other than GET as a
    /// POST.
    /// </summary>
    class SingleURLLoaderMethod
    {
        public const string POST = "POST";
        public const string GET = "GET";
    }

    /// <summary>
    /// Collects form fields and file paths for uploadFile; files are keyed by form field name and
    /// read only when the upload starts.
    /// </summary>
    public class UploadFilesVO
    {
        public Hash hashFiles = new Hash();
        public Hash hashParams = new Hash();

        public void addFile(string key,string path)
        {
            hashFiles.Add(key, path);
        }

        public void addParam(string key,string value)
        {
            hashParams.Add(key, value);
        }

    }
}
