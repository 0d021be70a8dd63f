// Stand-in for the iTween plug-in: MoveTo (world position, with "time" and "delay"), ScaleTo and
// Stop, tweened linearly frame by frame by a component on the target; a time of 0 sets the value
// at once.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private bool m_Scale;
	private bool m_Started;
	private Vector3 m_From;
	private Vector3 m_To;
	private float m_Time;
	private float m_Delay;
	private float m_Elapsed;

	public static void MoveTo (GameObject target, Hashtable args)
	{
		// Only a Vector3 under "position" is read; iTween also accepts a Transform there or
		// separate "x", "y" and "z" keys, and keys such as "easetype" are ignored here.
		Tween (target, false, (Vector3)args ["position"], Get (args, "time", 1), Get (args, "delay", 0));
	}

	public static void ScaleTo (GameObject target, Vector3 scale, float time)
	{
		Tween (target, true, scale, time, 0);
	}

	public static void Stop (GameObject target)
	{
		iTween tween;
		while ((tween = target.GetComponent<iTween> ()) != null) {
			Destroy (tween);
		}
	}

	private static float Get (Hashtable args, string key, float defaultValue)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : defaultValue;
	}

	private static void Tween (GameObject target, bool scale, Vector3 to, float time, float delay)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.m_Scale = scale;
		tween.m_To = to;
		tween.m_Time = time;
		tween.m_Delay = delay;
		if (time <= 0 && delay <= 0) {
			tween.Step (0);
		}
	}

	private void Update ()
	{
		if (m_Delay > 0) {
			m_Delay -= Time.deltaTime;
			return;
		}
		Step (Time.deltaTime);
	}

	private void Step (float deltaTime)
	{
		if (!m_Started) {
			m_Started = true;
			m_From = m_Scale ? transform.localScale : transform.position;
		}
		m_Elapsed += deltaTime;
		float rate = m_Time > 0 ? Mathf.Min (m_Elapsed / m_Time, 1) : 1;
		Vector3 value = Vector3.Lerp (m_From, m_To, rate);
		if (m_Scale) {
			transform.localScale = value;
		} else {
			transform.position = value;
		}
		if (rate >= 1) {
			Destroy (this);
		}
	}
}
