/*
 * Bundles one request job: URL, HTTP method (POST unless set), delegates of SingleURLLoader's
 * completion, error and progress callback types, optional upload files, cookie and retry flags, an
 * error flag, and a Json held privately behind setRawJson and getRawJson.
 */
using System;
using za.capricorn.net;
using Valvobex.utils.json;

namespace Valvobex.net
{
	class LoadItem
	{
		public string url;
		public SingleURLLoader.completeCallBack complete; 
		public SingleURLLoader.errorCallBack error;
		public SingleURLLoader.progressCallBack progress;

		public String method = "POST";
		public UploadFilesVO fileVo;
		public bool needCookie = true;
		public bool needRetry = false;

		public bool isError = false;

		public LoadItem() { }

		/// <summary>
		/// Unlike the parameterless constructor, this one requires method, so the POST default
		/// applies only there.
		/// </summary>
		public LoadItem(string url, SingleURLLoader.completeCallBack funcComplete, SingleURLLoader.errorCallBack funcError, SingleURLLoader.progressCallBack progress, string method, UploadFilesVO fileVo = null, bool needCookie = true, bool needRetry = false) {
			this.needCookie = needCookie;
			this.url = url;
			this.complete = funcComplete;
			this.error = funcError;
			this.progress = progress;
			this.method = method;
			this.needRetry = needRetry;
			this.fileVo = fileVo;
		}

		private Json _rawJson;
		public void setRawJson(Json json) {
			_rawJson = json;
		}

		public Json getRawJson() {
			return _rawJson;
		}
	}
}
