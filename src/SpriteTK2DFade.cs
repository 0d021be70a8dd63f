using UnityEngine;

/// <summary>
/// 同じオブジェクトのtk2dスプライトのアルファをフェードさせる．
/// </summary>
public class SpriteTK2DFade : MonoBehaviour
{
	public delegate void OnCompleteDelegate ();

	/// <summary>
	/// Called once when a fade started by In reaches its end value.
	/// </summary>
	public OnCompleteDelegate FadeInCompleteTick;
	/// <summary>
	/// Called once when a fade started by Out reaches its end value.
	/// </summary>
	public OnCompleteDelegate FadeOutCompleteTick;

	private tk2dSprite m_Sprite;
	private bool m_Running;
	private bool m_FadeIn;
	private float m_From;
	private float m_To;
	private float m_Time;
	private float m_Delay;
	private float m_Elapsed;

	private void Awake ()
	{
		m_Sprite = GetComponent<tk2dSprite> ();
	}

	public void In (float from, float to, float time, float delay)
	{
		Fade (true, from, to, time, delay);
	}

	public void Out (float from, float to, float time, float delay)
	{
		Fade (false, from, to, time, delay);
	}

	private void Fade (bool fadeIn, float from, float to, float time, float delay)
	{
		m_FadeIn = fadeIn;
		m_From = from;
		m_To = to;
		m_Time = time;
		m_Delay = delay;
		m_Elapsed = 0;
		m_Running = true;
		SetAlpha (from);
	}

	/// <summary>
	/// Waits out the delay, then moves the alpha linearly from the start to the end value.
	/// </summary>
	private void Update ()
	{
		if (!m_Running) {
			return;
		}
		if (m_Delay > 0) {
			m_Delay -= Time.deltaTime;
			return;
		}
		m_Elapsed += Time.deltaTime;
		float rate = m_Time > 0 ? Mathf.Min (m_Elapsed / m_Time, 1) : 1;
		SetAlpha (m_From + (m_To - m_From) * rate);
		if (rate < 1) {
			return;
		}
		m_Running = false;
		OnCompleteDelegate tick = m_FadeIn ? FadeInCompleteTick : FadeOutCompleteTick;
		if (tick != null) {
			tick ();
		}
	}

	private void SetAlpha (float alpha)
	{
		Color color = m_Sprite.color;
		color.a = alpha;
		m_Sprite.color = color;
	}
}
