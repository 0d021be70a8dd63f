/*
 * Builds one row of the stage list from a StageItemData. OnEnable caches the parent
 * UIListItemContainer. ItemSet then instantiates one prefab per StageData (unlocked, special or
 * locked), configures it and parents it under that container. It also records each one in
 * m_StageItemChildList for StageListController to collect.
 */
using UnityEngine;
using System.Collections.Generic;

public class StageItemController : MonoBehaviour
{
		public GameObject PrefabStageItemChild;
		public GameObject PrefabStageItemChildLock;
		public GameObject PrefabStageItemChildSpecial;
		[HideInInspector]
		public List<StageItemChild> m_StageItemChildList = new List<StageItemChild> ();
		private UIListItemContainer itemContainer;
		private StageItemData itemData;
		private Transform iconImage;
		private SpriteText titleText;
		private const int COL = 3;
		private const float DELTA_X = 0.41f;


		// Use this for initialization
		void OnEnable ()
		{
				GameObject parent = transform.parent.gameObject;
				// ItemSet parents items under this container, so it must be set first. OnEnable
				// runs during Instantiate for an active object, which is before
				// StageListController calls ItemSet.
				itemContainer = parent.GetComponent ("UIListItemContainer") as UIListItemContainer;
		
				if (itemData == null) {
						return;
				}
		}


		public void ItemSet (StageItemData myData)
		{
				itemData = myData;

				//種類別にオブジェクトの生成
				//newした後にGetComponentしてあげる必要がある
				//ここは各種類て共通
		
				int i = 0; //位置調整
				foreach (StageData sData in itemData.stageItemChildDataList) {		
			
						GameObject obj = null;
						StageItemChild stageItemChild = null;

						// Unlocked takes precedence over Special. Only unlocked items get Id set;
						// the others keep the default 0.
						if (sData.Unlock == true) {
								obj = (GameObject)Instantiate (PrefabStageItemChild, Vector3.zero, Quaternion.identity);
								stageItemChild = obj.GetComponent<StageItemChild> ();
								stageItemChild.SetStage (sData.Id);
								stageItemChild.SetStar (sData.StarNum);
			
								stageItemChild.Id = sData.Id;
								stageItemChild.Unlock = true;
				
						} else if (sData.Special) {
				
								obj = (GameObject)Instantiate (PrefabStageItemChildSpecial, Vector3.zero, Quaternion.identity);
								stageItemChild = obj.GetComponent<StageItemChild> ();
								stageItemChild.SetStarNeedToUnlock (sData.StarNumNeedToUnlock);
				
								stageItemChild.Unlock = false;
				
						} else {
								obj = (GameObject)Instantiate (PrefabStageItemChildLock, Vector3.zero, Quaternion.identity);
								stageItemChild = obj.GetComponent<StageItemChild> ();
				
								stageItemChild.Unlock = false;
						}
			
						stageItemChild.transform.parent = itemContainer.gameObject.transform;			
						// The offsets centre a row of three: indexes 0, 1 and 2 go to x -0.41, 0
						// and 0.41, slightly in front at z -0.1.
						stageItemChild.transform.localPosition = new Vector3 ((i - 1) * DELTA_X, 0, -0.1f);
			
						m_StageItemChildList.Add (stageItemChild);

						i++;
				}
		}


		private void SelectButtonTap ()
		{
		}
}
