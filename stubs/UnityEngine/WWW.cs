// Stand-in for the Unity engine's WWW and AssetBundle. The bundle server is a folder on this
// machine, named by a file URL; a bundle file there is this stand-in's text format: its first line
// names the main asset's type ("TextAsset" or "tk2dSpriteCollectionData") and the other lines are
// the text, or the collection's sprite names one a line.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class WWW
	{
		private static readonly Dictionary<string, WWW> s_Cache = new Dictionary<string, WWW> ();
		private readonly string m_Text;

		public WWW (string url)
		{
			string path = url.StartsWith ("file://") ? url.Substring (7) : url;
			if (File.Exists (path)) {
				m_Text = File.ReadAllText (path);
			} else {
				error = "Couldn't open file " + path;
			}
		}

		/// <summary>
		/// A URL and version loaded before come from the cache without reading the folder again.
		/// </summary>
		public static WWW LoadFromCacheOrDownload (string url, int version)
		{
			string key = url + "#" + version;
			WWW www;
			if (!s_Cache.TryGetValue (key, out www) || www.error != null) {
				www = s_Cache [key] = new WWW (url);
			}
			return www;
		}

		public string error { get; private set; }

		public AssetBundle assetBundle {
			get { return m_Text == null ? null : new AssetBundle (m_Text); }
		}
	}

	public class AssetBundle : Object
	{
		private readonly Object m_MainAsset;

		internal AssetBundle (string content)
		{
			string[] lines = content.Replace ("\r", "").Split ('\n');
			string body = string.Join ("\n", lines, 1, lines.Length - 1);
			if (lines [0].Trim () == "tk2dSpriteCollectionData") {
				GameObject go = new GameObject ("SpriteCollection");
				Host.Prefab (go, null);
				go.AddComponent<tk2dSpriteCollectionData> ().spriteNames = body.Split (new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
				m_MainAsset = go;
			} else {
				m_MainAsset = new TextAsset (body);
			}
		}

		public Object mainAsset {
			get { return m_MainAsset; }
		}

		public void Unload (bool unloadAllLoadedObjects)
		{
		}
	}
}
