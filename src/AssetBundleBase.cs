using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// アセットバンドル　ダウンロードの基底クラス．
/// Every batch's main assets go into one list, so an item keeps its index across batches.
/// </summary>
public class AssetBundleBase : MonoBehaviour
{
	private const string BUNDLE_EXTENSION = ".unity3d";
	private const int BUNDLE_VERSION = 1;

	/// <summary>
	/// Where the bundles are served from; "Data/Levels" is read from bundleURL + "Data/Levels.unity3d".
	/// </summary>
	public string bundleURL = "file://AssetBundles/";

	private List<Object> m_Items;
	private int m_Total;

	/// <summary>
	/// 初期化処理
	/// </summary>
	protected void Init ()
	{
		m_Items = new List<Object> ();
		m_Total = 0;
	}

	/// <summary>
	/// Number of bundles in the coming batch.
	/// </summary>
	public void SetTotal (int total)
	{
		m_Total = total;
	}

	/// <summary>
	/// Downloads each bundle in order and adds its main asset to the items; a failed one adds null
	/// so that later indices stay in step. Global.UseAssetBundleCache picks a cached load.
	/// </summary>
	public IEnumerator DownloadAssetBundles (List<string> bundleNames)
	{
		for (int i = 0; i < bundleNames.Count; i++) {
			string url = bundleURL + bundleNames [i] + BUNDLE_EXTENSION;
			WWW www = Global.UseAssetBundleCache ? WWW.LoadFromCacheOrDownload (url, BUNDLE_VERSION) : new WWW (url);
			yield return www;

			if (www.error != null) {
				Debug.LogError (www.error);
				m_Items.Add (null);
				continue;
			}
			AssetBundle bundle = www.assetBundle;
			m_Items.Add (bundle.mainAsset);
			bundle.Unload (false);
			Debug.Log ("Downloaded " + bundleNames [i] + " (" + (i + 1) + "/" + m_Total + ")");
		}
	}

	public Object GetItem (int index)
	{
		return m_Items [index];
	}
}
