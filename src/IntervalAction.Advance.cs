using UnityEngine;

/// <summary>
/// Interval action.
/// </summary>
public partial class IntervalAction
{
	public float Time{
		get { return m_Time; }
	}

	public bool Loop{
		get { return m_Loop; }
		set { m_Loop = value; }
	}

	public float TimeLoop{
		get{ return m_TimeLoop; }
		set{ m_TimeLoop = (int)value; }
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="IntervalAction"/> class
	/// </summary>
	/// <param name="interval">Interval.</param>
	public IntervalAction(string name, float interval, float loopTime){
		m_Name = name;
		m_Time = interval;
		m_TimeLoop = (int)loopTime;
		m_Loop = false;
	}
}

/// <summary>
/// Advance interval action.
/// Interval action that also fires OnHalfTick once, halfTime after it starts
/// </summary>
public class AdvanceIntervalAction : IntervalAction
{
	protected float m_HalfActionTime;

	// Time from Start to the half tick
	protected float m_HalfTime;

	protected bool m_HalfActionRunning;

	#region Event

	public IntervalAction.OnTimeDelegate OnHalfTick;

	#endregion


	/// <summary>
	/// Initializes a new instance of the <see cref="AdvanceIntervalAction"/> class.
	/// </summary>
	/// <param name="interval">Interval.</param>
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
		m_ActionTime = m_SaveTime = m_Time;
		m_CurTimeLoop = m_TimeLoop;
		
		m_HalfActionTime = m_HalfTime;
		m_HalfActionRunning = true;
	}
}
