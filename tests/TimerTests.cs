/*
 * Tests for interval timers. IntervalAction ticks after a set interval, either once, a counted
 * number of times or endlessly. AdvanceIntervalAction also fires a half tick earlier, and
 * IntervalManager drives registered actions by name. Each test starts after one 0.125-second
 * frame, and the counts below depend on it: a tick takes interval / 0.125 + 1 updates. That is 2
 * updates for 0.125, 4 for 0.375 and 6 for 0.625.
 */
using System.Diagnostics;
using UnityEngine;
using Xunit;

public class TimerTests
{
	private int m_Ticks;

	public TimerTests ()
	{
		Host.Reset ();
		Host.Frame (0.125f);
	}

	private IntervalAction Counted (IntervalAction action)
	{
		// Hooks the shared counter and starts the action.
		action.OnTick += () => m_Ticks++;
		action.Start ();
		return action;
	}

	private static void Update (IntervalAction action, int frames)
	{
		for (int i = 0; i < frames; i++) {
			action.OnUpdate ();
		}
	}

	[Fact]
	public void OneShotCountedAndEndlessActionsFireAsOften ()
	{
		Update (Counted (new IntervalAction ("once", 0.125f)), 20);
		Assert.Equal (1, m_Ticks);
		m_Ticks = 0;
		IntervalAction counted = Counted (new IntervalAction ("counted", 0.125f, 3));
		Update (counted, 40);
		// A repeat count of 3 gives 4 ticks, and calling Start again runs the same 4 again.
		Assert.Equal (4, m_Ticks);
		counted.Start ();
		Update (counted, 40);
		Assert.Equal (8, m_Ticks);
		m_Ticks = 0;
		IntervalAction endless = Counted (new IntervalAction ("endless", 0.125f, true));
		Update (endless, 40);
		// Forty updates at two per tick give 20 ticks, and Stop ends them.
		Assert.Equal (20, m_Ticks);
		endless.Stop ();
		Update (endless, 10);
		Assert.Equal (20, m_Ticks);
	}

	[Fact]
	public void PauseKeepsTheRemainingTimeAndSetTimeWaitsForAReset ()
	{
		IntervalAction action = Counted (new IntervalAction ("paused", 0.375f, true));
		action.Pause = false;
		Update (action, 2);
		action.Pause = true;
		Update (action, 10);
		action.Pause = false;
		// SetTime does not shorten the current wait, so the tick at update 4 still uses 0.375.
		// After that, the 0.625 interval needs six more updates, and five are not enough.
		action.SetTime (0.625f);
		Update (action, 2);
		Assert.Equal (1, m_Ticks);
		Update (action, 5);
		Assert.Equal (1, m_Ticks);
		Update (action, 1);
		Assert.Equal (2, m_Ticks);
		Update (action, 2);
		action.Pause = true;
		// Start while paused resets the wait, so four updates after resuming are short of the six
		// needed.
		action.Start ();
		action.Pause = false;
		Update (action, 4);
		Assert.Equal (2, m_Ticks);
	}

	[Fact]
	public void AdvanceActionFiresItsHalfTickFirst ()
	{
		string fired = "";
		AdvanceIntervalAction action = new AdvanceIntervalAction ("advance", 0.5f, 0.25f);
		action.OnHalfTick += () => fired += "half ";
		action.OnTick += () => fired += "tick ";
		action.Start ();
		// The 0.25 half tick needs 3 updates and the 0.5 tick needs 5.
		Update (action, 3);
		Assert.Equal ("half ", fired);
		Update (action, 10);
		Assert.Equal ("half tick ", fired);
	}

	[Fact]
	public void ManagerActsOnActionsByName ()
	{
		IntervalAction a = new IntervalAction ("a", 0.125f, true);
		IntervalAction b = new IntervalAction ("b", 0.125f, true);
		a.OnTick += () => m_Ticks++;
		b.OnTick += () => m_Ticks += 100;
		IntervalManager.Destroy ();
		IntervalManager.AddInterval (a);
		IntervalManager.AddInterval (b);
		IntervalManager.Start ("a");
		// The first tick of "a" comes after 2 updates. The 0.25 interval then applies, giving
		// ticks at updates 2, 5 and 8, three in all.
		IntervalManager.SetTime ("a", 0.25f);
		Manage (8);
		Assert.Equal (3, m_Ticks);
		IntervalManager.Pause (true);
		Manage (8);
		IntervalManager.Pause (false);
		IntervalManager.Stop ("a");
		Manage (8);
		Assert.Equal (3, m_Ticks);
		IntervalManager.Start ("b");
		Manage (2);
		Assert.Equal (103, m_Ticks);
		// Destroy also stops "b", so updating it directly afterwards adds nothing.
		IntervalManager.Destroy ();
		Update (b, 8);
		Assert.Equal (103, m_Ticks);
	}

	private static void Manage (int frames)
	{
		for (int i = 0; i < frames; i++) {
			IntervalManager.OnUpdate ();
		}
	}

	[Fact]
	public void TimeUtilFormatsAndMeasures ()
	{
		// GetUnixTime may be up to one second behind the UTC clock.
		Assert.InRange (TimeUtil.GetUnixTime () - System.DateTimeOffset.UtcNow.ToUnixTimeSeconds (), -1, 0);
		Assert.Equal ("01:01:01", TimeUtil.SecondsToString (3661));
		// Hours run past 24 at this length; from 360005 s upward the days are written out
		// separately.
		Assert.Equal ("25:01:01", TimeUtil.SecondsToString (90061));
		Assert.Equal ("4days - 04:00:05sec", TimeUtil.SecondsToString (360005));
		Assert.Equal ("XX:XX:XX", TimeUtil.SecondsToString (-1));

		TimeUtil.StartStopwatch ();
		Stopwatch watch = TimeUtil.CreateStopWatch ();
		System.Threading.Thread.Sleep (30);
		Assert.InRange (TimeUtil.StopStopWatch ().TotalMilliseconds, 25, 5000);
		System.TimeSpan logged = TimeUtil.LogStopWatch (watch, "sleep");
		Assert.Equal (watch.Elapsed, logged);
		Assert.False (watch.IsRunning);
	}
}
