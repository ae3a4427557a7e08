// Stand-in for the Unity engine's WWW: downloads at once with HttpClient, which follows the http_proxy setting.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using StbImageSharp;

namespace UnityEngine {

	public sealed class WWW : IDisposable {
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		public readonly string error;
		public readonly byte[] bytes = new byte[0];

		public WWW (string url) {
			try {
				HttpResponseMessage response = client.GetAsync (url).Result;
				bytes = response.Content.ReadAsByteArrayAsync ().Result;
				if (!response.IsSuccessStatusCode) {
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (Exception e) {
				error = e.GetBaseException ().Message;
			}
		}

		public string text { get { return Encoding.UTF8.GetString (bytes); } }

		// A PNG or JPEG gives its true size; Unity shows anything else it cannot read as an 8 x 8 texture.
		public Texture2D texture {
			get {
				bool png = bytes.Length > 8 && bytes[0] == 0x89 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
				bool jpeg = bytes.Length > 2 && bytes[0] == 0xFF && bytes[1] == 0xD8;
				ImageInfo? info = png || jpeg ? ImageInfo.FromStream (new MemoryStream (bytes)) : null;
				return info == null ? new Texture2D (8, 8) : new Texture2D (info.Value.Width, info.Value.Height);
			}
		}

		public void Dispose () {
		}

		public static string EscapeURL (string s) { return Uri.EscapeDataString (s); }
	}
}
