/*
 * Plays a short formation cutaway inside a battle. `begin` stores the two fleets, the list of
 * attack rounds and both berth lists, then steps s0 to s6 run in order. `playStep` only records a
 * step method's name, and `Update` invokes it on the next frame. The steps do the following in
 * turn: lay out two 3x3 grids of ships and empty markers; pan the main camera from `fleet1` to
 * `fleet2`; grow `mCamera`'s viewport; replay each `FightEachTime` as cannonball shots that lower
 * defender durability; shrink the viewport; restore the battle UI; call the end callback. `clean`
 * tears everything down and sets `isClean`, which the tween callbacks check.
 */
using System;
using System.Collections;
using UnityEngine;
using SelraNex;

public class BattleSquares : MonoBehaviour 
{

	/// <summary>
	/// Camera that renders the formation. `smoothShowSquareView` grows or shrinks its viewport rect
	/// around the screen centre.
	/// </summary>
	public Camera mCamera;


	/// <summary>
	/// Labels that follow `fleet1` and `fleet2` on screen through `UIFollowTarget`. The aim panel
	/// starts at the first label and is tweened to the second.
	/// </summary>
	public HUDText OutMaskShip1;
	public HUDText OutMaskShip2;
	public GameObject PanelMask;//pop panel
	public UISprite SlicedSpriteMask;//遮罩
	public GameObject Panel_瞄准;
	
	
	/// <summary>
	/// Parent of every ship and grid marker built in `step0`. `clean` destroys all of its children.
	/// </summary>
	public GameObject squareRoot;//方阵根节点
	
	/// <summary>
	/// `fleet2` is always `fleet1.target`, assigned in `begin`.
	/// </summary>
	Fleet fleet1,fleet2;//作战双方
	ArrayList fleetBerths1, fleetBerths2;
	/// <summary>
	/// Keyed by berth pos 1-9. `initSquareShip` fills `fleet1Map` with the attacking camp's ships
	/// and `fleet2Map` with the defending camp's, whichever fleet that camp is.
	/// </summary>
	Hashtable fleet1Map = new Hashtable();
	Hashtable fleet2Map = new Hashtable();
	
	ArrayList fireInfors;
	ConfirmLogicDelegate endSquaresCallback;
	/// <summary>
	/// Handshake between `playStep`, which sets `stepFunc` and raises the flag, and `Update`, which
	/// clears the flag and invokes `stepFunc`.
	/// </summary>
	bool isPlayNext = false;
	bool isClean;
	string stepFunc = String.Empty;
	
	
	/// <summary>
	/// One replayed attack round. `pos1List` holds shooter positions and `pos2List` target
	/// positions. `hurt` maps a defender's berth pos to the damage its cannonball carries.
	/// </summary>
	public class FightEachTime
	{
		public bool isAttacker;
		
		public NewMap hurt; //<Id, 伤害数量>
		public NewMap cutMem; //船员<key,数值>
		ArrayList _pos1 = new ArrayList();

		public ArrayList pos1List {
			get {
				return _pos1;
			}
		}
		
		/// <summary>
		/// Write-only; assigning replaces the whole list with the set's values.
		/// </summary>
		public NewSet pos1 {
			set {
				_pos1.Clear();
				foreach (int i in value.Values) {
					_pos1.Add(i);
				}
			}
		}
		
		ArrayList _pos2 = new ArrayList();
		
		public ArrayList pos2List {
			get {
				return _pos2;
			}
		}

		public NewSet pos2
		{
			set
			{
				_pos2.Clear();
				foreach (int i in value.Values)
				{
					_pos2.Add(i);
				}
			}
		}
		public int skillID;//技能动画ID
		public int subSkillID ;//二级技能                         
		public int lineupID;
		public int defenseID;
	}
	
	
	/// <summary>
	/// `fleet1.target` must already be set. Resets the replay counter, then waits 1.5 s before
	/// `doBegin` decides whether to start.
	/// </summary>
	public void begin(Fleet fleet1, ArrayList fireInfors, ConfirmLogicDelegate callback, ArrayList fleetBerths1, ArrayList fleetBerths2)
	{
		this.fleet1 = fleet1;
		fleet2 = fleet1.target;
		
		this.fireInfors = fireInfors;
		this.fleetBerths1 = fleetBerths1;
		this.fleetBerths2 = fleetBerths2;
		fireIndex = 0;
		fireInforsCount = fireInfors.Count;
		endSquaresCallback = callback;
		
		// Cleared so that this run's tween callbacks are not ignored after an earlier `clean`.
		isClean = false;
		Invoke("doBegin",1.5f);


	}
	
	void doBegin()
	{
		// If the battle ended during the 1.5 s wait, nothing is built and only `clean` runs, so
		// the end callback is not invoked on this path.
		if (!BattleCfg.self.battle.isEnd )
			playStep(Step.s0);
		else 
			clean();
	}
	
	public void end()
	{
		// The callback is invoked with null before the teardown.
		if (endSquaresCallback != null)
			endSquaresCallback.Invoke(null);
		
		clean();
	}

	public void clean()
	{
		isClean = true;
		isPlayNext = false;
		// Stops pending doBegin, smoothShowSquareView and playAttack timers; FTReposition
		// callbacks are not covered, which is why doStep1, finishMoveToTarget and finishHoming check
		// isClean.
		CancelInvoke();
		
		// Walking from the last child down keeps the remaining indices valid if destroying
		// detaches a child during the loop.
		for (int i = squareRoot.transform.childCount - 1; i >= 0; i--) {
			Transform child = squareRoot.transform.GetChild(i);
			Fleet fleet = child.GetComponent<Fleet>();
			if (fleet != null) {
				fleet.clean(); 
			}
			
			NGUITools.Destroy(child.gameObject);
		}
		fleet1Map.Clear();
		fleet2Map.Clear();

		NGUITools.SetActive(OutMaskShip1.gameObject, false);
		NGUITools.SetActive(OutMaskShip2.gameObject, false);
		NGUITools.SetActive(PanelMask, false);
		NGUITools.SetActive(Panel_瞄准, false);
		NGUITools.SetActive(mCamera.gameObject, false);
		


	}
	
	
	/// <summary>
	/// Running the queued step here puts one frame between a step finishing and the next starting.
	/// The method is found by its name string.
	/// </summary>
	void Update()
	{
		if (isPlayNext) {
			isPlayNext = false;
			if (stepFunc.Length > 0)
				Invoke(stepFunc, 0);
		}
	}
	
	enum Step
	{
		s0,
		s1,
		s2,
		s3,
		s4,
		s5,
		s6
	}
	
	/// <summary>
	/// Each string must match a method name exactly, because `Invoke` looks it up by name.
	/// </summary>
	void playStep(Step s)
	{
		switch (s) {
			case Step.s0: stepFunc = "step0"; break;
			case Step.s1: stepFunc = "step1"; break;
			case Step.s2: stepFunc = "step2"; break;
			case Step.s3: stepFunc = "step3"; break;
			case Step.s4: stepFunc = "step4"; break;
			case Step.s5: stepFunc = "step5"; break;
			case Step.s6: stepFunc = "step6"; break;
			default: stepFunc = String.Empty; break;
		}
		isPlayNext = true;
	}
	
	/// <summary>
	/// Positions on the attacking side: x is 0, 7 or 14 per column and each row sits 6 lower in z,
	/// with a 2-unit skew per column. For example, pos 5 gives (7, 0, -1); `squaresPos2` places the
	/// defenders' rows from z 12 to 28.
	/// </summary>
	NewMap squaresPos1 = NewMap.create()
		.put(1, new Vector3(0f, 0f, 3f))
		.put(2, new Vector3(7f, 0f, 5f))
		.put(3, new Vector3(14f, 0f, 7f))
		
		.put(4, new Vector3(0f, 0f, -3f))
		.put(5, new Vector3(7f, 0f, -1f))
		.put(6, new Vector3(14f, 0f, 1f))
		
		.put(7, new Vector3(0f, 0f, -9f))
		.put(8, new Vector3(7f, 0f, -7f))
		.put(9, new Vector3(14f, 0f, -5f));
	
	NewMap squaresPos2 = NewMap.create()
		.put(1, new Vector3(0f, 0f, 12f))
		.put(2, new Vector3(7f, 0f, 14f))
		.put(3, new Vector3(14f, 0f, 16f))
		
		.put(4, new Vector3(0f, 0f, 18f))
		.put(5, new Vector3(7f, 0f, 20f))
		.put(6, new Vector3(14f, 0f, 22f))
		
		.put(7, new Vector3(0f, 0f, 24f))
		.put(8, new Vector3(7f, 0f, 26f))
		.put(9, new Vector3(14f, 0f, 28f));
	
	void step0()
	{
		// Which grid a fleet uses depends on its camp's `isAttacker` flag, not on whether it is
		// `fleet1`.
		initSquareShip(fleetBerths1, fleet1.camp.isAttacker ? squaresPos1: squaresPos2, fleet1.camp.isAttacker);
		initSquareShip(fleetBerths2, fleet2.camp.isAttacker ? squaresPos1 : squaresPos2, fleet2.camp.isAttacker);
		
		NGUITools.SetActive(mCamera.gameObject, false);
		// The formation camera starts hidden with a zero-size rect centred at (0.5, 0.5), which
		// `step3` then grows.
		mCamera.depth = 2;
		mCamera.rect = new Rect(0.5f, 0.5f, 0, 0);
		
		playStep(Step.s1);
	}

	/// <summary>
	/// Spawns one ship prefab per usable berth at its grid position. Each of the nine positions
	/// left empty gets a grid marker instead.
	/// </summary>
	void initSquareShip(ArrayList berths, NewMap posMap, bool isAttacker)
	{
		string resName = string.Empty;
		int jcid = 0;
		GameObject shipObj=null;
		ArrayList allPosArr = new ArrayList();
		for (int i = 0; i < 9; i ++ ) {
			allPosArr.Add(i + 1);
		}
		foreach (XBerth xBerth in berths) {
			// A berth counts only with a positive `jcid`, a positive ship count and durability
			// above 1.
			if (xBerth.jcid > 0 && xBerth.num > 0 && xBerth.durable2 > 1)
			{
				// Ids above 23 reuse the prefab 23 lower; for example, `jcid` 25 loads `ship_2`.
				jcid = xBerth.jcid > 23 ? xBerth.jcid - 23 : xBerth.jcid;
				resName = "fight/newShip/ship_" + jcid;
				shipObj = Instantiate(Resources.Load(resName, typeof(GameObject))) as GameObject;
				shipObj.transform.parent = squareRoot.transform;
				shipObj.transform.localPosition = (Vector3)posMap[xBerth.pos];
				if (allPosArr.Contains(xBerth.pos)) {
					allPosArr.Remove(xBerth.pos);
				}

				if (isAttacker)
				{
					// The two sides' yaws, 115 and 295, are 180 degrees apart, so the grids face
					// each other.
					shipObj.transform.localEulerAngles = new Vector3(0, 115, 0);
				}
				else
				{
					shipObj.transform.localEulerAngles = new Vector3(0, 295, 0);
				}
				
				Fleet fleet = shipObj.GetComponent<Fleet>();
				fleet.init(xBerth.jcid, isAttacker, mCamera, xBerth);
				
				Jc jc = JcEntity.getByKey(xBerth.jcid);
				// Without a `Jc` entry the ship is shown but never added to a map.
				// `playAttackEach` then skips it as a shooter and treats it as an empty target.
				if (jc == null) continue;
				
				// Passes the share of full strength left, remaining durability over `nj` times
				// ship count.
				fleet.doCutMember((float)(xBerth.durable2 / (jc.nj * xBerth.num)));
				
				if (isAttacker)
				{
					fleet1Map[xBerth.pos] = fleet;
				}
				else
				{
					fleet2Map[xBerth.pos] = fleet;
				}
			}
		}
		foreach (int pos in allPosArr) {
			// Empty positions get the `shipgrid` marker on the attacking side and `shipgrid_red`
			// on the defending side, at 0.6 scale.
			GameObject targetFormObj = Instantiate(Resources.Load("prefab/NGUI/" + (isAttacker ? "shipgrid" : "shipgrid_red"))) as GameObject;
			targetFormObj.transform.parent = squareRoot.transform;
			targetFormObj.transform.localPosition = (Vector3)posMap[pos];
			targetFormObj.transform.localScale = Vector3.one * 0.6f;
			//方向向下
			if (isAttacker)
			{
				targetFormObj.transform.localEulerAngles = new Vector3(0, 115, 0);
			}
			else
			{
				targetFormObj.transform.localEulerAngles = new Vector3(0, 295, 0);
			}
		}
	}
	
	void step1()
	{
		FTReposition camTween = BattleCfg.self.lookatTarget.GetComponent<FTReposition>();
		// The look-at target tweens to `fleet1`; `doStep1` runs when it arrives.
		camTween.repositionNow(fleet1.transform.position, doStep1,true);
	}
	
	void doStep1(object obj = null)
	{
		if (isClean)
			return;
		
		// Parents the look-at target to `fleet1`, then forces `SmoothFollowNoRotation` to update
		// so the camera snaps this frame.
		BattleCfg.self.lookatTarget.parent = fleet1.transform;
		BattleCfg.self.lookatTarget.localPosition = Vector3.zero;
		BattleCfg.self.camera.GetComponent<SmoothFollowNoRotation>().LateUpdate();
		
		// The mask starts almost transparent, at alpha 10, before its tween plays.
		SlicedSpriteMask.color = SeaPublic.Utilities.newColor(0, 0, 0, 10);
		NGUITools.SetActive(PanelMask, true);
		
		UITweener maskTweener = PanelMask.GetComponentInChildren<UITweener>();
		maskTweener.Reset();
		maskTweener.Play(true);
		
		UIFollowTarget uiTarget = OutMaskShip1.GetComponent<UIFollowTarget>();
		if (uiTarget != null)
		{
			uiTarget.setCamera(BattleCfg.self.camera, BattleCfg.self.cameraUI);
			uiTarget.setTarget(fleet1.transform, new Vector3(0, 0, 0));
		}
		
		uiTarget = OutMaskShip2.GetComponent<UIFollowTarget>();
		if (uiTarget != null)
		{
			uiTarget.setCamera(BattleCfg.self.camera, BattleCfg.self.cameraUI);
			uiTarget.setTarget(fleet2.transform, new Vector3(0, 0, 0));
		}
		
		NGUITools.SetActive(OutMaskShip1.gameObject, true);
		NGUITools.SetActive(OutMaskShip2.gameObject, true);
		
		Invoke("finishStep1", 0.5f);
	}
	
	void finishStep1()
	{
		playStep(Step.s2);
	}
	
	void step2()
	{
		// The aim panel starts over ship 1's label. `moveToTarget` then pans the camera to
		// `fleet2`, and `finishMoveToTarget` slides the panel to ship 2's label before s3 is
		// queued.
		Panel_瞄准.transform.localPosition = OutMaskShip1.transform.localPosition;
		NGUITools.SetActive(Panel_瞄准.gameObject, true);
		
		Invoke("moveToTarget", 0.2f);
	}
	
	void moveToTarget()
	{
		FTReposition camTween = BattleCfg.self.lookatTarget.GetComponent<FTReposition>();
		camTween.repositionNow(fleet2.transform.position, finishMoveToTarget,true);
	}
	
	void finishMoveToTarget(object obj)
	{
		if (isClean)
			return;
		
		FTReposition guiTween = Panel_瞄准.GetComponent<FTReposition>();
		UIFollowTarget uiTarget = OutMaskShip2.GetComponent<UIFollowTarget>();
		guiTween.repositionNow(uiTarget.getViewPos(), finishHoming,false);
	}
	
	void finishHoming(object obj)
	{
		if (isClean)
			return;
		
		playStep(Step.s3);
	}
	
	/// <summary>
	/// Shared by `step3`, which grows the view and then runs s4, and `doStep5`, which shrinks it
	/// and then runs s6.
	/// </summary>
	bool isSmoothShowSquareViewForward = true;
	Step finishSmoothShowSquareStep = Step.s4;
	
	void step3()
	{
		NGUITools.SetActive(mCamera.gameObject, true);
		
		finishSmoothShowSquareStep = Step.s4;
		isSmoothShowSquareViewForward = true;
		smoothShowSquareView();
	}
	
	/// <summary>
	/// Re-invokes itself every 0.1 s, changing the rect by `deltaTime*5` while keeping it centred.
	/// For example, with `deltaTime` 0.02 the first call turns (0.5, 0.5, 0, 0) into (0.45, 0.45,
	/// 0.1, 0.1). Once width passes 1 or 0, it snaps to the full or empty rect and queues the
	/// stored step.
	/// </summary>
	void smoothShowSquareView()
	{
		if (isSmoothShowSquareViewForward) {
			if (mCamera.rect.width >= 1) {
				mCamera.rect = new Rect(0, 0, 1, 1);
				playStep(finishSmoothShowSquareStep);
				return;
			}
		} else {
			if (mCamera.rect.width <= 0) {
				mCamera.rect = new Rect(0.5f, 0.5f, 0, 0);
				playStep(finishSmoothShowSquareStep);
				return;
			}
		}
		
		float fillPersent = Time.deltaTime * 5f;
		
		Rect rect = mCamera.rect;
		if (isSmoothShowSquareViewForward)
		{
			rect.x -= fillPersent * 0.5f;
			rect.y -= fillPersent * 0.5f;
			rect.width += fillPersent;
			rect.height += fillPersent;
		}
		else
		{
			rect.x += fillPersent * 0.5f;
			rect.y += fillPersent * 0.5f;
			rect.width -= fillPersent;
			rect.height -= fillPersent;
		}
		mCamera.rect = rect;
		
		Invoke("smoothShowSquareView", 0.1f);
	}
	
	//切换到方阵
	void step4()
	{
		// Hides the main battle camera and overlay UI while the formation is on screen, and calls
		// `OnBecameInvisible` on every battle fleet.
		NGUITools.SetActive(BattleCfg.self.camera.gameObject, false);
		NGUITools.SetActive(PanelMask, false);
		NGUITools.SetActive(OutMaskShip1.gameObject, false);
		NGUITools.SetActive(OutMaskShip2.gameObject, false);
		NGUITools.SetActive(Panel_瞄准, false);

		NGUITools.SetActive(NPanelNewBattle.self.PanelMiniMapContent, false);
		NGUITools.SetActive(BattleCfg.self.ButtonViewAngle, false);
		NGUITools.SetActive(BattleCfg.self.skipBtn, false);
		NGUITools.SetActive(BattleCfg.self.dragScreenProc.gameObject, false);

		foreach (Fleet f in BattleCfg.self.battle.fleets)
			f.OnBecameInvisible();

		// Lowered from the depth 2 set for the zoom-in.
		mCamera.depth = 0;
		//方阵视角
		if (fleet1.camp.isAttacker)
			NPanelNewBattle.self.chgSquare(fleet1);
		else
			NPanelNewBattle.self.chgSquare(fleet2);
		
		
		playAttack();
	}
	
	int fireIndex;//当前播放战斗
	int fireInforsCount;//战斗总次数
	
	/// <summary>
	/// Replay loop: `playAttack` takes the next round, waits 0.05 s, runs `playAttackEach`, which
	/// calls `playAttack` again after 0.8 s plus any skill delay. Once `fireIndex` reaches the
	/// count, s5 is queued.
	/// </summary>
	void playAttack()
	{
		if (fireIndex >= fireInforsCount) {
			playStep(Step.s5);
			return;
		}
		
		currAttack = (FightEachTime)fireInfors[fireIndex];
		fireIndex++;
		
		Invoke("playAttackEach", 0.05f);
	}
	
	FightEachTime currAttack;//播放动画战斗技能
	int currFireCount;//播放动画计算器
	
	void playAttackEach()
	{
		// A null round fires nothing and waits 0.2 s before the next.
		if (currAttack == null) {
			Invoke("playAttack", 0.2f);
			return;
		}
		currFireCount = 0;
		float skillDelay = 0;
		//播放的战船技能
		for (int m = 0; m < currAttack.pos1List.Count; m++)
		{
			int srcI = (int)currAttack.pos1List[m];
			// Shooters always come from `fleet1`'s side: the attacker map when `fleet1` attacks,
			// otherwise the defender map.
			Fleet att = fleet1.camp.isAttacker  ?
				(Fleet)fleet1Map[srcI] : (Fleet)fleet2Map[srcI];
			if (att == null) continue;

			ArrayList targets = getTargetPos(m);

			if (currAttack.skillID > 0)
			{
				Jn skill = JnEntity.getByKey(currAttack.skillID);
				if (skill != null)
				{
					// Skill and lineup effects are borrowed from pools, parented 0.5 above the
					// shooter, and the shooter shows their name in yellow.
					GameObject obj = SkillPoolAll.borrowObj(currAttack.skillID);
					obj.transform.parent = att.transform;
					obj.transform.localPosition = new Vector3(0, 0.5f, 0);
					obj.transform.localScale = Vector3.one;
					obj.transform.localEulerAngles = Vector3.one;
					
					NGUITools.SetActive(obj, true);
					
					att.mTextSkill.Add(skill.mz, Color.yellow, 0);
				}
			}
			
			if (currAttack.lineupID > 0)
			{
				Zx lineup = ZxEntity.getByKey (currAttack.lineupID);
				if (lineup != null)
				{
					GameObject obj = LineupPoolAll.borrowObj(currAttack.lineupID);
					obj.transform.parent = att.transform;
					obj.transform.localPosition = new Vector3(0, 0.5f, 0);
					obj.transform.localScale = Vector3.one;
					obj.transform.localEulerAngles = Vector3.one;
					
					NGUITools.SetActive(obj, true);
					
					att.mTextSkill.Add(lineup.mz, Color.yellow, 0);
				}
			}
			
			// Set anew for each shooter. The last shooter's value also lengthens the wait before
			// the next round.
			skillDelay = (currAttack.skillID > 0 || currAttack.lineupID > 0) ? 2f : 0;
			
			//应该播放的开炮动画
			for (int k = 0;k<targets.Count;k++)
			{
				int desI = (int)targets[k];
				Fleet defen= fleet2.camp.isAttacker
						? (Fleet)fleet1Map[desI]	: (Fleet)fleet2Map[desI];
				MyCannonball ball;
				if (defen == null) {
					
					// An empty target position still gets a shot, aimed at its grid point offset
					// by this object's local position, carrying 0 damage.
					ball = CannonBallPoolAll.borrowObj(currAttack.skillID);
					Vector3 targetPos = fleet2.camp.isAttacker ? (Vector3)squaresPos1[desI] : (Vector3)squaresPos2[desI];
					ball.fire(currAttack.skillID, finishFire, 0f, att.transform.position,
						targetPos + transform.localPosition,skillDelay, false, true);
				} else {
					ball = CannonBallPoolAll.borrowObj(currAttack.skillID);
					// Damage is looked up by the defender's berth pos and defaults to 1 when the
					// round has no entry.
					object hurtObj = currAttack == null ? null : currAttack.hurt[defen.mBerth.pos];
					double hr = hurtObj == null ? 1 : (double)hurtObj;
					ball.fire(currAttack.skillID, finishFire, hr,
					att, defen, currAttack.defenseID, skillDelay, true, true);
				}
				// Counts shots in flight; `finishFire` decrements it as each ball lands.
				currFireCount++;
			}
		}
		
		Invoke("playAttack", 0.8f + skillDelay);
	}
	
	bool isAllDead {
		get {
			bool isDead = true;
			foreach (DictionaryEntry d in fleet2Map) {
				Fleet f = d.Value as Fleet;
				if (!f.isDead) {
					isDead = false;
				}
			}
			if (isDead) return isDead;
			
			foreach (DictionaryEntry d in fleet1Map) {
				Fleet f = d.Value as Fleet;
				if (!f.isDead) {
					isDead = false;
				}
			}
			
			return isDead;
		}
	}
	
	/// <summary>
	/// With n shooters and at most as many targets, shooter i takes targets i, i+n, i+2n and so on
	/// while m*n stays within the target count. For example, 2 shooters and 5 targets give shooter
	/// 0 targets 0 and 2, shooter 1 targets 1 and 3, and target 4 gets nobody. With more shooters
	/// than targets, shooter i takes target i % count.
	/// </summary>
	ArrayList getTargetPos (int i) {
		ArrayList arr = new ArrayList();
		ArrayList p1List = currAttack.pos1List;
		ArrayList p2List = currAttack.pos2List;
		if (p1List.Count <= p2List.Count)
		{
			for (int m = 1; (m * p1List.Count) <= p2List.Count; m++)
			{
				int desI = (int)p2List[i + (m - 1) * p1List.Count];
				arr.Add (desI);
			}
		}
		else
		{
			if (p2List.Count > 0) {
				int index = i % p2List.Count;
				int desI = (int)p2List[index];
				arr.Add(desI);
			}
		}
		return arr;
	}
	
	void finishFire(object obj)
	{
		currFireCount--;
		MyCannonball ball = (MyCannonball)obj;
        Debug.Log(ball.callbackParam + "  " + ball.callbackParam.GetType());
		// The ball goes back to the pool first; shots at empty positions have no `toFleet` and
		// stop here.
		CannonBallPoolAll.returnObj(ball.id, ball);
        
		Fleet defen = ball.toFleet;
		if (defen == null) return;
		double hurt = (double)ball.callbackParam;
        Debug.Log("targetPos======    " + hurt);

		defen.doHurt_ShowText(-(int)hurt);

		//战船剩余耐久
		Berth xB = (Berth)fleet2.attr.berths[defen.mBerth.pos];
		if (xB != null)
		{
			float percent = 0;
			
			Jc jc = JcEntity.getByKey(xB.jcid);
			if (jc == null) return;
			
			// A ship left above 0 but under 1% of full strength is set to 0. For example, `nj` 100
			// and 10 ships give a full strength of 1000, so 8 remaining gives 0.008 and becomes 0.
			defen.mBerth.durable2 -= hurt;
			//这艘船存活
			if (defen.mBerth.durable2 > 0)
			{
				percent = (float)(defen.mBerth.durable2 / (jc.nj * defen.mBerth.num));
				if (percent < 0.01f) {
					defen.mBerth.durable2 = 0;
					percent = 0;
				}
			}
			else	//这艘船死了
			{
				defen.mBerth.durable2 = 0;
			}
			defen.doCutMember(percent);
			
			UILabel nameLabel = defen.mTextName.GetComponentInChildren<UILabel>();
			if (nameLabel != null)
			{
				// The name label shows the remaining durability, truncated to an integer.
				nameLabel.text = string.Empty + (int)defen.mBerth.durable2;
			}
		}
	}
	
	int calcNum(double currTotalDurable, int durable)
	{
		int num = 0;
		if (currTotalDurable <= 0)
		{
			num = 0;
		}
		else
		{
			int temp = (int)(currTotalDurable / durable);
			num = temp * durable == currTotalDurable ? temp : temp;
		}
		return num;
	}
	//结束方阵
	void step5()
	{
		// Waits 1.5 s after the last round, then `doStep5` restores the battle UI and shrinks the
		// formation view before s6.
		Invoke("doStep5", 1.5f);
	}
	
	void doStep5()
	{
		rollbackBattle();
		
		finishSmoothShowSquareStep = Step.s6;
		isSmoothShowSquareViewForward = false;
		smoothShowSquareView();
	}
	
	void rollbackBattle()
	{
		// Depth 2 keeps the formation camera drawn over the restored main camera while its
		// viewport shrinks.
		mCamera.depth = 2;
		NGUITools.SetActive(BattleCfg.self.camera.gameObject, true);
		NGUITools.SetActive(BattleCfg.self.skipBtn, true);
		BattleCfg.self.battle.showUI();
		
		NGUITools.SetActive(PanelMask, true);
		NGUITools.SetActive(OutMaskShip1.gameObject, true);
		NGUITools.SetActive(OutMaskShip2.gameObject, true);
		NGUITools.SetActive(Panel_瞄准, true);

		NGUITools.SetActive(NPanelNewBattle.self.PanelMiniMapContent, true);
		NGUITools.SetActive(BattleCfg.self.ButtonViewAngle, true);
		NGUITools.SetActive(BattleCfg.self.dragScreenProc.gameObject, true);
		
		BattleCfg.self.battle.lookAt(null);
		
		NPanelNewBattle.self.returnNomal();
	}

	void step6()
	{
		// Fires the end callback, then tears everything down through `end`.
		end();
	}
}
