/*
 * Runs web requests one at a time through a single shared WebClient. The static load and
 * uploadFile methods forward to one instance, which starts a request at once or adds a LoadItem to
 * a queue while another is in flight. Each completion handler first stores the Set-Cookie header,
 * then calls the item's complete or error callback, then calls next. next either resends a failed
 * item that asks for a retry or starts the next queued one. POST bodies are sent as JSON, as
 * URL-encoded form text, or as a multipart body built by the nested controller for file uploads.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Collections;
using Valvobex.geom.hash;
using Valvobex.net;
using Valvobex.utils;
using Valvobex.utils.json;

namespace za.capricorn.net
{
	internal class SingleURLLoader
	{
		public delegate	void completeCallBack(string s);
		public delegate void errorCallBack(string s);
		public delegate void progressCallBack(float f);
	
		/// <summary>
		/// Shared by every instance and by the upload controller, so only one request can run at a
		/// time. WebClient rejects a second async call while it is busy, which is why new requests
		/// are queued instead of started.
		/// </summary>
		private static WebClient _client = new WebClient();
		
		/// <summary>
		/// Waiting LoadItems in arrival order; next always takes index 0 first.
		/// </summary>
		private ArrayList _arrURL;
		private static bool binit = initClient();

		private static bool initClient()
		{
			return true;
		}
		
		/// <summary>
		/// Set by loadItem and cleared in next; while it is true, new requests go into _arrURL
		/// instead of starting.
		/// </summary>
		private bool _isLoading = false;
		private LoadItem _currentItem = null;
		
		/// <summary>
		/// Characters stripped from both ends of each response text by trim.
		/// </summary>
		private char[] _arrTrim;
		
		public SingleURLLoader()
		{
			init();
		}
		
		private void init()
		{
			_arrURL = new ArrayList ();
			
			// loadItem builds a new header collection before every request, so these defaults are
			// replaced before any request is sent.
			_client.Headers = new WebHeaderCollection ();
			
			_client.Headers.Add ("Content-Type", "application/x-www-form-urlencoded");
			_client.Headers.Add ("Accept-Language", "zh-cn");
			
			// Handlers are attached to the static client per instance; since only _ins is
			// constructed, each event reaches one set of handlers.
			_client.DownloadProgressChanged += client_DownloadProgress;
			_client.DownloadDataCompleted += client_DownloadCompleted;
			
			_client.UploadProgressChanged += clientUploadProgress;
			_client.UploadDataCompleted += client_UploadCompleted;
			
			_client.UploadFileCompleted += client_UploadFileCompleted;
			
			_arrTrim = new char[3];
			
			_arrTrim [0] = ' ';
			_arrTrim [1] = '\n';
			_arrTrim [2] = '\r';
			
			// The controller sends its multipart body through the same client, so its completion
			// arrives at client_UploadCompleted.
			_uploadController = new UploadFileController(_client);
		}
		
		/// <summary>
		/// All static entry points delegate to this instance, and lock(this) guards its queue and
		/// busy flag.
		/// </summary>
		private static SingleURLLoader _ins = new SingleURLLoader();
		
		public static void load(string url)
		{
			_ins.loadx(url);
		}
		
		public static void load(LoadItem item)
		{
			_ins.loadx(item);
		}
		
		/// <summary>
		/// Sends a POST that neither attaches nor stores the session cookie; with needRetry true, a
		/// failed request is sent again from next.
		/// </summary>
		public static void loadNoCookie(string url, completeCallBack funcComplete,
		                                progressCallBack funcProgress,
		                                errorCallBack funcError = null,
		                                bool needRetry = false)
		{
			_ins.loadx(url, funcComplete, "POST", funcError, funcProgress, false, needRetry);
		}

		public static void load(string url, completeCallBack funcComplete,
		                        progressCallBack funcProgress)
		{
			_ins.loadx(url, funcComplete, funcProgress);
		}
		
		/// <summary>
		/// Defaults to POST with the cookie; any method other than GET takes the upload branch in
		/// loadItem.
		/// </summary>
		public static void load(string url, completeCallBack funcComplete,
			                    string method = SingleURLLoaderMethod.POST,
		                        errorCallBack funcError = null,
		                        progressCallBack funcProgress = null)
		{
			_ins.loadx(url, funcComplete, method, funcError, funcProgress, true, false);
		}
		
		public static void uploadFile(string url, UploadFilesVO vo, completeCallBack funcComplete,
		                              errorCallBack funcError = null,
		                              progressCallBack funcProgress = null)
		{
			_ins.uploadFilex(url, vo, funcComplete, funcError, funcProgress);
		}

		/// <summary>
		/// GET with no callbacks: the response is fetched and nothing receives it.
		/// </summary>
		private void loadx(string url)
		{
			this.loadx(url, null, SingleURLLoaderMethod.GET);
		}

		private void loadx(string url, completeCallBack funcComplete, progressCallBack funcProgress)
		{
			this.loadx(url, funcComplete, SingleURLLoaderMethod.GET, null, funcProgress);
		}

		/// <summary>
		/// Queues a prepared item or starts it at once, under the same lock that next uses.
		/// </summary>
		private void loadx(LoadItem item)
		{
			lock(this) {
				if (_isLoading) {
					_arrURL.Add (item);
				} else {
					_currentItem = item;
					loadItem(_currentItem);
				}
			}
		}
		
		private void loadx(string url, completeCallBack funcComplete, string method = SingleURLLoaderMethod.GET,
		                   errorCallBack funcError = null,
		                   progressCallBack funcProgress = null,
		                   bool needCookie = true,
		                   bool needRetry = false)
		{
			lock (this) {			
				if (_isLoading) {
					_arrURL.Add (new LoadItem (url, funcComplete, funcError, funcProgress, method, null, needCookie, needRetry));
				} else {
					_currentItem = new LoadItem (url, funcComplete, funcError, funcProgress, method, null, needCookie, needRetry);
					
					loadItem (_currentItem);
				}
			}
		}
		
		private void uploadFilex(string url, UploadFilesVO vo, completeCallBack funcComplete, errorCallBack funcError = null,
		                         progressCallBack funcProgress = null,
		                         bool needCookie = true)
		{
			// Builds a POST item that carries the file set; retry is always off for uploads.
			if (_isLoading) {
				_arrURL.Add (new LoadItem (url, funcComplete, funcError, funcProgress, SingleURLLoaderMethod.POST, vo, needCookie, false));
			} else {
				_currentItem = new LoadItem (url, funcComplete, funcError, funcProgress, SingleURLLoaderMethod.POST, vo, needCookie, false);
				
				loadItem (_currentItem);
			}
		}
		
		/// <summary>
		/// Starts one request: marks the loader busy, rebuilds the headers, then chooses the
		/// transfer by method and payload.
		/// </summary>
		private void loadItem(LoadItem item)
		{
			_isLoading = true;
			_currentItem = item;
			
			Json jtmp = _currentItem.getRawJson();
			
			// A fresh collection drops the multipart Content-Type and the Cookie header left over
			// from the previous request.
			_client.Headers = new WebHeaderCollection ();
			
			if (jtmp!=null)
				_client.Headers.Add ("Content-Type", "application/json");
			else
				_client.Headers.Add ("Content-Type", "application/x-www-form-urlencoded");
			_client.Headers.Add ("Accept-Language", "zh-cn");
			
			// Sends back the last Set-Cookie value that was stored; nothing is sent until a
			// cookie-using response has set one.
			if (_currentItem.needCookie)
			{
				if (_cookie!=null && _cookie!="")
					_client.Headers.Add ("Cookie", _cookie);
			}
			
			if (item.method == SingleURLLoaderMethod.GET)
			{
				_client.DownloadDataAsync (new Uri (_currentItem.url));
			}
			else
			{
				// File uploads go to the controller, which replaces Content-Type with the
				// multipart boundary.
				if (_currentItem.fileVo!=null)
				{
					_uploadController.upload(_currentItem);
				}
				else
				{
					String[] arrTmp = StringUtils.splitHtml(_currentItem.url);
				
					// The first element of the split URL is the address. A JSON payload becomes
					// the body; otherwise the second element is the form body, or an empty body if
					// there is no second element.
					if (jtmp!=null)
					{
						_client.UploadDataAsync(new Uri(arrTmp[0]), SingleURLLoaderMethod.POST, 
						                        Encoding.UTF8.GetBytes(jtmp.ToString()));
					} else
					_client.UploadDataAsync (new Uri (arrTmp[0]), SingleURLLoaderMethod.POST, 
					                         Encoding.UTF8.GetBytes (arrTmp.Length>1?arrTmp[1]:""));
				}
			}
		}
		
		/// <summary>
		/// Handles GET completions. The cookie is captured even on failure, and the error callback
		/// receives null rather than the exception.
		/// </summary>
		private void client_DownloadCompleted(Object sender, DownloadDataCompletedEventArgs e)
		{
			handleCookie();
			
			if (e.Error == null)
				_currentItem.complete?.Invoke (trim(Encoding.UTF8.GetString (e.Result)));
			else {
				_currentItem.error?.Invoke (null);
				_currentItem.isError = true;
			}
			
			next ();
		}
		
		private UploadFileController _uploadController;

		public object DataConfigMessageBox
		{
			get;
			private set;
		}

		/// <summary>
		/// Handles completion of form, JSON and multipart POSTs.
		/// </summary>
		private void client_UploadCompleted (object sender, UploadDataCompletedEventArgs e)
		{
			handleCookie();
			try
			{
				if (e.Error == null)
				{
					String strRet = trim(Encoding.UTF8.GetString (e.Result));
				
					if (strRet!=null && strRet.Length>0)
					{
						// trim leaves tabs and NUL characters in place, so leading ones are cut
						// here; for example, "\t\0ok" gives i = 2 and "ok".
						int i;
						for(i=0; strRet[i]==' ' || strRet[i]=='\r' || strRet[i]=='\n'
						    || strRet[i]=='\t' || strRet[i]=='\0'; i++);
						if (i!=0)
							strRet = strRet.Substring (i);
					}
					_currentItem.complete?.Invoke (strRet);
				}
				else {
					_currentItem.error?.Invoke (null);
					
					_currentItem.isError = true;

					Console.WriteLine(e.Error.Message);
				}
				
				// After a multipart upload, Content-Type is set back to form encoding.
				if (_currentItem.fileVo!=null)
				{
					_client.Headers.Remove("Content-Type");
					
					_client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
				}
			} catch (Exception) {}
			
			// Runs even when a callback throws, because the catch above swallows the exception, so
			// the queue keeps moving.
			next ();
		}
		
		private void clientUploadProgress (object sender, UploadProgressChangedEventArgs e)
		{
			_currentItem.progress?.Invoke (e.ProgressPercentage);
		}

		/// <summary>
		/// Same flow as the GET handler, for WebClient file-upload completions.
		/// </summary>
		private void client_UploadFileCompleted (object sender, UploadFileCompletedEventArgs e)
		{
			handleCookie();
			
			if (e.Error == null)
				_currentItem.complete?.Invoke (trim(Encoding.UTF8.GetString (e.Result)));
			else {
				_currentItem.error?.Invoke (null);
				_currentItem.isError = true;
			}
			
			next ();
		}
		
		private String _cookie = null;
		
		/// <summary>
		/// Stores the whole Set-Cookie header of the latest response whose item uses cookies. A
		/// response without that header leaves the stored value unchanged.
		/// </summary>
		private void handleCookie()
		{
			if (_currentItem.needCookie && _client.ResponseHeaders!=null)
			{
				try
				{
					String strTmp = _client.ResponseHeaders["Set-Cookie"];
				
					if (strTmp != null)
					{
						_cookie = strTmp;
					}
				} catch (Exception) {}
			}
		}
		
		private String trim (String s)
		{
			return s.Trim (_arrTrim);
		}

		/// <summary>
		/// Called at the end of every completion handler. A failed item with needRetry is resent
		/// before anything in the queue; otherwise the oldest queued item starts. With an empty
		/// queue the loader stays idle until the next load call.
		/// </summary>
		private void next()
		{
			lock (this) {
				_isLoading = false;
		
				if (_currentItem!=null && _currentItem.isError && _currentItem.needRetry)
				{
					loadItem(_currentItem);
					return;
				}
		
				if (_arrURL.Count > 0)
				{
					_currentItem = (LoadItem)_arrURL [0];
					_arrURL.RemoveAt (0);
					loadItem (_currentItem);
				}
			}
		}
		
		private void client_DownloadProgress (object sender, DownloadProgressChangedEventArgs e)
		{
			Console.WriteLine ("down: " + (e.BytesReceived / e.TotalBytesToReceive));
			// Passes a fraction from 0 to 1, while upload progress passes a percentage from 0 to
			// 100.
			_currentItem.progress?.Invoke (e.BytesReceived / (float)e.TotalBytesToReceive);
		}
		
		/// <summary>
		/// Builds a multipart/form-data body in memory and sends it in a single UploadDataAsync
		/// call on the shared client.
		/// </summary>
		private class UploadFileController
		{
			private WebClient _wc;
			
			public UploadFileController(WebClient wc)
			{
				_wc = wc;
			}
			
			public void upload (LoadItem it)
			{
				// Parts are collected fresh for each upload, in this order: text fields, then
				// files, then the closing boundary.
				_arrBytes = new ArrayList();
				
				// The boundary is a run of dashes plus the current tick count in hex, so it
				// changes between uploads.
				_boundary = "---------------------------" + DateTime.Now.Ticks.ToString ("x");
				_wc.Headers.Remove("Content-Type");
				_wc.Headers.Add ("Content-Type", "multipart/form-data; boundary=" + _boundary);
				
				IIterator it1 = it.fileVo.hashParams.Iterator;
				
    			while(it1.MoveNext()) {     
        			setFieldValue(it1.Key as String, it1.Value as String);
    			}
				
				it1 = it.fileVo.hashFiles.Iterator;
				
    			while(it1.MoveNext()) {     
    				// Each file is read whole into memory, and the part's filename is only the
    				// last segment of its path.
    				setFieldValue(it1.Key as String,Path.GetFileName(it1.Value as String), "application/octet-stream", FileUtils.readBinaryFile(it1.Value as String));
    			}
				
				
				// No method is passed, so WebClient uses its default POST.
				_wc.UploadDataAsync (new Uri (StringUtils.splitHtml (it.url)[0]), mergeContent());
			}
			
			private string _boundary;
			
			/// <summary>
			/// Text part layout: the boundary line, Content-Disposition with the field name, a
			/// blank line, then the value followed by CRLF.
			/// </summary>
			private void setFieldValue (string fieldName, string fieldValue)
			{
				string template = "--" + _boundary
					+ "\r\nContent-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}\r\n";
				string data = string.Format (template, fieldName, fieldValue);
				_arrBytes.Add(_encoding.GetBytes(data));
			}
			
			private void setFieldValue(string fieldName, string filename, string contentType, byte[] fileBytes)
			{
				// A file that reads as null is left out of the body without an error.
				if (fileBytes==null) return;
				
				string endTemplate = "\r\n";
				
				string template = "--" + _boundary +
				"\r\nContent-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"" +
				"\r\nContent-Type: {2}\r\n\r\n";
				
				string data = string.Format(template, fieldName, filename, contentType);
				
				byte[] dataBytes = _encoding.GetBytes(data);
				byte[] endBytes = _encoding.GetBytes(endTemplate);
				
				// Header, file bytes and trailing CRLF form one part; for example, 120 header
				// bytes, a 1000-byte file and 2 end bytes give 1122.
				byte[] temp = new byte[(dataBytes.Length + fileBytes.Length) + endBytes.Length];
				
				dataBytes.CopyTo(temp, 0);
				fileBytes.CopyTo(temp, dataBytes.Length);
				endBytes.CopyTo(temp, dataBytes.Length + fileBytes.Length);
				
				_arrBytes.Add(temp);
			}
			
			/// <summary>
			/// Appends the closing boundary, sums every part's length to size one array, then
			/// copies the parts into it in order.
			/// </summary>
			private byte[] mergeContent ()
			{
				int l = 0;
				
				int pos = 0;

				string end = "--" + _boundary + "--\r\n"; //定义最后数据分隔线
				
				byte[] endBoundaryBytes = _encoding.GetBytes (end);
				
				_arrBytes.Add (endBoundaryBytes);
				
				foreach (byte[] bA in _arrBytes)
				{
					l += bA.Length;
				}
				
				byte[] arrRet = new byte[l];
				
				foreach (byte[] bA in _arrBytes)
				{
					bA.CopyTo(arrRet, pos);
					pos+=bA.Length;
				}
				
				return arrRet;
			}
			
			private ArrayList _arrBytes;
			
			private Encoding _encoding = System.Text.Encoding.UTF8; //文件使用UTF8编码
		}

	}
}
