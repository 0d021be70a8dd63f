/*
 * Debug overlay, drawn with immediate-mode GUI, that overwrites saved progress with fixed presets.
 * A toggle at the top-left shows or hides three preset buttons. Each preset builds a full stage
 * list of MAX_LEVEL entries and a collection list of MAX_KONCHI entries, marks them changed
 * through the constructor flag, and writes them to PlayerPrefs through the model classes.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseHUD : MonoBehaviour
{
		/// <summary>
		/// Decides whether the preset buttons are drawn; OnGUI reads it on every GUI pass.
		/// </summary>
		bool onCheat = false;

		void OnGUI ()
		{
				if (onCheat == false) {
						if (GUI.Button (new Rect (0, 0, 100, 50), "On Cheat")) {
								onCheat = true;
						}
				} else {
						if (GUI.Button (new Rect (0, 0, 100, 50), "Off Cheat")) {
								onCheat = false;
						}
				}

				if (onCheat == true) {
						if (GUI.Button (new Rect (0, 50, 300, 50), "Clear Data (12 stage, 0 collection)")) {
								List<StageData> stageDataList = new List<StageData> ();
								for (int i = 1; i <= LevelDataManager.MAX_LEVEL; i++) {
										// The trailing true marks every entry as changed, so
										// WriteStageDataToPlayerPrefs writes all of them; SetData
										// below does not clear that flag.
										stageDataList.Add (new StageData (i, 0, 0, 0, 0, 0, true));
								}

								for (int i = 0; i < 1; i++) {
										// Unlocks stage 1 only, with no stars, and leaves the rest
										// locked.
										stageDataList [i].SetData (i + 1, 1, 0, 0, 0, 0);
								}
								StageModel.WriteStageDataToPlayerPrefs (stageDataList);

								List<CollectionData> collectionDataList = new List<CollectionData> ();
								for (int i = 1; i <= LevelDataManager.MAX_KONCHI; i++) {
										collectionDataList.Add (new CollectionData (i, 0, 0, 1, true));
								}
								CollectionModel.WriteCollectionDataToPlayerPrefs (collectionDataList);

						}

						if (GUI.Button (new Rect (0, 100, 300, 50), "Cheat Clear (9 stages (1 star), 60 collections)")) {

								List<StageData> stageDataList = new List<StageData> ();
								for (int i = 1; i <= LevelDataManager.MAX_LEVEL; i++) {
										stageDataList.Add (new StageData (i, 0, 0, 0, 0, 0, true));
								}
								
								// Stages 1 to 9 become unlocked with one star. MAX_LEVEL must be
								// at least 9, or the indexer throws.
								for (int i = 0; i < 9; i++) {
										stageDataList [i].SetData (i + 1, 1, 1, 0, 0, 0);
								}
								StageModel.WriteStageDataToPlayerPrefs (stageDataList);
								
								List<CollectionData> collectionDataList = new List<CollectionData> ();
								for (int i = 1; i <= LevelDataManager.MAX_KONCHI; i++) {
										collectionDataList.Add (new CollectionData (i, 0, 0, 1, true));
								}

								// MAX_KONCHI must be at least 60 for the same reason.
								for (int i = 0; i < 60; i++) {
										collectionDataList [i].SetData (i + 1, 1, 1, 1);
								}
								CollectionModel.WriteCollectionDataToPlayerPrefs (collectionDataList);
						}

						if (GUI.Button (new Rect (0, 150, 300, 50), "Cheat All (20 stages (3 stars), 100 collections)")) {
								
								List<StageData> stageDataList = new List<StageData> ();
								for (int i = 1; i <= LevelDataManager.MAX_LEVEL; i++) {
										stageDataList.Add (new StageData (i, 0, 0, 0, 0, 0, true));
								}
								for (int i = 0; i < LevelDataManager.MAX_LEVEL; i++) {
										// Every stage becomes unlocked with three stars.
										stageDataList [i].SetData (i + 1, 1, 3, 0, 0, 0);
								}
								StageModel.WriteStageDataToPlayerPrefs (stageDataList);
								
								List<CollectionData> collectionDataList = new List<CollectionData> ();
								for (int i = 1; i <= LevelDataManager.MAX_KONCHI; i++) {
										collectionDataList.Add (new CollectionData (i, 1, 1, 1, true));
								}
								CollectionModel.WriteCollectionDataToPlayerPrefs (collectionDataList);
						}
				}
		}
}
