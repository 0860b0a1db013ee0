/// <summary>
/// The cannonball pools by skill id: 0 the plain ball, 1 to 8 the skills' balls; an unknown id gives null.
/// </summary>
public class CannonBallPoolAll {
	/// <summary>
	/// Static fields: all callers share these nine pools, and no method here reassigns them.
	/// </summary>
	static CannonballPool pool0 = new CannonballPool();
	static CannonballPool1 pool1 = new CannonballPool1();
	static CannonballPool2 pool2 = new CannonballPool2();
	static CannonballPool3 pool3 = new CannonballPool3();
	static CannonballPool4 pool4 = new CannonballPool4();
	static CannonballPool5 pool5 = new CannonballPool5();
	static CannonballPool6 pool6 = new CannonballPool6();
	static CannonballPool7 pool7 = new CannonballPool7();
	static CannonballPool8 pool8 = new CannonballPool8();

	/// <summary>
	/// Picks the pool by id in the switch; an id below 0 or above 8 matches no case and falls
	/// through to null, so callers must check the result.
	/// </summary>
	public static MyCannonball borrowObj(int id) {
		switch (id) {
		case 0: return pool0.borrowObject();
		case 1: return pool1.borrowObject();
		case 2: return pool2.borrowObject();
		case 3: return pool3.borrowObject();
		case 4: return pool4.borrowObject();
		case 5: return pool5.borrowObject();
		case 6: return pool6.borrowObject();
		case 7: return pool7.borrowObject();
		case 8: return pool8.borrowObject();
		}
		return null;
	}

	/// <summary>
	/// Pass the id the ball was borrowed with, since only the id chooses the pool; an id outside 0
	/// to 8 matches no case and the ball goes back to no pool.
	/// </summary>
	public static void returnObj(int id, MyCannonball obj) {
		switch (id) {
		case 0: pool0.returnObject(obj); break;
		case 1: pool1.returnObject(obj); break;
		case 2: pool2.returnObject(obj); break;
		case 3: pool3.returnObject(obj); break;
		case 4: pool4.returnObject(obj); break;
		case 5: pool5.returnObject(obj); break;
		case 6: pool6.returnObject(obj); break;
		case 7: pool7.returnObject(obj); break;
		case 8: pool8.returnObject(obj); break;
		}
	}

	/// <summary>Destroys the pooled balls at the battle's end.</summary>
	public static void clean() {
		// Clears the same nine pools borrowObj and returnObj reach, one after another.
		pool0.ClearAndDestroy();
		pool1.ClearAndDestroy();
		pool2.ClearAndDestroy();
		pool3.ClearAndDestroy();
		pool4.ClearAndDestroy();
		pool5.ClearAndDestroy();
		pool6.ClearAndDestroy();
		pool7.ClearAndDestroy();
		pool8.ClearAndDestroy();
	}
}
