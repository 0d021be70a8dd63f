/*
 * One stage button in the stage select list. It shows a two-digit number with digit sprites and
 * zero to three stars, and routes taps. Unlock decides whether a tap dispatches StageSelectTap
 * with this component or plays a cancel sound.
 */
using UnityEngine;

public class StageItemChild : MonoBehaviour
{
		public tk2dSprite NumUnit0;
		public tk2dSprite NumUnit1;
		public tk2dSprite Star0;
		public tk2dSprite Star1;
		public tk2dSprite Star2;
		public UIButton Button;
		public GameObjectClone KonchiAngelClone;

		private int m_Id;
		private bool m_Unlock;

		/// <summary>
		/// プロパティ
		/// </summary>

		public int Id {
				get {
						return m_Id;
				}

				set {
						m_Id = value;
				}
		}

		public bool Unlock {
				get {
						return m_Unlock;
				}
				
				set {
						m_Unlock = value;
				}
		}

		/// <summary>
		/// ステージをセットする
		/// </summary>
		/// <param name="level">Level.</param>
		public void SetStage (int level)
		{
				// The two-digit text picks one sprite per digit: level 7 gives "07", so sprites
				// "level_0" and "level_7". PadLeft never shortens, so for 100 or more only the
				// first two digits show.
				string tempStrNum = StandardString00 (level);
		
				NumUnit0.spriteId = NumUnit0.GetSpriteIdByName ("level_" + tempStrNum [0]);
				NumUnit1.spriteId = NumUnit1.GetSpriteIdByName ("level_" + tempStrNum [1]);
		}

		/// <summary>
		/// アンロックするのに必要な星の数をセットする
		/// </summary>
		/// <param name="star">Star.</param>
		public void SetStarNeedToUnlock (int star)
		{				
				// Same digit display as SetStage, used on special items to show the stars
				// required.
				string tempStrNum = StandardString00 (star);
			
				NumUnit0.spriteId = NumUnit0.GetSpriteIdByName ("level_" + tempStrNum [0]);
				NumUnit1.spriteId = NumUnit1.GetSpriteIdByName ("level_" + tempStrNum [1]);

		}

		/// <summary>
		/// 整数を文字列に変換するときに2桁に統一するための処理
		/// </summary>
		/// <returns>The string00.</returns>
		/// <param name="number">Number.</param>
		private string StandardString00 (int number)
		{
				string numStr = number.ToString ();
				return numStr.PadLeft (2, '0');
		}


		/// <summary>
		/// 星の数を受け取り、星の画像を表示する処理 
		/// </summary>
		/// <param name="starNum">Star number.</param>
		public void SetStar (int starNum)
		{
				// All three start as empty stars, so an item never keeps stars from an earlier
				// call.
				Star0.spriteId = Star0.GetSpriteIdByName ("star_small_back");
				Star1.spriteId = Star1.GetSpriteIdByName ("star_small_back");
				Star2.spriteId = Star2.GetSpriteIdByName ("star_small_back");

				switch (starNum) {
				case 0:
						// do nothing
						break;
				case 1: 
						Star0.spriteId = Star0.GetSpriteIdByName ("star_small");
						break;
				case 2:
						Star0.spriteId = Star0.GetSpriteIdByName ("star_small");
						Star1.spriteId = Star1.GetSpriteIdByName ("star_small");
						break;
				case 3:
						Star0.spriteId = Star0.GetSpriteIdByName ("star_small");
						Star1.spriteId = Star1.GetSpriteIdByName ("star_small");
						Star2.spriteId = Star2.GetSpriteIdByName ("star_small");
						break;
				// Values outside 0 to 3 are only logged, and all stars stay empty.
				default:
						Debug.Log ("Set star fail " + starNum);
						break;
				}
		}


		/// <summary>
		/// ボタンがタップされた時の処理を登録する
		/// </summary>
		public void Start ()
		{
				// The button calls the method by its name string, so renaming StageSelectTap
				// breaks the tap without a compile error.
				Button.scriptWithMethodToInvoke = this;
				Button.methodToInvoke = "StageSelectTap";
		}

		public void StageSelectTap ()
		{
				if (m_Unlock == true) {
						// Listeners receive this component and can read its Id.
						EventDispatcher.dispatchEvent ("StageSelectTap", this);
				} else {
						Managers.Sound.SE ("cancel");
				}
		}
}
