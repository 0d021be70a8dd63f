using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Konchi : MonoBehaviour
{
	private const string SOFT_KIND = "soft_";
	private const string HARD_KIND = "hard_";
	private const string STONE_KIND = "stone_";

	private const string GOLD_CONTENT = "goldenball";
	private const string BONUS_CONTENT = "bonus_";
	private const string ITEM_CONTENT = "item_";

	private const int HARD_KIND_BREAK_LIMIT = 1;
	private const int STONE_KIND_BREAK_LIMIT = 2;
	
	/// <summary>
	/// Set by ForceBreak and read when the break animation finishes, deciding whether the whole
	/// piece is removed.
	/// </summary>
	private bool forceDestroyFlag;

	public Transform chara;

	public tk2dSprite headSprite;
	public tk2dSprite bodySprite;
	public tk2dSprite eggSprite;
	public tk2dAnimatedSprite softEggSprite;
	public tk2dAnimatedSprite hardEggSprite;
	public tk2dAnimatedSprite stoneEggSprite;
	public tk2dSprite goldSprite;
	public tk2dSprite heartSprite;
	public tk2dAnimatedSprite selectSprite;
	public GameObject particleHearts;
	private int m_BelowKonchiNumber;

	/// Okiデータ配列i番目、j番目
	private int m_I;
	/// <summary>
	/// Minus one means not yet placed in a grid row; Drop uses it to skip releasing a grid cell.
	/// </summary>
	private int m_J = -1;

	private float m_Speed = 0.02f;
	private bool m_Blink;
	private bool m_Drop;

	private bool m_White;

	private IntervalAction m_BlinkInterval;
	private IntervalAction m_DropInterval;
	
	private static Dictionary<string, int> nameMap;

	private KonchiData m_KonchiData = new KonchiData();

	public int BelowKonchiNumber
	{
		get { return m_BelowKonchiNumber; } 
		set { m_BelowKonchiNumber = value; }
	}

	public int I{
		get{ return m_I; }
		set{ m_I = value; }
	}

	public int J{
		get{ return m_J; }
		set{ m_J = value; }
	}

	/// <summary>
	/// Turning blink off forces white and sets m_White so the next blink starts by tinting.
	/// </summary>
	public bool Blink{
		get{ return m_Blink; }
		set{
			m_Blink = value;
			if(value == true){
				//点滅スタート
				m_BlinkInterval.Start();
			}else{
				//点滅終了
				m_BlinkInterval.Stop();
				headSprite.color = new Color(1, 1, 1);
				bodySprite.color = new Color(1, 1, 1);
				m_White = true;
			}
		}
	}

	public bool KonchiDrop{
		get{ return m_Drop; }
		set{ m_Drop = value; }
	}
	
	private int m_CurEggStatus;

	public KonchiData Konchi_Data {
		get { return m_KonchiData; }
	}

	#region Start
	/// <summary>
	/// Must run before Update or Blink are used, since both touch m_BlinkInterval. 0.05 s interval
	/// with a 30-tick budget gives about 1.5 s of blinking when looping.
	/// </summary>
	public void SetStart(){

		/// 点滅を作る
		m_BlinkInterval = new IntervalAction("blinkInterval", 0.05f, 30);
		m_BlinkInterval.OnTick = null;
		m_BlinkInterval.OnTick += BlinkTick;
	}
	#endregion

	#region Destroy
	/// <summary>
	/// Assumes SetStart ran; otherwise m_BlinkInterval is null here.
	/// </summary>
	public void OnDestroy(){
		m_BlinkInterval.Destroy();
		m_BlinkInterval = null;
	}
	#endregion

	#region アクション
	/// <summary>
	/// Drop.
	/// </summary>
	public void DropTick(){
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - m_Speed, transform.localPosition.z);
	}
	
	/// <summary>
	/// Blink.
	/// </summary>
	public void BlinkTick(){
		if(!m_White){
			headSprite.color = new Color(1, 1, 1);
			bodySprite.color = new Color(1, 1, 1);
			m_White = true;
		}else{
			headSprite.color = new Color(1, 0, 0.9f);
			bodySprite.color = new Color(1, 0, 0.9f);
			m_White = false;
		}
	}

	#endregion

	#region 値のセット

	/// <summary>
	/// Sets the data.
	/// </summary>
	/// <param name="konchiData">Konchi data.</param>
	public void SetData(KonchiData konchiData){
		
		SetStart();
		
		// Default status of egg.
		m_CurEggStatus = 0;
		
		m_KonchiData.SetData(konchiData);
		
		SetHead();
		
		SetBody();
		
		// Shell sprite comes before content so m_CurEggStatus zero selects the first shell frame,
		// e.g. "soft_01".
		GetSpriteIdByKindAndStatus();
		
		GetSpriteIdByContent();
		
		VisibleKonchi(false);
		VisibleHeart(false);
		VisibleSelect(false);
		VisibleSpecial(false);
	}
	
	public void SetGoldenBall(int goldNumber){
		
		SetStart();
		
		// Default status of egg.
		m_CurEggStatus = 0;
		
		// Gold type.
		m_KonchiData.Content = EggContent.CONTENT_GOLDED_BALL;
		
		// Values other than 0 or 1 keep the kind already in m_KonchiData.
		switch(goldNumber){
			case 0:{
				m_KonchiData.Kind = LevelDataManager.Instance.GetCurrentLevelData().GoldenBallEggA;
				break;
			}
			case 1:{
				m_KonchiData.Kind = LevelDataManager.Instance.GetCurrentLevelData().GoldenBallEggB;
				break;
			}
			default:
				break;
		}
		
		SetHead();
		
		SetBody();
		
		GetSpriteIdByKindAndStatus();
		
		GetSpriteIdByContent();
		
		VisibleKonchi(false);
		VisibleHeart(false);
		VisibleSelect(false);
		VisibleSpecial(false);		
	}
	
		/// <summary>
	/// 番号規格変換
	/// 書式　例:2桁【1 → 01】
	/// </summary>
	/// <returns>The two-digit string.</returns>
	/// <param name="number">Number.</param>
	private string StandardString00(int number){
		string s = number.ToString();
		return s.PadLeft(2, '0');
	}

	/// <summary>
	/// 番号規格変換
	/// 書式　例:任意桁【7, 7 → 0000007】
	/// </summary>
	private string StandardStringAny(int number, int totalChar){
		string s = number.ToString();
		return s.PadLeft(totalChar, '0');
	}

	private void SetHead(){
		// Head
		if(Global.UseAssetBundle){
			// Data ids are one-based while sprite ids are zero-based, so HeadId 1 maps to sprite
			// 0.
			headSprite.SwitchCollectionAndSprite(AssetBundleController.Instance.HeadCollectionData, m_KonchiData.HeadId-1);
		}else{
			headSprite.spriteId = m_KonchiData.HeadId-1;
		}
	}
	
	private void SetBody(){
		// Egg body
		if(Global.UseAssetBundle){
			bodySprite.SwitchCollectionAndSprite(AssetBundleController.Instance.BodyCollectionData, m_KonchiData.BodyId-1);
		}else{
			bodySprite.spriteId = m_KonchiData.BodyId-1;
		}
	}
	
	/// <summary>
	/// Content codes: -1 is a gold ball, 1..100 bonus, 101..1000 item with 100 removed, e.g. 105
	/// gives "item_05". Other values leave the sprite as it was.
	/// </summary>
	private void GetSpriteIdByContent(){
		int content = (int)m_KonchiData.Content;
		if(content == -1){
			//金タマ
			goldSprite.spriteId = goldSprite.GetSpriteIdByName(GOLD_CONTENT);
		}

		if(content <= 100 && content > 0){
			//ボーナス
			goldSprite.spriteId = goldSprite.GetSpriteIdByName(BONUS_CONTENT + StandardString00(content));
		}
		if(content <= 1000 && content > 100){
			//アイテム  
			goldSprite.spriteId = goldSprite.GetSpriteIdByName(ITEM_CONTENT + StandardString00(content - 100));
		}
	}

	/// <summary>
	/// Status 0 gives suffix "01", 1 gives "02". The break-animation objects are hidden here and
	/// only shown by the break methods.
	/// </summary>
	private void GetSpriteIdByKindAndStatus(){
		//External interface
		
		//Egg sprite type
		//Default 1
		//If eggs layer, the brittleness, each additional +1	- and so on and so forth
		
		string s = StandardString00(m_CurEggStatus + 1);

		// The break animations are hidden by default
		softEggSprite.gameObject.active = false;
		hardEggSprite.gameObject.active = false;
		stoneEggSprite.gameObject.active = false;

		switch(m_KonchiData.Kind){
		case EggKind.KIND_SOFT:{
			eggSprite.gameObject.active = true;
			eggSprite.spriteId = eggSprite.GetSpriteIdByName(SOFT_KIND + s);
			break;
		}
		case EggKind.KIND_HARD:{
			eggSprite.gameObject.active = true;
			eggSprite.spriteId = eggSprite.GetSpriteIdByName(HARD_KIND + s);
			break;
		}
		case EggKind.KIND_STONE:{
			eggSprite.gameObject.active = true;
			eggSprite.spriteId = eggSprite.GetSpriteIdByName(STONE_KIND + s);
			break;
		}
		default:
			break;
		}
	}
	#endregion

	#region 値の参照
	public bool IsKonchi()
	{
		return m_KonchiData.Content == EggContent.CONTENT_KONCHI;
	}

	public bool IsGold(){
		return m_KonchiData.Content == EggContent.CONTENT_GOLDED_BALL;
	}
	
	/// <summary>
	/// True for any content that is neither creature nor gold, including codes outside the bonus
	/// and item ranges.
	/// </summary>
	public bool IsBonusOrItem()
	{
		return !IsGold() && !IsKonchi();
	}
	
	public bool IsBonus()
	{
		if((int)m_KonchiData.Content >= 1 && 
			(int)m_KonchiData.Content < 101){
			return true;
		}
		return false;
	}
	
	public bool IsItem()
	{
		if((int)m_KonchiData.Content >= 101){
			return true;
		}
		return false;
	}

	public bool IsVisibleKonchi(){
		return headSprite.gameObject.active && bodySprite.gameObject.active;
	}
	#endregion
	
	#region 表示状態

	/// <summary>
	/// Visibles the konchi.
	/// </summary>
	/// <param name="b">If set to <c>true</c> b.</param>
	public void VisibleKonchi(bool b){
		//Konchi
		headSprite.gameObject.active = b;
		bodySprite.gameObject.active = b;
	}
	
	public void VisibleContent(bool b){
		if(IsKonchi()){
			VisibleKonchi(b);
		}else{
			VisibleSpecial(b);
		}
	}

	/// <summary>
	/// Visibles the egg.
	/// </summary>
	/// <param name="b">If set to <c>true</c> b.</param>
	public void VisibleEgg(bool b){
		eggSprite.gameObject.active = b;
	}
	
	/// <summary>
	/// Visibles the select.
	/// </summary>
	/// <param name="b">If set to <c>true</c> b.</param>
	public void VisibleSelect(bool b){
		selectSprite.gameObject.active = b;
	}

	public void VisibleHeart(bool b){
		heartSprite.gameObject.active = b;
		particleHearts.gameObject.SetActiveRecursively(b);
	}
	
	/// <summary>
	/// Visibles the special.
	/// </summary>
	/// <param name="b">If set to <c>true</c> b.</param>
	public void VisibleSpecial(bool b){
		// Gold.
		goldSprite.gameObject.active = b;
		
	}
	#endregion
	
	#region Update
	public void Update(){
		if(PuzzleController.Instance.Pause){
			return;
		}
		
		m_BlinkInterval.OnUpdate();
		
		// Moves down at m_Speed per second, then checks rows from top to bottom; the first row
		// whose Y lies above the piece and matches its landing row stops the fall.
		if(KonchiDrop){
			transform.Translate(0, -m_Speed * Time.deltaTime, 0);
			
			for(int j=GridsController.Instance.ROW_NUMBER-1; j>=0; j--){
				if(transform.position.y < GridsController.Instance.GridYList[j]){
					if(OnGoToGrid(j+1)){
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Landing row is one past the count of pieces below; row ROW_NUMBER plus one means the column
	/// is full. Returns true whenever that row is reached, so the search stops.
	/// </summary>
	bool OnGoToGrid(int j)
	{
		if(j == BelowKonchiNumber+1){
			if(j == GridsController.Instance.ROW_NUMBER + 1)
			{
				Debug.Log("GameOver");
			}else
			{
				GameObject gridObj = GridsController.Instance.GetGridObj(m_I, j);
				Grid grid = GridsController.Instance.GetGrid(m_I, j);
				
				KonchiDrop = false;
				//Grid Y coordinates - indifference Grid data and for the visual
				Vector3 newPos = new Vector3(gridObj.transform.position.x, gridObj.transform.position.y, gridObj.transform.position.z + j*0.015f);
				transform.position = newPos;
				
				// Piece of the corresponding position vertical arrangement
				m_J = grid.J;
				
				//Touch the ground behavior called
				AnimeUtil.Play(chara.gameObject, "TouchDownAnime");
				
				// Claims the cell so neighbours and later drops see it as taken.
				grid.GameObj = this.gameObject;
			}

			return true;
		}

		return false;
	}
	#endregion

	#region Methods.

	/// <summary>
	/// Gos to grid.
	/// </summary>
	/// <param name="i">The index.</param>
	/// <param name="j">J.</param>
	/// <param name="speed">Speed.</param>
	public void GoToGrid(int i, int j, float speed)
	{
		// Pick up Grid
		GameObject grid = GridsController.Instance.GetGridObj(i, j);
		Hashtable args = new Hashtable();
		args.Add("name", gameObject.name);
		args.Add("time", speed);
		args.Add("easetype", "linear");
		args.Add("position", grid.transform.position);
	}

	/// <summary>
	/// Drop this instance.
	/// </summary>
	public void Drop()
	{
		// Already falling
		if(KonchiDrop){
			return;
		}

		// A piece already in the grid frees its cell first
		//第一次は-1かひとつ上
		if (m_J != -1) {
			Grid grid = GridsController.Instance.GetGrid(m_I, m_J);
			grid.GameObj = null;
		}

		m_Speed = PuzzleController.Instance.DROP_SPEED;
		KonchiDrop = true;
	}

	/// <summary>
	/// Destroys the konchi.
	/// </summary>
	public void DestroyKonchi()
	{
		if(this == null)
		{
			Debug.Log("This is destroyed");
			return;
		}
		// Clear number of eggs for each column data in Grid
		PositionRules.Instance.DecreaseOneEggInColumn(m_I);
		
		// Free object in Grid
		Grid grid = GridsController.Instance.GetGrid(m_I, m_J);
		// Destroyed eggs.
		if(grid != null){
			grid.GameObj = null;
		}
		// Pieces in the same column above this one lose one piece below them
		foreach(Konchi konchi in ComboRules.Instance.EggList){
			if (konchi.I == m_I) {
				// If there is no drop, or drop lower, fall eggs number should decrease the one below
				//	第一次这个条件总满足.
				if(konchi.J == -1 || konchi.J > this.J){
					konchi.BelowKonchiNumber -- ;
				}
				// and the ones already placed above it fall
				if (konchi.J > this.J) {
					konchi.Drop();
				}
			}
		}
		// Remove from tapped list
		ComboRules.Instance.EggList.Remove(this);
		
		// For GameBusy
		if(ComboRules.Instance.EggList.Count < 20){
			EventDispatcher.dispatchEvent<bool>("GameBusyEvent", false);
		}
		
		if(this.gameObject == null)
		{
			Debug.Log("This object is destroyed");
			return;
		}
		
		GameObject.Destroy (this.gameObject);
	}
	
	/// <summary>
	/// Chains the beside.
	/// </summary>
	public void ChainBeside()
	{
		Grid[] gArray = new Grid[4];

		// Four side neighbors
		gArray[0] = GridsController.Instance.GetGridInGame(m_I-1, m_J);
		gArray[1] = GridsController.Instance.GetGridInGame(m_I+1, m_J);
		gArray[2] = GridsController.Instance.GetGridInGame(m_I, m_J-1);
		gArray[3] = GridsController.Instance.GetGridInGame(m_I, m_J+1);

		for (int i = 0; i < 4; i++) {
			if(gArray[i] != null && gArray[i].GameObj != null){
				// Entered storage area, and call to break link
				gArray[i].GameObj.SendMessage("ChainBreak");
			}
		}
	}
	
	public void ChangeRed(){
		headSprite.color = new Color(1, 0, 0);
		bodySprite.color = new Color(1, 0, 0);
	}

	public void ChangeGreen(){
		VisibleSelect(true);
		VisibleHeart(false);
	}

	public void ChangeBlue(){
		VisibleSelect(false);
		VisibleHeart(true);
	}

	public void ChangeNormal(){
		Blink = false;
		headSprite.color = new Color(1, 1, 1);
		bodySprite.color = new Color(1, 1, 1);
		VisibleHeart(false);
		VisibleSelect(false);
	}
	
	/// <summary>
	/// Determines whether this instance is same head the specified other.
	/// </summary>
	/// <returns><c>true</c> if this instance is same head the specified other; otherwise, <c>false</c>.</returns>
	/// <param name="other">Other.</param>
	public bool IsSameHead(Konchi other){
		// A piece never matches itself. Gold matches only gold; otherwise the shown sprite id
		// decides.
		if(this == other){
			return false;
		}

		// 頭の形が同じ
		if(IsGold() && other.IsGold()){
			return true;
		}

		if(IsGold() || other.IsGold()){
			return false;
		}

		if(headSprite.spriteId == other.headSprite.spriteId)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Determines whether this instance is same body the specified other.
	/// </summary>
	/// <returns><c>true</c> if this instance is same body the specified other; otherwise, <c>false</c>.</returns>
	/// <param name="other">Other.</param>
	public bool IsSameBody(Konchi other){
		if(this == other){
			return false;
		}

		// BodyKindが一緒
		if(IsGold() && other.IsGold()){
			return true;
		}

		if(IsGold() || other.IsGold()){
			return false;
		}

		if(bodySprite.spriteId == other.bodySprite.spriteId)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Determines whether this instance is me the specified other.
	/// </summary>
	/// <returns><c>true</c> if this instance is me the specified other; otherwise, <c>false</c>.</returns>
	/// <param name="other">Other.</param>
	public bool IsMe(Konchi other){
		if(this == other)
			return true;
		return false;
	}
	
	/// <summary>
	/// Determines whether this instance is selected.
	/// </summary>
	/// <returns><c>true</c> if this instance is selected; otherwise, <c>false</c>.</returns>
	public bool IsSelected()
	{
		return selectSprite.gameObject.active;
	}
	
	/// <summary>
	/// Determines whether this instance is broke.
	/// </summary>
	/// <returns><c>true</c> if this instance is broke; otherwise, <c>false</c>.</returns>
	public bool IsBroke()
	{
		if(m_CurEggStatus == -1){
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Break this instance.
	/// </summary>
	public void Break()
	{
		if(IsBroke()){
			return;
		}
		
		switch(m_KonchiData.Kind){
		case EggKind.KIND_SOFT:{
			Managers.Sound.SE( "peel_egg" );
			SoftEggBreak();
			ScoreController.Instance.UpScore(gameObject, ScoreType.TAP_EGG);
			break;
		}
		case EggKind.KIND_HARD:
			break;
		case EggKind.KIND_STONE:
			break;
		}
	}
	
	/// <summary>
	/// Forces the break.
	/// </summary>
	public void ForceBreak(bool forceDestroyFlag)
	{
		
		this.forceDestroyFlag = forceDestroyFlag;
		
		switch(m_KonchiData.Kind){
		case EggKind.KIND_SOFT:
		{
			SoftEggBreak();
			break;
		}
		case EggKind.KIND_HARD:
		{
			HardEggBreak();
			break;
		}
		case EggKind.KIND_STONE:
		{
			StoneEggBreak();
			break;
		}
		default:
			break;
		}
	}
	
	/// <summary>
	/// Chains the break.
	/// </summary>
	public void ChainBreak()
	{
		if(IsBroke())
		{
			return;
		}
		
		switch(m_KonchiData.Kind){
		case EggKind.KIND_SOFT:{
			Managers.Sound.SE( "peel_egg" );
			SoftEggBreak();
			ScoreController.Instance.UpScore(gameObject, ScoreType.BREAK_EGG_SOFT);
			break;
		}
		// With a limit of 1 the first branch never runs; status 0 breaks at once.
		case EggKind.KIND_HARD:{
			Managers.Sound.SE( "break_egg" );
			if( m_CurEggStatus >= 0 && m_CurEggStatus < HARD_KIND_BREAK_LIMIT - 1){
				m_CurEggStatus++;
				GetSpriteIdByKindAndStatus();
			}else if( m_CurEggStatus >= 0 && m_CurEggStatus < HARD_KIND_BREAK_LIMIT){
				HardEggBreak();
				ScoreController.Instance.UpScore(gameObject, ScoreType.BREAK_EGG_HARD);
			}
			break;
		}
		case EggKind.KIND_STONE:{
			Managers.Sound.SE( "break_egg" );	
			
			
			// Stone first goes from status 0 to 1 with a cracked sprite, then the second hit
			// breaks it.
			if( m_CurEggStatus >= 0 && m_CurEggStatus < STONE_KIND_BREAK_LIMIT - 1){
				//3 = Total number of states
				m_CurEggStatus++;
				GetSpriteIdByKindAndStatus();
			}else if( m_CurEggStatus >= STONE_KIND_BREAK_LIMIT - 1 && m_CurEggStatus < STONE_KIND_BREAK_LIMIT){
				StoneEggBreak();
				ScoreController.Instance.UpScore(gameObject, ScoreType.BREAK_EGG_STONE);
			}
			break;
		}
		}
	}
	
	
	/// <summary>
	/// Status -1 marks the piece as broken before the animation, so repeated chain hits stop at
	/// IsBroke. With no animation sprite, the piece is removed at once only when forced.
	/// </summary>
	void SoftEggBreak(){
		VisibleEgg(false);
		m_CurEggStatus = -1;
		if(softEggSprite == null){
			if(forceDestroyFlag){
				DestroyKonchi();
			}
		}else{
			VisibleContent(true);
			softEggSprite.gameObject.active = true;
			softEggSprite.animationEventDelegate = AnimationEventDelegate;
			softEggSprite.Play("SoftEggBreak");
			// The animation object is destroyed at completion, so this break can play only once
			// per piece.
			softEggSprite.animationCompleteDelegate = delegate(tk2dAnimatedSprite sprite, int clipId) {
				VisibleContent(true);
				GameObject.Destroy(sprite.gameObject);
				if(forceDestroyFlag){
					DestroyKonchi();
				}
				softEggSprite.animationCompleteDelegate = null;
			};
		}
	}
	
	void HardEggBreak(){
		VisibleEgg(false);
		m_CurEggStatus = -1;
		if(hardEggSprite == null){
			if(forceDestroyFlag){
				DestroyKonchi();
			}
		}else{
			VisibleContent(true);
			hardEggSprite.gameObject.active = true;
			hardEggSprite.animationEventDelegate = AnimationEventDelegate;
			hardEggSprite.Play("HardEggBreak");
			hardEggSprite.animationCompleteDelegate = delegate(tk2dAnimatedSprite sprite, int clipId) {
				VisibleContent(true);
				GameObject.Destroy(sprite.gameObject);
				if(forceDestroyFlag){
					DestroyKonchi();
				}
				hardEggSprite.animationCompleteDelegate = null;
			};
		}
	}
	
	void StoneEggBreak(){
		VisibleEgg(false);
		m_CurEggStatus = -1;
		if(stoneEggSprite == null){
			if(forceDestroyFlag){
				DestroyKonchi();
			}
		}else{
			VisibleContent(true);
			stoneEggSprite.gameObject.active = true;
			stoneEggSprite.animationEventDelegate = AnimationEventDelegate;
			stoneEggSprite.Play("StoneEggBreak");
			stoneEggSprite.animationCompleteDelegate = delegate(tk2dAnimatedSprite sprite, int clipId) {
				VisibleContent(true);
				GameObject.Destroy(sprite.gameObject);
				if(forceDestroyFlag){
					DestroyKonchi();
				}
				stoneEggSprite.animationCompleteDelegate = null;
			};
		}
	}
	#endregion

	/// <summary>
	/// "BreakEnd" shows the content at that frame; "BreakStart" does nothing.
	/// </summary>
	void AnimationEventDelegate(tk2dAnimatedSprite sprite, tk2dSpriteAnimationClip clip, tk2dSpriteAnimationFrame frame, int frameNum) {
		switch(frame.eventInfo)
		{
			case "BreakStart":
			break;
			case "BreakEnd":
			VisibleContent(true);
			break;
		}
	}
}
