/*
 * Holds per-stage progress and stores it as comma-separated lines of six values: id, unlock,
 * stars, special, stars needed to unlock and high score. StageModel parses these lines from
 * resources, an encrypted file or PlayerPrefs keys, and writes them back. GetInfo is the only
 * writer format and the parsers read it with int.Parse, so unlock and special must come out as
 * numeric text for a round trip to work. Only entries with Changed set are written to PlayerPrefs.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// ステージデータクラス．全部で6つの値を持つ．
/// 1つの値がフィールドに対応する．
/// </summary>
public class StageData:BaseData
{
		private int m_Id;
		private bool m_Unlock;
		private int m_StarNum;
		private bool m_Special;
		private int m_StarNumNeedToUnlock;
		private int m_HiScore;

		//コンストラクタ
		public StageData (int id, int unlock, int starNum, int special, int starNumNeedToUnlock, int hiScore)
		{
				SetData (id, unlock, starNum, special, starNumNeedToUnlock, hiScore);
		}
		
		/// <summary>
		/// Changed is set only here; SetData leaves it alone, so pass true when the entry must be
		/// saved.
		/// </summary>
		public StageData (int id, int unlock, int starNum, int special, int starNumNeedToUnlock, int hiScore, bool changed)
		{
				SetData (id, unlock, starNum, special, starNumNeedToUnlock, hiScore);
				this.Changed = changed;
		}

		public void SetData (int id, int unlock, int starNum, int special, int starNumNeedToUnlock, int hiScore)
		{
				this.m_Id = id;
				// Unlock and special arrive as integers and are converted by IntToBool from the
				// base class.
				this.m_Unlock = IntToBool (unlock);
				this.m_StarNum = starNum;
				this.m_Special = IntToBool (special);
				this.m_StarNumNeedToUnlock = starNumNeedToUnlock;
				this.m_HiScore = hiScore;
		}

		public int Id {
				get { return m_Id; }
		}
	
		public bool Unlock {
				get { return m_Unlock; }
				set { this.m_Unlock = value; }
		}
	
		public int StarNum {
				get { return m_StarNum; }
				set { this.m_StarNum = value; }
		}
	
		public bool Special {
				get { return m_Special; }
		}
	
		public int StarNumNeedToUnlock {
				get { return m_StarNumNeedToUnlock; }
		}
	
		public int HiScore {
				get { return m_HiScore; }
				set { this.m_HiScore = value; }
		}
	
		public void PrintInfo ()
		{
				Debug.Log ("Stage: " + GetInfo ());
		}

		public string GetInfo ()
		{
				return m_Id.ToString () + "," + BoolToString (m_Unlock) + "," + m_StarNum.ToString () + "," + BoolToString (m_Special) + "," + m_StarNumNeedToUnlock.ToString () + "," + m_HiScore.ToString ();
		}
}


/// <summary>
/// ステージモデルクラス．
/// playerprefなどからのstageDataListの読み出しと書き出しを管理する．
/// ファイルに書き出すときは暗号化している
/// </summary>
public class StageModel
{
		/// <summary>
		/// Key prefix: stage n is stored under "SS" plus n, for example "SS3".
		/// </summary>
		private const string STAGE_SELECT = "SS";
		private const string PASSWORD = "YOUR_PASSWORD";
		private const int DATA_COL = 6;

		public StageModel ()
		{
		}

		private static List<StageData> ProcessStringList (List<string> stringList)
		{
				if (stringList == null) {
						return null;
				}
	
				List<StageData> stageDataList = new List<StageData> ();
				foreach (string line in stringList) {
						string[] strList = line.Split (',');
		
						// Five-column lines, which lack a high score, are accepted and get a high
						// score of 0. Any other column count fails the whole list, which then
						// returns null.
						if (strList.Length != DATA_COL && strList.Length != 5) {
								Debug.LogError ("The data is wrong");
								stageDataList = null;
								break;
						}
					
						// Blank fields become "0" so int.Parse does not throw on them; other
						// non-numeric text still throws.
						for (int i = 0; i < strList.Length; i++) {
								if (strList [i].CompareTo (string.Empty) == 0) {
										strList [i] = "0";
								}
						}
					
						if (strList.Length == 5) {
								stageDataList.Add (new StageData (int.Parse (strList [0]), int.Parse (strList [1])
						                                  , int.Parse (strList [2]), int.Parse (strList [3]), int.Parse (strList [4]), 0));
						} else {
								stageDataList.Add (new StageData (int.Parse (strList [0]), int.Parse (strList [1])
						                                  , int.Parse (strList [2]), int.Parse (strList [3]), int.Parse (strList [4]), int.Parse (strList [5])));
						}
				}
				return stageDataList;
		}

		public static List<StageData> ReadStageDataFromResources (string textFile)
		{
				// A null line list gives null; otherwise the lenient five-or-six column rules of
				// ProcessStringList apply.
				List<string> stringList = TextFileUtil.ReadFromResources (textFile);
		
				return ProcessStringList (stringList);
		}

		/// <summary>
		/// 復号したファイルからstage情報を読み込み,データ数がLevelDataManager.MAX_LEVELと異なる場合はnullを返す
		/// </summary>
		/// <param name="filePath">File path.</param>
		public static List<StageData> ReadStageDataFromFile (string filePath)
		{
				//check exist
				if (TextFileUtil.CheckExistFileOnly (filePath) == false) {
						return null;
				}
		
				//フルパスから復号データを読み込む
				List<string> stringList = TextFileUtil.ReadAndDecryptFromFile (filePath, PASSWORD);

				// The file is deleted whether or not the count matches, so it can be read only
				// once.
				if (stringList.Count != LevelDataManager.MAX_LEVEL) {
						TextFileUtil.DeleteFile (filePath);

						return null;
				}
		
				TextFileUtil.DeleteFile (filePath);

				return ProcessStringList (stringList);
		}

		//ファイル作成し，データ書き込んで初期のデータ空を返す
		private static List<StageData> CreateNewFileData (string filePath)
		{
		
				List<StageData> stageDataList = new List<StageData> ();
		
				// Every stage starts locked with no stars; the next loop unlocks stage 1 only.
				for (int i = 1; i <= LevelDataManager.MAX_LEVEL; i++) {
						stageDataList.Add (new StageData (i, 0, 0, 0, 0, 0));
				}
		
				//最初のステージのアンロックフラグを1（true）にする
				for (int i = 0; i < 1; i++) {
						stageDataList [i].SetData (i + 1, 1, 0, 0, 0, 0);
				}
		
				WriteStageDataToFile (filePath, stageDataList);
		
				return stageDataList;
		}

		/// <summary>
		/// ファイルにステージ情報を書き込む
		/// </summary>
		public static void WriteStageDataToFile (string filePath, List<StageData> stageDataList)
		{
				// A null list writes nothing.
				if (stageDataList == null) {
						return;
				}

				//stageData -> string
				List<string> stringList = new List<string> ();
				foreach (StageData stageData in stageDataList) {
						stringList.Add (stageData.GetInfo ());
				}

				// One GetInfo line per stage, in list order, encrypted with PASSWORD.
				TextFileUtil.EncryptAndWriteToFile (filePath, stringList, PASSWORD);

				Debug.Log ("Write file successfully");
		}

		private static StageData ProcessString (string s)
		{
				if (s == null) {
						return null;
				}
		
				StageData stageData;
				string[] stageInfo = s.Split (',');
				// Unlike ProcessStringList, only six columns are accepted here; a line of any
				// other length gives null.
				if (stageInfo.Length != DATA_COL) {
						Debug.LogError ("The data is wrong");
						stageData = null;
				} else {
						for (int i = 0; i < DATA_COL; i++) {
								if (stageInfo [i].CompareTo (string.Empty) == 0) {
										stageInfo [i] = "0";
								}
						}
						stageData = new StageData (int.Parse (stageInfo [0]), int.Parse (stageInfo [1])
						                           , int.Parse (stageInfo [2]), int.Parse (stageInfo [3]), int.Parse (stageInfo [4]), int.Parse (stageInfo [5]));
				}
				return stageData;
		}

		public static List<StageData> ReadStageDataFromPlayerPrefs ()
		{	
				List<StageData> stageDataList = new List<StageData> ();
				for (int i = 1; i <= LevelDataManager.MAX_LEVEL; i++) {
						string tmp = PlayerPrefs.GetString (STAGE_SELECT + i, string.Empty);
						// A missing key is seeded, with stage 1 unlocked and the others locked.
						// The seed is set here, but PlayerPrefs.Save is not called.
						if (tmp.CompareTo (string.Empty) == 0) {
								//新規
								if (i > 1) {
										PlayerPrefs.SetString (STAGE_SELECT + i, (i) + "," + "0,0,0,0,0"); //Unlock = false;
										stageDataList.Add (new StageData (i, 0, 0, 0, 0, 0));
								} else {
										PlayerPrefs.SetString (STAGE_SELECT + i, (i) + "," + "1,0,0,0,0"); //unlock = true
										stageDataList.Add (new StageData (i, 1, 0, 0, 0, 0));
								}
						} else {
								// A line that fails to parse is added as null, which keeps the
								// list length at MAX_LEVEL.
								stageDataList.Add (ProcessString (tmp));
						}
				}

				return stageDataList;
		}

		public static void WriteStageDataToPlayerPrefs (List<StageData> stageDataList)
		{
				if (stageDataList == null) {
						return;
				}
				
				foreach (StageData sData in stageDataList) {
						// Entries not marked changed are skipped, and written entries are reset so
						// the next call skips them.
						if (sData.Changed == false) {
								continue;
						}

						Debug.Log (sData.GetInfo ());
						PlayerPrefs.SetString (STAGE_SELECT + sData.Id, sData.GetInfo ());
						sData.Changed = false;

				}
				// Save runs even when nothing was written.
				PlayerPrefs.Save ();
				Debug.Log ("Write Stage PlayerPrefs successfully");
		
		}
}
