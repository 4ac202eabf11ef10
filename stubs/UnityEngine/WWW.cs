// Stand-in for the Unity engine, not the engine: WWW and WWWForm as real HTTP requests. Every request goes to the
// base address of the setting EVENTSAPP_BASE_URL (the stand-in for DNS pointing the app's hosts here), keeping the
// URL's path and query.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum ThreadPriority { Low, BelowNormal, Normal, High }

	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		readonly List<Tuple<string, byte[], string>> files = new List<Tuple<string, byte[], string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }

		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { files.Add(Tuple.Create(fieldName, contents, fileName)); }

		internal HttpContent Content()
		{
			if (files.Count == 0) return new FormUrlEncodedContent(fields);
			MultipartFormDataContent content = new MultipartFormDataContent();
			foreach (KeyValuePair<string, string> f in fields) content.Add(new StringContent(f.Value), f.Key);
			foreach (Tuple<string, byte[], string> f in files) content.Add(new ByteArrayContent(f.Item2), f.Item1, f.Item3);
			return content;
		}
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient(new SocketsHttpHandler { MaxConnectionsPerServer = 8 }) { Timeout = TimeSpan.FromSeconds(60) };
		readonly Task request;
		byte[] body = new byte[0];
		string failure;

		/// <summary>
		/// Stored but never read in this stub. In Unity it sets the priority of the thread that
		/// decompresses a downloaded AssetBundle.
		/// </summary>
		public ThreadPriority threadPriority = ThreadPriority.Normal;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			request = Send(Redirect(url), form);
		}

		static string BaseAddress
		{
			get { return Environment.GetEnvironmentVariable("EVENTSAPP_BASE_URL") ?? "http://localhost:5080"; }
		}

		static string Redirect(string url)
		{
			int scheme = url.IndexOf("://", StringComparison.Ordinal);
			string rest = scheme < 0 ? url : url.Substring(scheme + 3);
			int slash = rest.IndexOf('/');
			return BaseAddress.TrimEnd('/') + (slash < 0 ? "/" : rest.Substring(slash));
		}

		async Task Send(string url, WWWForm form)
		{
			try
			{
				HttpRequestMessage message = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (form != null) message.Content = form.Content();
				using (HttpResponseMessage response = await client.SendAsync(message).ConfigureAwait(false))
				{
					body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				failure = e.Message;
			}
		}

		public bool isDone { get { return request.IsCompleted; } }
		public byte[] bytes { get { request.Wait(); return body; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public string error { get { request.Wait(); return failure; } }

		public void LoadImageIntoTexture(Texture2D texture) { texture.LoadImage(bytes); }

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }
	}
}
