/*
 * Drives the in-game gauge: a bar scaled along x to a 0–1 fraction, plus a character icon whose
 * sprite steps through stages as the fraction rises, and a mark animation replayed on each update.
 * The first instance to wake becomes the shared Instance.
 */
using UnityEngine;

/// <summary>
/// ゲーム中のゲージの管理処理を行います。
/// </summary>
public class GaugeController : MonoBehaviour
{
  public GameObject bar;
  public tk2dSprite chara;
  public GameObject mark;
  public tk2dAnimatedSprite flashSprite;

	// シングルトン用
	private static GaugeController m_Instance = null;

  /// <summary>
  /// 初期化用関数
  /// </summary>
  private void Awake()
  {
  	if(m_Instance != null){
    	return;
  	}
  	m_Instance = this;
    
    // Starts the bar empty with no tween time, so the gauge begins at zero.
    Vector3 scale = new Vector3(0, 1, 1);
    iTween.ScaleTo(bar, scale, 0);
  }
  
  /// <summary>
  /// Gets the instance.
  /// </summary>
  /// <value>
  /// The instance.
  /// </value>
  public static GaugeController Instance
  {
  	get{ return m_Instance; }
  }
  
  public void SetBar(float percent)
  {
    // Values above 1 are clamped, so a full or overfull gauge always reaches the clear stage.
    if (percent > 1) 
    {
      percent = 1;
    }
    
    Vector3 scale = new Vector3(percent, 1, 1);
    iTween.ScaleTo(bar, scale, 0.3f);
    
    AnimeUtil.Play(mark, "GaugeMarkAnime");
    
    
    string konchi = "0";
    if (percent == 0)
    {
      konchi = "0";
    }else if(percent > 0 && percent < 0.2f)
    {
      konchi = "1";
    }else if(percent >= 0.2f && percent < 0.4f)
    {
      konchi = "2";
    }else if(percent >= 0.3f && percent < 0.6f)
    {
      konchi = "3";
    }else if(percent >= 0.6f && percent < 0.8f)
    {
      konchi = "4";
    }else if(percent >= 0.8f && percent < 1)
    {
      konchi = "5";
    }
    else if(percent >= 1)
    {
      konchi = "clear";
      // クリアキャラアイコン点滅
      flashSprite.Play("FlashLoop");
    }
    chara.spriteId = chara.GetSpriteIdByName("bar_konchi_" + konchi);
  }
}
