using UnityEngine;

/// <summary>
/// IntervalAction.
/// </summary>
public partial class IntervalAction{
	
	/// <summary>
	/// アクション実行中かどうか
	/// </summary>
	protected bool m_ActionRunning;
	
	/// <summary>
	/// アクションの時間
	/// </summary>
	protected float m_ActionTime;
	
	/// <summary>
	/// 実行間隔
	/// </summary>
	protected float m_Time;
	
	/// <summary>
	/// アクションのデリゲート
	/// </summary>
	public IntervalAction.OnTimeDelegate OnTick;
	
	public delegate void OnTimeDelegate();
	
	
	
	public IntervalAction()
	{
	}

	/// <summary>
	/// IntervalAction
	/// name : 処理のなまえ
	/// interval : 処理を実行する間隔
	/// </summary>
	public IntervalAction(string name, float interval)
	{
    m_Name = name;
		m_Time = interval;
    // This constructor keeps the loop counters at their -1 defaults, so the action fires once.
    m_Loop = false;
	}
	
	/// <summary>
	/// IntervalAction
	/// name : 処理のなまえ
	/// interval : 処理を実行する間隔
	/// loop : 処理を繰り返し行うかどうか
	/// </summary>
	public IntervalAction(string name, float interval, bool loop)
	{
    m_Name = name;
		m_Time = interval;
    m_Loop = loop;
    m_TimeLoop = -1;
    m_CurTimeLoop = -1;
	}

	/// <summary>
	/// IntervalAction
	/// name : 処理のなまえ
	/// interval : 処理を実行する間隔
	/// timeLoop: 処理を繰り返し行う回数
	/// </summary>
	public IntervalAction(string name, float interval, int timeLoop)
	{
    m_Name = name;
		m_Time = interval;
    m_Loop = true;
    m_TimeLoop = timeLoop;
    m_CurTimeLoop = timeLoop;
	}

  protected string m_Name = string.Empty;
  public string Name{ get{ return m_Name; } }
  
  
	/// <summary>
	/// OnUpdate
	/// </summary>
	public virtual void OnUpdate()
	{
		if(Pause) return;
		if(m_ActionRunning)
		{
			if(m_ActionTime>0)
			{
				m_ActionTime -= UnityEngine.Time.deltaTime;
			}else{
				// It fires once the remaining time reaches zero or below. Any overshoot is
				// dropped, because the time is reset to the full interval.
				OnTime(OnTick);
			}
		}
	}
	
	/// <summary>
	/// 時間経過した後の処理を呼ぶ
	/// </summary>
	public void OnTime( OnTimeDelegate onTimeDelegate)
	{
    // With no delegate nothing changes, and the check repeats every frame while the time stays at
    // or below zero.
    if(onTimeDelegate != null)
    {
      if(!m_Loop)
  		{
  			m_ActionRunning = false;
  		}
  		else
  		{
  			// A counted loop fires one more time than its count. For example, timeLoop 3 fires at
  			// 3, 2, 1 and finally at 0, where running stops. A count of -1 repeats forever.
  			if(m_CurTimeLoop > 0)
  			{
  				m_ActionRunning = true;
  				m_CurTimeLoop--;
  			}
  			else if(m_CurTimeLoop == 0)
  			{
  				m_ActionRunning = false;
  			}
  			else if(m_CurTimeLoop == -1)
  			{
  				m_ActionRunning = true;
  			}
  		}

      onTimeDelegate();
  		m_ActionTime = m_Time;
    }
	}
	
	
	protected int m_TimeLoop=-1;
	protected int m_CurTimeLoop=-1;
	protected float m_SaveTime;
	
  protected bool m_Pause;
  public bool Pause{ get{ return m_Pause; }
    // Pausing saves the remaining time, and unpausing restores it, so time spent paused is not
    // counted.
    set{
      if(m_Pause == value) return;
      m_Pause = value;
      if(m_Pause)
      {
        m_SaveTime = m_ActionTime;
      }else{
        m_ActionTime = m_SaveTime;
      } 
    }
  }
  
	
	/// <summary>
	/// スタート
	/// </summary>
	public virtual void Start()
	{
		m_ActionRunning = true;
		m_ActionTime = m_SaveTime = m_Time;
		// Start re-arms the repeat counter, so a stopped or finished action can run again.
		m_CurTimeLoop = m_TimeLoop;
	}
	
	/// <summary>
	/// 停止
	/// </summary>
	public void Stop()
	{
		m_ActionRunning = false;
		// Stop sets the counter to -1. Start restores it from m_TimeLoop.
		m_CurTimeLoop = -1;
	}
	
	/// <summary>
	/// 終了処理
	/// </summary>
	public void Destroy()
	{
		// デリゲートNULL化
		OnTick = null;
	}
	
	protected bool m_Loop;
	
	
	/// <summary>
	/// 実行間隔を変えたい場合に使う
	/// </summary>
	public void SetTime(float t)
	{
		// The new interval takes effect on the next reset, after a fire or a Start.
		m_Time = t;
	}
	
}
