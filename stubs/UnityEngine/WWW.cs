// Stand-in for the Unity engine: WWW. The request is done at construction: file:// URLs are read
// from disk, http(s) is fetched for real with one HttpClient (it honours http_proxy, which points
// at the media stand-in). Textures and clips are placeholders named by the URL.
using System;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static HttpClient client = new HttpClient();

		string url;

		public bool isDone { get { return true; } }
		public string error { get; private set; }
		public byte[] bytes { get; private set; }

		public WWW(string url)
		{
			this.url = url;
			try {
				if (url.StartsWith("file://")) {
					bytes = File.ReadAllBytes("/" + url.Substring("file://".Length).TrimStart('/'));
				} else {
					using (HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult()) {
						bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
						if (!response.IsSuccessStatusCode) {
							error = (int)response.StatusCode + " " + response.ReasonPhrase;
						}
					}
				}
			} catch (Exception e) {
				bytes = new byte[0];
				error = e.Message;
			}
		}

		// A new texture each call, as in Unity; its size is read from a PNG header, else 8 x 8.
		public Texture2D texture
		{
			get
			{
				Texture2D tex = new Texture2D();
				tex.name = url;
				tex.data = bytes;
				bool png = bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
				tex.width = png ? bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19] : 8;
				tex.height = png ? bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23] : 8;
				return tex;
			}
		}

		public AudioClip GetAudioClip()
		{
			AudioClip clip = new AudioClip();
			clip.name = url;
			return clip;
		}

		public void Dispose()
		{
		}
	}
}
