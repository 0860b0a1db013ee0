/*
 * Sends each borrow and return to one of twelve static pools chosen by formation id, with a switch
 * that maps id n to pool n. The pools are shared by every caller for the life of the program. An
 * id outside 1 to 12 makes a borrow give null and makes a return do nothing.
 */
using UnityEngine;

/// <summary>
/// The formation effect pools by formation id 1 to 12; an unknown id gives null.
/// </summary>
public class LineupPoolAll {
	/// <summary>
	/// The twelve pools are created together when the class is first used.
	/// </summary>
	static LineupPool1 pool1 = new LineupPool1();
	static LineupPool2 pool2 = new LineupPool2();
	static LineupPool3 pool3 = new LineupPool3();
	static LineupPool4 pool4 = new LineupPool4();
	static LineupPool5 pool5 = new LineupPool5();
	static LineupPool6 pool6 = new LineupPool6();
	static LineupPool7 pool7 = new LineupPool7();
	static LineupPool8 pool8 = new LineupPool8();
	static LineupPool9 pool9 = new LineupPool9();
	static LineupPool10 pool10 = new LineupPool10();
	static LineupPool11 pool11 = new LineupPool11();
	static LineupPool12 pool12 = new LineupPool12();

	/// <summary>
	/// For example, borrowObj(3) takes its object from pool3.
	/// </summary>
	public static GameObject borrowObj(int id) {
		switch (id) {
		case 1: return pool1.borrowObject();
		case 2: return pool2.borrowObject();
		case 3: return pool3.borrowObject();
		case 4: return pool4.borrowObject();
		case 5: return pool5.borrowObject();
		case 6: return pool6.borrowObject();
		case 7: return pool7.borrowObject();
		case 8: return pool8.borrowObject();
		case 9: return pool9.borrowObject();
		case 10: return pool10.borrowObject();
		case 11: return pool11.borrowObject();
		case 12: return pool12.borrowObject();
		}
		// Ids outside 1 to 12, such as 0 or 13, reach this line.
		return null;
	}

	/// <summary>
	/// For example, returnObj(5, obj) hands obj to pool5, while an id outside 1 to 12 leaves obj in
	/// no pool.
	/// </summary>
	public static void returnObj(int id, GameObject obj) {
		switch (id) {
		case 1: pool1.returnObject(obj); break;
		case 2: pool2.returnObject(obj); break;
		case 3: pool3.returnObject(obj); break;
		case 4: pool4.returnObject(obj); break;
		case 5: pool5.returnObject(obj); break;
		case 6: pool6.returnObject(obj); break;
		case 7: pool7.returnObject(obj); break;
		case 8: pool8.returnObject(obj); break;
		case 9: pool9.returnObject(obj); break;
		case 10: pool10.returnObject(obj); break;
		case 11: pool11.returnObject(obj); break;
		case 12: pool12.returnObject(obj); break;
		}
	}
}
