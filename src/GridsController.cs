/*
 * Builds and indexes the puzzle board. Each cell is a prefab instance with a Grid component that
 * records its id, column and row, and GridsController lays the cells out across an area sized from
 * a reference sprite. Rows 0 and ROW_NUMBER+1 are built beyond the playable rows. GetGridObj and
 * GetGrid can return any built row, while GetGridInGame only returns rows 1 to ROW_NUMBER. The
 * first controller to wake builds the board and becomes the shared Instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class Grid : MonoBehaviour
{
	int m_Id;
  private GameObject m_GameObj;
  int m_I;
  int m_J;
	
	public int Id{ 
		get{ return m_Id; }
		set{ m_Id = value; }
	}
  
  public GameObject GameObj{
    get{ return m_GameObj; }
    set{ m_GameObj = value; }
  }
  
  public int I{ get{ return m_I; } }
  public int J{ get{ return m_J; } }
  public void SetData(int id, int i, int j)
  {
  	m_Id = id;
  	m_I = i;
  	m_J = j;
    // Clears any previous object link whenever the cell's data is set.
    m_GameObj = null;
  }
}



/// <summary>
/// ゲーム中のグリッドの管理処理を行います。
/// </summary>
public class GridsController : MonoBehaviour
{
  private const string PREFAB_GRID = "Puzzle/Grid";

  public GameObject Grids;

	public List<GameObject> GridList;
  public SimpleSprite gridSizeSprite;
  public SimpleSprite gridStandardSizeSprite;
	
	public const int ROW_STANDARD = 5;
	public const int COL_STANDARD = 5;
	public const float GRID_DISTANCE = 0.01f;
  
	// シングルトン用
	private static GridsController m_Instance = null;
  
  
  /// <summary>
  /// 初期化用関数
  /// </summary>
  private void Awake()
  {
  	if(m_Instance != null){
    	return;
  	}    
    InitGrid();
  	m_Instance = this;
  }
  
  
  void Update()
  {
  }	
  
  /// <summary>
  /// Gets the instance.
  /// </summary>
  /// <value>
  /// The instance.
  /// </value>
  public static GridsController Instance
  {
  	get{ return m_Instance; }
  }
  
  
  [HideInInspector]
  public float grids_w, grids_h;
  [HideInInspector]
  public float grids_standard_w, grids_standard_h;
  
  public int ROW_NUMBER=7;
  public int COL_NUMBER=7;
  
  [HideInInspector]
  public float[] GridYList;
  private void InitGrid()
  {
		//getGrids size
    grids_w = gridSizeSprite.width;
    grids_h = gridSizeSprite.height;
    
    grids_standard_w = gridStandardSizeSprite.width;
    grids_standard_h = gridStandardSizeSprite.height;
    
    float grid_w = grids_w/COL_NUMBER;
    float grid_h = grids_h/ROW_NUMBER;
    
    // These offsets centre column 0 in the leftmost cell and put row 0 half a cell below the
    // bottom edge; for example, a height of 700 with 7 rows gives 100-high cells, with row 0 at
    // -400 and row 1 at -300, centred in the bottom cell.
    float gridx = -(grids_w - grid_w)/2;
    float gridy = -(grids_h + grid_h)/2;

    // Gridの作成
    GridList = new List<GameObject>();
    GridYList = new float[ROW_NUMBER+2];
    for (int j = 0; j <= ROW_NUMBER +1; j++)
    {
  		for(int i = 0; i < COL_NUMBER; i++)
  		{
        // Cells are added row by row, so this id equals the list index that GetGridObj computes.
        int id = j * COL_NUMBER + i;
  			GameObject Block = (GameObject)Instantiate(
										Resources.Load(PREFAB_GRID),
										Vector3.zero,
										Quaternion.identity)
										;
  			Block.transform.parent = Grids.transform;
  			Block.transform.localPosition = new Vector3(gridx + i*grid_w, gridy + j*grid_h,0);
  			// Shrinking each cell by GRID_DISTANCE leaves a small gap between neighbouring cells.
  			Block.transform.localScale = new Vector3(grid_w - GRID_DISTANCE, grid_h - GRID_DISTANCE, 0.3f);
				Block.name = GetGridName(i, j);
				Grid script = Block.GetComponent<Grid>();
				script.SetData(id, i, j);
				GridList.Add(Block);
        
        // Yの値を保存
        GridYList[j] = Block.transform.localPosition.y;
  		}
    }
    
  }
  
  private string GetGridName(int i, int j)
  {
  	return "Grid_" + j.ToString() + "_" + i.ToString();
  }
  
  // i, jからGridを取得する
  public GameObject GetGridObj(int i, int j)
  {
    if(j < 0) return null;
  	return  GridList[j * COL_NUMBER+ i];
  }
  public Grid GetGrid(int i, int j)
  {
    GameObject gridObj = GetGridObj(i,j);
    if(gridObj == null) return null;
  	return  gridObj.GetComponent<Grid>();
  }
  
  // j=0は場外なのでnullを返す
  public Grid GetGridInGame(int i, int j)
  {
      // The bounds come from the singleton's row and column counts, not this instance's.
      if(i < 0 
        || i >= GridsController.Instance.COL_NUMBER
        || j < 1 
        || j > GridsController.Instance.ROW_NUMBER)
        {
          return null;
        }
    return GetGrid(i, j);
  }
  
  private float m_GridPixelWidth = -1;
  public float GetPixelGridWidth()
  {
      // Divides a fixed 480-pixel width by the column count; for example, 7 columns give about
      // 68.57.
      m_GridPixelWidth = 480f / COL_NUMBER;
    return m_GridPixelWidth;
  }
  
  
}
