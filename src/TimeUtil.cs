/*
 * Supplies the current Unix time in seconds, formats second counts as clock strings, and times
 * code with stopwatches. StartStopwatch and StopStopWatch share one static stopwatch, so nested or
 * overlapping measurements through that pair interfere. CreateStopWatch instead returns a separate
 * started instance, which LogStopWatch stops and logs.
 */
using UnityEngine;
using System.Diagnostics;

/// <summary>
/// 時刻を取得するユーティリティクラス
/// </summary>
public class TimeUtil {
	#region private値
	/// <summary>Unix エポック</summary>																							
	private static System.DateTime _UNIX_EPOCH = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
	/// <summary>1秒を100ナノ秒単位で表した値</summary>
	private static int _SECOND_100NANO = 10000000;
	/// <summary>1分は60秒</summary>
	private static int _MINUTE = 60;
	/// <summary>1時間は60分</summary>
	private static int _HOUR = _MINUTE * 60;
	/// <summary>
	/// 100 hours in seconds (360000). SecondsToString switches to the day-prefixed format at or
	/// above this value.
	/// </summary>
	private static int _100HOURS = _HOUR * 100;
	/// <summary>1日は24時間</summary>
	private static long _DAY = _HOUR * 24;
	#endregion

	#region 時刻取得
	/// <summary>
	/// Unix時刻を取得する
	/// </summary>
	public static long GetUnixTime() {
		// Converting to UTC before subtracting the epoch keeps the result independent of the local
		// time zone. The cast below drops fractional seconds.
		System.DateTime timeStamp = System.DateTime.Now.ToUniversalTime();
		System.TimeSpan elapsedTime = timeStamp - _UNIX_EPOCH;
		return (long)elapsedTime.TotalSeconds;
	}

	/// <summary>
	/// 秒を HH:mm:ss の書式に変換します
	/// </summary>
	/// <returns>書式変換結果</returns>
	/// <param name="sec">秒数</param>
	/// <remarks>
	/// 100時間を超える値が指定された場合は
	/// 日単位に丸める
	/// </remarks>
	public static string SecondsToString(long sec) {
		if (sec < 0) {
			UnityEngine.Debug.LogWarning("can't accept minus value");
			return "XX:XX:XX";
		}

		if (sec < _100HOURS) {
			// For example, 90000 seconds becomes 01:00 on the second day. At or above _DAY, whole
			// days are added back as hours: 1 + 1*24 gives "25:00:00".
			System.DateTime localTime = new System.DateTime(sec * _SECOND_100NANO);

			if (sec < _DAY) {
				return localTime.ToString("HH:mm:ss");
			} else {
				string min_sec = localTime.ToString("mm:ss");
				int hour = localTime.Hour + ((int)(sec / _DAY) * 24);
				return hour + ":" + min_sec;
			}
		}
		else {
			//秒に余りを削る
			long digits = sec % _DAY;
			// For example, 400000 gives 4 whole days plus 54400 seconds, formatted as "4days -
			// 15:06:40sec".
			return (int)(sec / _DAY) + "days - " + SecondsToString(digits) + "sec";
		}
	}
	#endregion

	#region ストップウォッチ
	/// <summary>ストップウォッチのインスタンス</summary>
	static Stopwatch sw = new Stopwatch();
	/// <summary>
	/// ストップウォッチ計測を開始する
	/// </summary>
	public static void StartStopwatch() {
		// Reset first, so each measurement starts from zero instead of adding to the previous one.
		sw.Reset();
		sw.Start();
	}
	/// <summary>
	/// ストップウォッチ計測を終了する
	/// </summary>
	public static System.TimeSpan StopStopWatch() {
		sw.Stop();
		return sw.Elapsed;
	}

	/// <summary>
	/// ストップウォッチを作成する
	/// </summary>
	/// <returns>作成したストップウォッチ</returns>
	public static Stopwatch CreateStopWatch() {
		Stopwatch s = new Stopwatch();
		s.Start();
		return s;
	}

	/// <summary>
	/// ストップウォッチのログを出力する
	/// </summary>
	/// <param name="s">ストップウォッチ</param>
	/// <param name="log">ログ</param>
	/// <returns>ストップウォッチ経過時間</returns>
	public static System.TimeSpan LogStopWatch(Stopwatch s, string log) {
		s.Stop();
		UnityEngine.Debug.Log(log + " time:" + s.Elapsed);
		return s.Elapsed;
	}
	#endregion
}
