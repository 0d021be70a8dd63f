/*
 * Loads game text data and sprite collections from asset bundles at startup, then hands off to the
 * level manager. Start runs four download coroutines in a fixed order. Each one fills the shared
 * stringList with bundle paths, calls SetTotal and DownloadAssetBundles from the base class, and
 * then reads the results back with GetItem. The running count is the index into those results
 * across all four downloads, so the order of requests must match the order of reads. Once
 * AssetBundleCompleteEvent fires, the exposed properties hold whatever was loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//アセットバンドル　ダウンロードクラス

public class AssetBundleController : AssetBundleBase
{
		/// <summary>
		/// Reused path list, cleared at the start of every download step.
		/// </summary>
		private List<string> stringList;
		private tk2dSpriteCollectionData m_HeadCollectionData;
		private tk2dSpriteCollectionData m_BodyCollectionData;


		//file
		private TextAsset m_Levels;
		private TextAsset m_KonchiInfo;
		private List<TextAsset> m_Level;

		/// <summary>
		/// Running index passed to GetItem. It grows by one per asset read, across all steps, so
		/// each step reads past the items of the steps before it.
		/// </summary>
		private int count;
		/// <summary>
		/// Number of level entries parsed from the Levels file. It sets how many per-level files
		/// DownloadLevelData requests, so DownloadLevels must run first.
		/// </summary>
		private int max_level;


		//シングルトン
		static private AssetBundleController instance = null;

		public tk2dSpriteCollectionData HeadCollectionData {
				get {
						return m_HeadCollectionData; 
				}
		}
		
		public tk2dSpriteCollectionData BodyCollectionData {
				get {
						return m_BodyCollectionData; 
				}
		}

		public TextAsset Levels {
				get {
						return m_Levels;
				}
		}

		public TextAsset KonchiInfo {
				get {
						return m_KonchiInfo;
				}
		}

		public List<TextAsset> Level {
				get { return m_Level; }
		}

		public static AssetBundleController Instance {
				get { return instance; }
		}

		private void Awake ()
		{
				// A second instance skips Init and leaves the first one as the singleton.
				if (instance != null) {
						return;
				}
		
				Init ();
		
				instance = this;
		}
	
		/// <summary>
		/// 初期化処理
		/// </summary>
		private void Init ()
		{	
				base.Init ();

				stringList = new List<string> ();

				m_Level = new List<TextAsset> ();
		}
	
	
		/// <summary>
		/// ｽﾀｰﾄﾒｿｯﾄﾞ
		/// </summary>
		/// <returns>The start.</returns>
		private IEnumerator Start ()
		{
				Debug.Log ("LOADING...");
				float t = Time.time;

				// Each step waits for the previous one to finish; DownloadLevelData depends on
				// max_level, which is set here.
				yield return StartCoroutine (DownloadLevels ());

				yield return StartCoroutine (DownloadKonchiInfo ());

				yield return StartCoroutine (DownloadLevelData ());

				yield return StartCoroutine (DownloadCollection ());

				LevelDataManager.Instance.Init ();

				EventDispatcher.dispatchEvent ("AssetBundleCompleteEvent", true);

				Debug.Log ("DONE: " + (Time.time - t));
		}

	
		public IEnumerator DownloadLevels ()
		{
				// When asset bundles are off, every step returns at once, so the asset properties
				// stay null and max_level stays 0.
				if (Global.UseAssetBundle == false) {
						yield break;
				}
	
				stringList.Clear ();
	
				//リスト追加
				stringList.Add ("Data/Levels");
	
				SetTotal (stringList.Count);
	
				yield return StartCoroutine (DownloadAssetBundles (stringList));

				m_Levels = (TextAsset)GetItem (count);
				
				max_level = LevelModel.ReadLevelDataFromTextObject (m_Levels).Count;
	
				count++;
		}
	
		public IEnumerator DownloadKonchiInfo ()
		{
				if (Global.UseAssetBundle == false) {
						yield break;
				}

				stringList.Clear ();

				//リスト追加
				stringList.Add ("Data/KonchiInfo");
	
				SetTotal (stringList.Count);
				
				yield return StartCoroutine (DownloadAssetBundles (stringList));
	
				//assets
				m_KonchiInfo = (TextAsset)GetItem (count);
		
				count++; 
		}

		public IEnumerator DownloadLevelData ()
		{
				if (Global.UseAssetBundle == false) {
						yield break;
				}

				stringList.Clear ();
		
				//リスト追加
				for (int i = 0; i < max_level; i++) {
						stringList.Add ("Data/Level" + i.ToString ());
				}
				SetTotal (stringList.Count);
		
				yield return StartCoroutine (DownloadAssetBundles (stringList));

				// Snapshot of count before the loop. For example, with count 2 and max_level 3,
				// items 2, 3 and 4 become Level[0..2] and count ends at 5.
				int now_count = count;

				for (int i = 0; i < max_level; i++) {
						Level.Add ((TextAsset)GetItem (i + now_count));
						count++;
				}
				
	}

		public IEnumerator DownloadCollection ()
		{
				if (Global.UseAssetBundle == false) {
						yield break;
				}
		
				stringList.Clear ();
				
				//リスト追加
				stringList.Add ("SpriteCollection/HeadCollectionData");
				// Head is requested before body, and the two reads below follow that same order,
				// each taking the tk2dSpriteCollectionData component off the loaded GameObject.
				stringList.Add ("SpriteCollection/BodyCollectionData");
				
				SetTotal (stringList.Count);
				
				yield return StartCoroutine (DownloadAssetBundles (stringList));
				
				//assets
				m_HeadCollectionData = ((GameObject)GetItem (count)).GetComponent<tk2dSpriteCollectionData> ();
				count++;
				m_BodyCollectionData = ((GameObject)GetItem (count)).GetComponent<tk2dSpriteCollectionData> ();
				count++;
		}
}
