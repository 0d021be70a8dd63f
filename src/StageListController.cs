/*
 * Holds stage data split into rows and builds the scrollable stage list from them.
 * StageListController creates one list item per StageItemData and gathers all stage buttons into
 * one flat list, in the order the rows and their stages were given.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// データを入れて、更新時にデータからリストを作る
/// </summary>
public class StageItemData
{
		public List<StageData> stageItemChildDataList = new List<StageData> ();

		/// <summary>
		/// 初期化
		/// </summary>
		public StageItemData ()
		{
		
		}

		public StageItemData (List<StageData> l)
		{
				// Keeps the given list itself rather than a copy, so later changes to it show
				// here.
				stageItemChildDataList = l;
		}

		/// <summary>
		/// 配列に要素を追加する処理
		/// </summary>
		public void AddData (StageData data)
		{
				stageItemChildDataList.Add (data);
		}
}


public class StageListController : BaseList
{
		private UIListItemContainer item;
		
		//１つのアイテムを構成するコントローラ
		private StageItemController itemController;
		public GameObject Prefab_Konchi;
		//リストから削除しないように
		[HideInInspector]
		public List<StageItemChild> m_StageItemChildList = new List<StageItemChild> ();


		public void ListSet (List<StageItemData> datas)
		{
				float savedPosition = list.ScrollPosition; 
				ListSet ();
		
				for (int i = 0; i < datas.Count; i++) {
						GameObject item = Instantiate (listItem) as GameObject;
						itemController = item.transform.Find ("ItemController").GetComponent<StageItemController> ();
						itemController.ItemSet (datas [i]);
						list.AddItem (item);
				
						//リストから削除しないように
						foreach (StageItemChild obj in itemController.m_StageItemChildList) {
								// Flattened in row order, so index i matches the i-th stage across
								// all rows; SetNextLevelKonchi relies on this.
								m_StageItemChildList.Add (obj);
						}
				}
		}

		public void SetNextLevelKonchi (int i)
		{
				m_StageItemChildList [i].KonchiAngelClone.Add ();
		}

		public override void ListFormat ()
		{
				base.ListFormat ();
				if (m_StageItemChildList != null) {
						// Cleared along with the list, so indexes do not point at buttons from a
						// previous build.
						m_StageItemChildList.Clear ();
				}
		}
}
