using System;
using SeaGlobal;
using SeaPublic;

/// <summary>
/// A state of the game (splash, start, sign-in, registration, port ...). Main calls update on the
/// current one every frame; changeTo leaves it (after) and enters the next (before). Network
/// outcomes reach the current state through onNetwork: 0 or more is success, negative a failure
/// with its message.
/// </summary>
public abstract class AbstractState {

	public abstract void update ();

	public abstract AState.state state ();

	public abstract void onNetwork (int succ, String obj);

	public abstract void before ();

	public abstract void after ();

	public abstract int init ();

	public void changeTo (AbstractState next) {
		after ();
		GlobalMemoryVar.curStatus = next;
		next.before ();
	}

	/// <summary>
	/// The state itself, or a new one of its kind when there is none yet.
	/// </summary>
	public static T getInstanse<T> (T s) where T : AbstractState, new() {
		if (s == null) {
			s = new T ();
			s.init ();
		}
		return s;
	}
}
