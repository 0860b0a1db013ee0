using System;
using System.Collections;
using UnityEngine;
using SelraNex;
using SeaGlobal;

/// <summary>
/// The battle of the pushed fleets: the two camps meet pair by pair; each side of a pair fires its
/// volleys in the square view until one of them has no ship left, and the battle ends when a camp
/// has none.
/// </summary>
public class Battle : MonoBehaviour {
	public ArrayList fleets = new ArrayList();
	public bool isEnd = true;
	public bool isK;
	public bool attackerWon;
	public int rounds;//方阵次数
	public ConfirmLogicDelegate endCallback;
	public const int volleys = 3;//每次方阵的齐射
	bool isPlayNext, isSkipped;
	bool isShown;//本次方阵已播完
	Fleet shooter;
	int pairTurn;//本对交战的轮次

	public void begin(bool isK, ArrayList xfleets) {
		clear();
		this.isK = isK;
		isEnd = isSkipped = false;
		rounds = 0;
		SkillPoolAll.init();
		int attackCamp = xfleets.Count > 0 ? ((XFleet)xfleets[0]).campId : 0;
		foreach (XFleet xf in xfleets) {
			int jcid = 1;
			foreach (XBerth b in xf.berths) if (b.jcid > 0) { jcid = b.jcid > 23 ? b.jcid - 23 : b.jcid; break; }
			GameObject go = Instantiate(Resources.Load("fight/newShip/ship_" + jcid, typeof(GameObject))) as GameObject;
			go.name = xf.mz;
			go.transform.parent = transform;
			go.transform.localPosition = new Vector3(xf.x, 0, xf.y);
			Fleet f = go.GetComponent<Fleet>();
			f.attr.xfleet = xf;
			foreach (XBerth b in xf.berths) {
				Berth berth = new Berth();
				berth.pos = b.pos; berth.jcid = b.jcid; berth.num = b.num;
				f.attr.berths[b.pos] = berth;
			}
			f.camp.isAttacker = xf.campId == attackCamp;
			fleets.Add(f);
		}
		// The battle's screen opens over the port, which takes no taps until it closes (SNgui).
		GlobalMemoryVar.curStatus.changeTo(GlobalMemoryVar.sNgui);
		Main.showTopPanel(NPanelNewBattle.self);
		NGUITools.SetActive(BattleCfg.self.camera.gameObject, true);
		// A battle begun in another's square view gets back the buttons that view hid.
		foreach (GameObject go in new[] { BattleCfg.self.skipBtn, BattleCfg.self.ButtonViewAngle, BattleCfg.self.dragScreenProc, NPanelNewBattle.self.PanelMiniMapContent })
			NGUITools.SetActive(go, true);
		isPlayNext = true;
	}

	void Update() {
		if (!isPlayNext) return;
		isPlayNext = false;
		playNext();
	}

	/// <summary>The first fleet of the camp with a ship left.</summary>
	Fleet firstAlive(bool isAttacker) {
		foreach (Fleet f in fleets)
			if (f.camp.isAttacker == isAttacker && !isSunk(f.attr.xfleet)) return f;
		return null;
	}

	/// <summary>
	/// The next engagement in the square view; after a skip each one is fought out by its records at
	/// once, until a camp has no ship left.
	/// </summary>
	void playNext() {
		for (;;) {
			Fleet a = firstAlive(true), d = firstAlive(false);
			if (a == null || d == null) {
				end(a != null);
				return;
			}
			// A new pair opens with the attacker; within a pair the sides take turns, each opening its
			// first turn with its skills and formation against the target's second skill.
			bool isNewPair = a.target != d;
			shooter = !isNewPair && shooter == a ? d : a;
			pairTurn = isNewPair ? 0 : pairTurn + 1;
			a.target = d;
			d.target = a;
			rounds++;
			XFleet from = shooter.attr.xfleet, to = shooter.target.attr.xfleet;
			ArrayList records = fightRecords(from, to, isSkipped);
			if (pairTurn < 2 && records.Count > 0) {
				BattleSquares.FightEachTime first = (BattleSquares.FightEachTime)records[0];
				first.skillID = from.mainSkill != null ? from.mainSkill.id : 0;
				first.subSkillID = from.auxSkill != null ? from.auxSkill.id : 0;
				first.lineupID = from.formation != null ? from.formation.id : 0;
				first.defenseID = to.auxSkill != null ? to.auxSkill.id : 0;
			}
			if (!isSkipped) {
				isShown = false;
				BattleCfg.self.squares.begin(shooter, records, onSquaresEnd, from.berths, to.berths);
				return;
			}
		}
	}

	void onSquaresEnd(object obj) {
		isPlayNext = true;
	}

	/// <summary>The skip button: the square view stops and the engagements left are fought out at once.</summary>
	void OnClickSkip() {
		if (isEnd) return;
		isSkipped = true;
		BattleCfg.self.squares.clean();
		// A square view that has not fired yet is fought out too.
		if (shooter != null && !isShown) fightRecords(shooter.attr.xfleet, shooter.target.attr.xfleet, true);
		playNext();
	}

	void end(bool attackerWon) {
		isEnd = true;
		this.attackerWon = attackerWon;
		clear();
		SkillPoolAll.clean();
		CannonBallPoolAll.clean();
		// The port is back: its camera, and its screens and taps as the closed battle screen leaves SNgui.
		NGUITools.SetActive(BattleCfg.self.camera.gameObject, false);
		Debug.Log("battle end, attacker won: " + attackerWon);
		if (endCallback != null) endCallback(this);
	}

	/// <summary>Clears the battle: the square view, the fleets (the camera's target first back at the centre) and the battle's screen.</summary>
	void clear() {
		BattleCfg.self.squares.clean();
		lookAt(null);
		// The square view's camera and aim moves under way call nothing back.
		foreach (Transform t in new Transform[] { BattleCfg.self.lookatTarget, BattleCfg.self.squares.Panel_瞄准.transform })
			t.GetComponent<FTReposition>().repositionNow(t.localPosition);
		isPlayNext = false;
		foreach (Fleet f in fleets) Destroy(f.gameObject);
		fleets.Clear();
		shooter = null;
		Main.hidePanel(NPanelNewBattle.self);
	}

	/// <summary>A berth counts while it has a ship type of the table, crew and durability.</summary>
	static bool isAlive(XBerth b, double durable) {
		return b.jcid > 0 && b.num > 0 && durable > 0 && JcEntity.getByKey(b.jcid) != null;
	}

	public static bool isSunk(XFleet xf) {
		foreach (XBerth b in xf.berths) if (b.durable2 > 1 && isAlive(b, b.durable2)) return false;
		return true;
	}

	/// <summary>
	/// The volleys of one side: every ship left fires at the targets BattleSquares gives it; a shot
	/// does the shooters' mean attack (gjl times count, with attackGain) less the target's defence
	/// (fyl times count, with defenseGain), at least 1. hit: the target's berths take the damage.
	/// </summary>
	public static ArrayList fightRecords(XFleet from, XFleet to, bool hit = false) {
		ArrayList records = new ArrayList();
		Hashtable left = new Hashtable();
		foreach (XBerth b in to.berths) left[b.pos] = b.durable2 > 1 ? b.durable2 : 0;
		for (int v = 0; v < volleys; v++) {
			BattleSquares.FightEachTime fight = new BattleSquares.FightEachTime();
			fight.isAttacker = true;
			fight.hurt = NewMap.create();
			double attack = 0;
			foreach (XBerth b in from.berths) {
				if (b.durable2 <= 1 || !isAlive(b, b.durable2)) continue;
				fight.pos1List.Add(b.pos);
				attack += JcEntity.getByKey(b.jcid).gjl * b.num * (1 + from.attackGain);
			}
			foreach (XBerth b in to.berths) {
				if (!isAlive(b, (double)left[b.pos])) continue;
				fight.pos2List.Add(b.pos);
				Jc jc = JcEntity.getByKey(b.jcid);
				fight.hurt[b.pos] = Math.Max(1.0, Math.Floor(attack / fight.pos1List.Count - jc.fyl * b.num * (1 + to.defenseGain)));
			}
			if (fight.pos1List.Count == 0 || fight.pos2List.Count == 0) break;
			records.Add(fight);
			for (int m = 0; m < fight.pos1List.Count; m++)
				foreach (int pos in targetPos(fight, m)) {
					XBerth b = berthAt(to, pos);
					double d = (double)left[pos] - (double)fight.hurt[pos];
					left[pos] = d / (JcEntity.getByKey(b.jcid).nj * b.num) < 0.01 ? 0 : d;
				}
		}
		if (hit) foreach (XBerth b in to.berths) b.durable2 = (double)left[b.pos];
		return records;
	}

	/// <summary>The targets of attacker i, as BattleSquares.getTargetPos gives them.</summary>
	static ArrayList targetPos(BattleSquares.FightEachTime fight, int i) {
		ArrayList arr = new ArrayList(), p1 = fight.pos1List, p2 = fight.pos2List;
		if (p1.Count <= p2.Count) for (int m = 1; m * p1.Count <= p2.Count; m++) arr.Add(p2[i + (m - 1) * p1.Count]);
		else if (p2.Count > 0) arr.Add(p2[i % p2.Count]);
		return arr;
	}

	static XBerth berthAt(XFleet xf, int pos) {
		foreach (XBerth b in xf.berths) if (b.pos == pos) return b;
		return null;
	}

	/// <summary>Every fleet shows its texts again after the square view.</summary>
	public void showUI() {
		isShown = true;
		foreach (Fleet f in fleets) f.isShowText = true;
	}

	/// <summary>The camera looks at the fleet, or at the battle's centre for null.</summary>
	public void lookAt(Transform t) {
		BattleCfg.self.lookatTarget.parent = t != null ? t : transform;
		BattleCfg.self.lookatTarget.localPosition = Vector3.zero;
	}
}
