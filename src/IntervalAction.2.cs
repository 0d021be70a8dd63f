using UnityEngine;

/// <summary>
/// Interval action.
/// </summary>
public class IntervalAction
{
	public delegate void OnTimeDelegate();

	public OnTimeDelegate OnTick;

	protected string m_Name = "";
	public string Name{
		get{ return m_Name; }
	}

	protected float m_Time;
	public float Time{
		get { return m_Time; }
	}

	protected bool m_Loop;
	public bool Loop{
		get { return m_Loop; }
		set { m_Loop = value; }
	}

	protected bool m_ActionRunning;

	protected float m_TimeLoop;
	public float TimeLoop{
		get{ return m_TimeLoop; }
		set{ m_TimeLoop = value; }
	}

	protected float m_CurTimeLoop;

	protected float m_ActionTime;

	#region Advanced variable


	protected bool m_Pause = false;
	public bool Pause{
		get{ return m_Pause; }
		set{ m_Pause = value; }
	}

	#endregion


	/// <summary>
	/// Initializes a new instance of the <see cref="IntervalAction"/> class
	/// Default interval length of time = 0.2f
	/// Not reach update time, continue to play another sequence
	/// And then play through the entire cycle
	/// </summary>
	/// <param name="length">Interval.</param>
	/// The set of buffer time
	public IntervalAction(string name, float interval, float loopTime){
		m_Name = name;
		m_Time = interval;
		m_TimeLoop = loopTime;
		m_Loop = false;
	}


	/// <summary>
	/// Initializes a new instance of the <see cref="IntervalAction"/> class.
	/// Default interval length of time = 0.2f
	/// The time to reach the update, stop
	/// The need to play through the sequence
	/// </summary>
	/// <param name="length">Interval.</param>
	public IntervalAction(string name, float interval){
		m_Name = name;
		m_Time = interval;
		m_Loop = false;
	}


	/* --- virtual function --- */
	/// <summary>
	/// Raises the update event.
	/// </summary>
	public virtual void OnUpdate(){
		if (Pause) {
			return;
		}

		if (m_ActionRunning) {
			if(m_ActionTime > 0f){
				m_ActionTime -= UnityEngine.Time.deltaTime;
			}else{
				OnTime(OnTick);
			}
		}
	}


	/// <summary>
	/// Raises the time event.
	/// </summary>
	/// <param name="tick">Tick.</param>
	/// tick function,the core of interval action
	public virtual void OnTime(OnTimeDelegate tick){
		if (!m_ActionRunning) {
			return;
		}

		if (tick != null) {
			tick();
		}

		if (!m_Loop) {
			m_ActionRunning = false;
			return;
		}
		
		m_ActionTime = m_Time;
		// Zero or negative TimeLoop means loop until Stop is called.
		if (m_TimeLoop <= 0) {
			return;
		}
		m_CurTimeLoop--;
		if (m_CurTimeLoop <= 0) {
			// Counter is reset after stopping so a later tick sequence does not begin already at
			// zero.
			Stop();
			// Note: maybe game logic error, so do switch
			m_CurTimeLoop = m_TimeLoop;
		}
	}


	/// <summary>
	/// Start this instance.
	/// </summary>
	public virtual void Start(){
		m_ActionRunning = true;
		m_ActionTime = m_Time;
		m_CurTimeLoop = m_TimeLoop;
	}


	/// <summary>
	/// Stop this instance.
	/// </summary>
	public void Stop(){
		m_ActionRunning = false;
	}


	/// <summary>
	/// Sets the time.
	/// </summary>
	/// <param name="f">F.</param>
	public void SetTime(float f){
		m_Time = f;
	}


	/// <summary>
	/// Destroy this instance.
	/// </summary>
	public void Destroy(){
		m_Name = "";
		OnTick = null;
	}
}

/// <summary>
/// Advance interval action.
/// Interval action has in addition to a half time when it comes to half the
/// </summary>
public class AdvanceIntervalAction : IntervalAction
{
	protected float m_HalfActionTime;

	// Previous time node call 
	protected float m_HalfTime;

	protected bool m_HalfActionRunning;

	#region Event

	public IntervalAction.OnTimeDelegate OnHalfTick;

	#endregion


	/// <summary>
	/// Initializes a new instance of the <see cref="AdvanceIntervalAction"/> class.
	/// Default interval length of time = 0.2f
	/// </summary>
	/// <param name="length">Interval.</param>
	public AdvanceIntervalAction(string name, float interval, float halfTime) : base(name, interval)
	{
		m_Name = name;
		m_Time = interval;
		m_HalfTime = halfTime; 
		m_Loop = false;
	}

	/* --- virtual function --- */
	
	/// <summary>
	/// Raises the update event.
	/// </summary>
	public override void OnUpdate(){
		if (Pause) {
			return;
		}
	
		if (m_ActionRunning) {
			// The half tick is checked before the main tick, so when both are due in the same
			// frame OnHalfTick runs first.
			if(m_HalfActionRunning){
				if(m_HalfActionTime > 0f){
					m_HalfActionTime -= UnityEngine.Time.deltaTime;
				}else{
					if(OnHalfTick != null){
						OnHalfTick();
					}
					m_HalfActionRunning = false;
				}
			}
	
			if(m_ActionTime > 0f){
				m_ActionTime -= UnityEngine.Time.deltaTime;
			}else{
				OnTime(OnTick);
			}
		}
	}

	/// <summary>
	/// Duplicates the base Start and also rearms the half tick; keep both in step if base Start
	/// changes.
	/// </summary>
	public override void Start ()
	{
		m_ActionRunning = true;
		m_ActionTime = m_Time;
		m_CurTimeLoop = m_TimeLoop;
		
		m_HalfActionTime = m_HalfTime;
		m_HalfActionRunning = true;
	}
}
