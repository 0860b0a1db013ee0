using System.Collections.Generic;
using System.Threading;

namespace SeaPublic {
	/// <summary>
	/// One-shot timers: the callback runs once on a timer thread after the delay. A callback that
	/// should repeat schedules itself again.
	/// </summary>
	public static class TimerEx {
		// Pending timers are held here until they fire, so that none is collected before its time.
		static readonly HashSet<Timer> pending = new HashSet<Timer> ();

		/// <summary>
		/// Runs callback(state) once after ms milliseconds. Dispose the returned timer to cancel it.
		/// </summary>
		public static Timer schedule (TimerCallback callback, object state, int ms) {
			Timer timer = null;
			lock (pending) {
				timer = new Timer (o => {
					lock (pending) {
						pending.Remove (timer);
					}
					// As in the Unity player, a failing callback is logged and the game goes on.
					try {
						callback (o);
					} catch (System.Exception e) {
						UnityEngine.Debug.LogError ("TimerEx: " + e);
					}
				}, state, Timeout.Infinite, Timeout.Infinite);
				pending.Add (timer);
			}
			timer.Change (ms, Timeout.Infinite);
			return timer;
		}
	}
}
