// Stand-in for the Unity engine's WWW and WWWForm: real HTTP through HttpClient. The request is
// carried out when the WWW is made, so it is done before the coroutine that yields it resumes on
// the next frame, and replies come back in the order they were sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>> ();

		public void AddField (string name, string value)
		{
			fields.Add (new KeyValuePair<string, string> (name, value ?? ""));
		}

		public void AddField (string name, int value)
		{
			AddField (name, value.ToString ());
		}
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };

		public string url { get; private set; }
		public byte[] bytes { get; private set; }
		public string error { get; private set; }
		public bool isDone { get; private set; }

		public WWW (string url) : this (url, null)
		{
		}

		public WWW (string url, WWWForm form)
		{
			this.url = url;
			bytes = new byte[0];
			try {
				if (url.StartsWith ("file://")) {
					bytes = File.ReadAllBytes (new Uri (url).LocalPath);
				} else {
					HttpRequestMessage request = new HttpRequestMessage (form == null ? HttpMethod.Get : HttpMethod.Post, url);
					if (form != null)
						request.Content = new FormUrlEncodedContent (form.fields);
					HttpResponseMessage response = client.Send (request);
					bytes = response.Content.ReadAsByteArrayAsync ().Result;
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (Exception e) {
				error = e.GetBaseException ().Message;
			}
			isDone = true;
		}

		public string text { get { return Encoding.UTF8.GetString (bytes); } }

		public Texture2D texture { get { return new Texture2D { name = url }; } }

		public AudioClip audioClip { get { return new AudioClip { name = url }; } }

		public void Dispose ()
		{
		}
	}
}
