/*
 * Routes borrow and return requests to one of thirteen static skill pools, chosen by an integer id
 * from 1 to 13. init runs a borrow, deactivate and return cycle on each pool, and clean calls
 * ClearAndDestroy on every pool. An id outside 1 to 13 makes borrowObj return null and makes
 * returnObj do nothing. The class keeps no record of which pool an object came from, so a caller
 * must pass returnObj the same id it gave borrowObj.
 */
using UnityEngine;

public class SkillPoolAll {

	/// <summary>
	/// One instance per pool type, created by the static initializers when the class is first used;
	/// the number in each field name is the id that borrowObj and returnObj map to it.
	/// </summary>
	private static SkillPool1 skillPool1 = new SkillPool1();
	private static SkillPool2 skillPool2 = new SkillPool2();
	private static SkillPool3 skillPool3 = new SkillPool3();
	private static SkillPool4 skillPool4 = new SkillPool4();
	private static SkillPool5 skillPool5 = new SkillPool5();

	private static SkillPool6 skillPool6 = new SkillPool6();
	private static SkillPool7 skillPool7 = new SkillPool7();
	private static SkillPool8 skillPool8 = new SkillPool8();
	private static SkillPool9 skillPool9 = new SkillPool9();
	private static SkillPool10 skillPool10 = new SkillPool10();

	private static SkillPool11 skillPool11 = new SkillPool11();
	private static SkillPool12 skillPool12 = new SkillPool12();
	private static SkillPool13 skillPool13 = new SkillPool13();

	/// <summary>
	/// Goes through the pools in order from 1 to 13, setting each borrowed object inactive before
	/// handing it back; if any borrowObject call returns null, SetActiveRecursively throws and the
	/// remaining pools are not visited.
	/// </summary>
	public static void init(){
		GameObject eff = skillPool1.borrowObject();
		eff.SetActiveRecursively(false);
		skillPool1.returnObject(eff);

		eff = skillPool2.borrowObject();
		eff.SetActiveRecursively(false);
		skillPool2.returnObject(eff);

		eff = skillPool3.borrowObject();
		eff.SetActiveRecursively(false);
		skillPool3.returnObject(eff);

		eff = skillPool4.borrowObject();
		eff.SetActiveRecursively(false);
		skillPool4.returnObject(eff);

		eff = skillPool5.borrowObject();
		eff.SetActiveRecursively(false);
		skillPool5.returnObject(eff);

		eff = skillPool6.borrowObject();
		eff.SetActiveRecursively(false);
		skillPool6.returnObject(eff);

		eff = skillPool7.borrowObject();
		eff.SetActiveRecursively(false);
		skillPool7.returnObject(eff);

		eff = skillPool8.borrowObject();
		eff.SetActiveRecursively(false);
		skillPool8.returnObject(eff);

		eff = skillPool9.borrowObject();
		eff.SetActiveRecursively(false);
		skillPool9.returnObject(eff);

		eff = skillPool10.borrowObject();
		eff.SetActiveRecursively(false);
		skillPool10.returnObject(eff);

		eff = skillPool11.borrowObject();
		eff.SetActiveRecursively(false);
		skillPool11.returnObject(eff);

		eff = skillPool12.borrowObject();
		eff.SetActiveRecursively(false);
		skillPool12.returnObject(eff);

		eff = skillPool13.borrowObject();
		eff.SetActiveRecursively(false);
		skillPool13.returnObject(eff);

	}

	/// <summary>
	/// Example: borrowObj(3) returns whatever skillPool3.borrowObject() gives, while borrowObj(0)
	/// or borrowObj(14) matches no case and returns the initial null.
	/// </summary>
	public static GameObject borrowObj(int id){
		GameObject eff = null;
		switch (id) {
		case 1:
			eff = skillPool1.borrowObject();
			break;
		case 2 :
			eff = skillPool2.borrowObject();
			break;
		case 3:
			eff = skillPool3.borrowObject();
			break;
		case 4 :
			eff = skillPool4.borrowObject();
			break;
		case 5 :
			eff = skillPool5.borrowObject();
			break;
		case 6 :
			eff = skillPool6.borrowObject();
			break;
		case 7 :
			eff = skillPool7.borrowObject();
			break;
		case 8 :
			eff = skillPool8.borrowObject();
			break;
		case 9 :
			eff = skillPool9.borrowObject();
			break;
		case 10 :
			eff = skillPool10.borrowObject();
			break;
		case 11 :
			eff = skillPool11.borrowObject();
			break;
		case 12 :
			eff = skillPool12.borrowObject();
			break;
		case 13 :
			eff = skillPool13.borrowObject();
			break;
		}
		return eff;
	}

	/// <summary>
	/// With an id outside 1 to 13 no case matches, so obj is neither pooled nor destroyed by this
	/// method.
	/// </summary>
	public static void returnObj(int id,GameObject obj){
		switch (id) {
		case 1:
			skillPool1.returnObject(obj);
			break;
		case 2 :
			skillPool2.returnObject(obj);
			break;
		case 3:
			skillPool3.returnObject(obj);
			break;
		case 4 :
			skillPool4.returnObject(obj);
			break;
		case 5 :
			skillPool5.returnObject(obj);
			break;
		case 6 :
			skillPool6.returnObject(obj);
			break;
		case 7 :
			skillPool7.returnObject(obj);
			break;
		case 8 :
			skillPool8.returnObject(obj);
			break;
		case 9 :
			skillPool9.returnObject(obj);
			break;
		case 10 :
			skillPool10.returnObject(obj);
			break;
		case 11 :
			skillPool11.returnObject(obj);
			break;
		case 12 :
			skillPool12.returnObject(obj);
			break;
		case 13 :
			skillPool13.returnObject(obj);
			break;
		}
	}

	/// <summary>
	/// The static fields still refer to the same pool instances after this call.
	/// </summary>
	public static void clean(){
		skillPool1.ClearAndDestroy();
		skillPool2.ClearAndDestroy();
		skillPool3.ClearAndDestroy();
		skillPool4.ClearAndDestroy();
		skillPool5.ClearAndDestroy();

		skillPool6.ClearAndDestroy();
		skillPool7.ClearAndDestroy();
		skillPool8.ClearAndDestroy();
		skillPool9.ClearAndDestroy();
		skillPool10.ClearAndDestroy();

		skillPool11.ClearAndDestroy();
		skillPool12.ClearAndDestroy();
		skillPool13.ClearAndDestroy();

	}

}
