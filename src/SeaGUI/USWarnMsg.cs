/*
 * Builds the text of the game's warning, prompt and confirmation messages, and defines negative
 * integer codes that name each warning type. Every method is static and stores nothing, so callers
 * can use them in any order. Most methods return one localized entry through XTexts.tid. Others
 * pass alternating key/value pairs to XTexts.fmtkv to fill named placeholders. A few pick the text
 * id from a type argument, join several pieces, or read numbers at call time from Globals or the
 * current player's VIP level in YhEntity.yh.
 */
using PBS;
using UnityEngine;
using PDB2;

namespace SeaGUI{
	/// <summary>
	/// 提示类
	/// </summary>
	public class USWarnMsg
	{
		#region WarnMsg 类型
		/// <summary>
		/// 掉线重登
		/// </summary>
		public const int OFFLINE = -2;
		/// <summary>
		/// 版本不正确
		/// </summary>
		public const int VER_FAILE = -3;
		/// <summary>
		/// 科技点不够
		/// </summary>
		public const int TECH_NOT_ENOUGH = -4;
		/// <summary>
		/// 珠宝不够
		/// </summary>
		public const int JEWELLERY_NOT_ENOUGH = - 5;
		/// <summary>
		/// 宝石不够
		/// </summary>
		public const int GEM_NOT_ENOUGH = -6;

		/// <summary>
		/// 未开放城建
		/// </summary>
		public const int NOT_CURR_PORT = -7;
		/// <summary>
		/// 船只不够
		/// </summary>
		public const int SHIP_NOT_ENOUGH = -8;
		 /// <summary>
		 /// 人员不够
		 /// </summary>
		public const int EXP_NOT_ENOUGH = -9;
		/// <summary>
		/// 道具不足
		/// </summary>
		public const int NEED_PROP = -10;
		/// <summary>
		/// 遗忘技能
		/// </summary>
		public const int FORGET_ABILITY = -11;
		/// <summary>
		/// 需要阵型技能
		/// </summary>
		public const int NEED_FORMATION_SKILL = -12;
		/// <summary>
		/// 需要船长出船
		/// </summary>
		public const int NEED_KNIGHT = -13;
		/// <summary>
		/// 钻石不够
		/// </summary>
		public const int GOLD_NOT_ENOUGH = -14;
		/// <summary>
		/// 装备不够
		/// </summary>
		public const int EQUIP_NOT_ENOUGH = -15;
		/// <summary>
		/// 銀币不足
		/// </summary>
		public const int SILVER_NOT_ENOUGH = -16;
		/// <summary>
		/// 仓库上限
		/// </summary>
		public const int WAREHOUSE_NOT_ENOUGH = -17;
		/// <summary>
		/// 神殿等级不足
		/// </summary>
		public const int TEMPLE_NOT_ENOUGH = -18;
		/// <summary>
		/// 建筑CD时间未到
		/// </summary>
		public const int COOLDOWN_BUILDING = -19;
		/// <summary>
		/// 科技CD时间未到
		/// </summary>
		public const int COOLDOWN_TECH = -20;
		/// <summary>
		/// 造船厂冷却没过
		/// </summary>
		public const int COOLDOWN_FACTORY = -21;
		/// <summary>
		/// 总督令不足
		/// </summary>
		public const int GOVERNOR_NOT_ENOUGH = -22;
		/// <summary>
		/// The warning codes run downward by one with no gaps, from OFFLINE at -2 to TGS_OVER at
		/// -32. Each value is distinct, so a caller can compare a result against them. A new code
		/// that keeps the pattern would take -33.
		/// </summary>
		public const int SPELL_NOT_ENOUGH = -23;
		public const int PIRATE_FLAG_NOT_ENOUGH = -24;
		public const int HONOR_NOT_ENOUGH = -25;
		public const int NEED_VIP = -26;
        public const int EXP_LICENSE_ENOUGH = -27;
        public const int NEED_GRID_CAPTAIN = -28;
        public const int NEED_PROP_SPACE = -29;
        public const int NEED_EQUIP_SPACE = -30;
        /// <summary>
        /// 需要更换主力舰
        /// </summary>
        public const int NEED_ASSEMBLYSHIP = -31;
        /// <summary>
        /// 跨服赛时间已过
        /// </summary>
        public const int TGS_OVER = -32;
        #endregion


        /// <summary>
        /// Each parameterless method here returns one fixed text id unchanged, so changing the
        /// wording means editing that text entry, not this code.
        /// </summary>
        public static string warnMsgSaveConfrim()
		{
			return XTexts.tid(1055);
		}
		/// <summary>
		/// 需要输入数字
		/// </summary>
		/// <returns></returns>
		public static string warnMsgIsNumber()
		{
			return XTexts.tid(1056);
		}
		public static string warnMsgNoneContent()
		{
			return XTexts.tid(1057);
		}

        /// <summary>
        /// Fills the "nu" placeholder of text 1058 with the given limit; for nu = 10 the text
        /// receives 10 as "nu".
        /// </summary>
        public static string warnMsgLessThan(long nu)
		{
			return XTexts.fmtkv(1058, "nu", nu); 
		}

        /// <summary>
        /// Puts the caller's string directly in front of the formatted text 1058 with no separator,
        /// so any spacing or punctuation must already be part of input.
        /// </summary>
        public static string warnMsgLessThan(string input, int nu)
        {
            return input + XTexts.fmtkv(1058, "nu", nu);
        }

		/// <summary>
		/// Same pattern as the less-than message but uses text 1060, so the two bounds can be
		/// worded differently.
		/// </summary>
		public static string warnMsgGreaterThan(int nu){
			return XTexts.fmtkv(1060, "nu", nu); 
		}

		public static string warnMsgNickNameIsNULL()
		{
			return XTexts.tid(1061);
		}

		public static string warnMsgCheckInputChatContent()
		{
			return XTexts.tid(1062);
		}

		public static string warnMsgInvalidName(){
			return XTexts.tid(1063);
		}

		public static string warnMsgNickNameIsOutMaxLen()
		{
			return XTexts.tid(1064);
		}

		public static string warnMsgPortNameIsOutMaxLen()
		{
			return XTexts.tid(1065);
		}
        /// <summary>
        /// 名字已存在
        /// </summary>
        /// <returns></returns>
		public static string warnMsgSameName(){
			return XTexts.tid(1066);
		}

		public static string warnMsgPortNameIslessThan()
		{
			return XTexts.tid(1067);
		}

		public static string warnMsgConfirmCLoseUnionPort()
		{
			return XTexts.tid(1068);
		}

		public static string warnMsgCaptainIsNull()
		{
			return XTexts.tid(1069);
		}

		public static string warnMsgPortIsNull()
		{
			return XTexts.tid(1070);
		}

		public static string warnMsgTaskIsNull()
		{
			return XTexts.tid(1071);
		}

		public static string warnMsgPleaseSelectEquipage()
		{
			return XTexts.tid(1072);
		}

		public static string warnMsgEquipageLevIsTooHeight()
		{
			return XTexts.tid(1073);
		}

		public static string warnMsgPleaseSelectOnePort()
		{
			return XTexts.tid(1074);
		}

		public static string warnMsgSelectedObjIsNone()
		{
			return XTexts.tid(1075);
		}

		public static string warnMsgSelectedPirate()
		{
			return XTexts.tid(1076);
		}

		public static string warnMsgRMBisNull()
		{
			return XTexts.tid(1077);
		}

		public static string warnMsgDepartSilverNotEnough()
		{
			return XTexts.tid(1078);
		}
        /// <summary>
        /// 解雇
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
		public static string warnMsgFireCaptain(string name)
		{
			// The captain's name is passed as the "name" value of text 1079.
			return XTexts.fmtkv(1079, "name", name);
		}

		public static string warnMsgQuitConfirm()
		{
			return XTexts.tid(1080);
		}

		public static string warnMsgGameServerMaintain()
		{
			return XTexts.tid(1081);
		}

		public static string warnMsgOutOfNet()
		{
			return XTexts.tid(1082);
		}

		public static string warnMsgNoSelectedServer()
		{
			return XTexts.tid(1083);
		}
        /// <summary>
        /// 没有网络
        /// </summary>
        /// <returns></returns>
		public static string warnMsgNotNet()
		{
			return XTexts.tid(1084);
		}

		/// <summary>
		/// fmtkv takes keys and values in alternating order, so this call fills two placeholders:
		/// "captainName" and "lev".
		/// </summary>
		public static string warnMsgRecruitCaptainSuccess(string captainName, int lev)
		{
			return XTexts.fmtkv(1085, "captainName", captainName ,"lev", lev);
		}

		public static string warnMsgExcavateResult(int type, int result)
		{
			// A zero result returns text 1086 at once, whatever the type is.
			if (result == 0) {
				return XTexts.tid(1086);
			}
			string typeName = string.Empty;
			// Types 1 to 3 map to texts 1305 to 1307. Any other type leaves typeName empty, and
			// the "type" placeholder is then filled with an empty string.
			switch (type) {				
			case 1:
				typeName = XTexts.tid(1305);
				break;
			case 2:
				typeName = XTexts.tid(1306);
				break;
			case 3:
				typeName = XTexts.tid(1307);
				break;

			}
			// Example: type 2 and result 5 fill text 1087 with text 1306 as "type" and 5 as
			// "result".
			return XTexts.fmtkv(1087, "type", typeName, "result", result);
		}

		public static string warnMsgShuffle()
		{
			return XTexts.tid(1088);
		}

		public static string warnMsgPlaeseSelect()
		{
			return XTexts.tid(1089);
		}
        /// <summary>
        /// 没有选择目标
        /// </summary>
        /// <returns></returns>
		public static string warnMsgUseMagicTargetEmpty()
		{
			return XTexts.tid(1090);
		}
        /// <summary>
        /// 次数不足
        /// </summary>
        /// <returns></returns>
		public static string warnMsgUseMagicNumber()
		{
			return XTexts.tid(1091);
		}

		public static string warnMsgSuccess()
		{
			return XTexts.tid(1092);
		}

		public static string warnMsgAdvanceTitleOfNobility()
		{
			return XTexts.tid(1093);
		}

        public static string warnMsgExcavateGemConfirm(int gemType, string cost)
		{
			// The gem-specific prefix from USText.strExcavateGem comes first, and text 3280 with
			// the cost follows it.
			return USText.strExcavateGem(gemType) + XTexts.fmtkv(3280, "cost", cost);
		}
		public static string warnMsgExcavateGemNotEnough(int gemType, string cost)
		{
			// Reuses the full confirm text and adds text 3276, so a change to the confirm wording
			// also shows up here.
			return warnMsgExcavateGemConfirm(gemType, cost) + XTexts.tid(3276);
		}
		public static string warnMsgExcavateGemNotEnough2(int gemType, string cost, int gold)
		{
			// Builds the same confirm text and then adds text 3277 with the gold amount filled in.
			return warnMsgExcavateGemConfirm(gemType, cost) + XTexts.fmtkv(3277, "gold", gold);
		}
        public static string warnMsgExcavateGemLevNotEnough(int gemType, int lev)
        {
            // Uses the same gem prefix as the confirm text, but appends text 3278 with the level
            // instead of a cost.
            return USText.strExcavateGem(gemType) + XTexts.fmtkv(3278, "lev", lev);
        }

		public static string warnMsgExcavateGemForceConfirm(int gemType, string cost)
		{
			// The prefix comes from USText.strExcavateForce rather than the gem-specific prefix.
			return USText.strExcavateForce() + XTexts.fmtkv(3281, "cost", cost);
		}
		public static string warnMsgExcavateGemForceConfirm2(int gemType, string cost, int gold)
		{
			// Same prefix as the single-cost force confirm; text 3282 fills both "cost" and
			// "gold".
			return USText.strExcavateForce() + XTexts.fmtkv(3282, "cost", cost, "gold", gold);
		}

		public static string warnMsgForgetCaptainAttConfirm(int type, string name)
		{
			string tmpstr = string.Empty;
			// A type of 1 selects text 1094, and every other value selects 1095. The choice is
			// then inserted as "tmpstr" together with the name.
			if (type == 1) {
				tmpstr = XTexts.tid(1094);
			}
			else {
				tmpstr = XTexts.tid(1095);
			}

			return XTexts.fmtkv(1096, "tmpstr", tmpstr, "name", name);
		}

		public static string warnMsgForgetCaptainSkill(string name)
		{
			return XTexts.fmtkv(1097, "name", name);
		}

		public static string warnMsgForgetCaptainError()
		{
			return XTexts.tid(1098);
		}

		public static string warnMsgChangeCaptainInputAlert()
		{
			return XTexts.tid(1099);
		}

		public static string warnMsgRenewCaptainNeedRsc(int type)
		{
			// Only the types 49, 50 and 51 are recognised. Note that 50 maps to text 1102 and 51
			// to text 1101. Any other type gives an empty string.
			if (type == 49) {
				return XTexts.tid(1100);
			}
			else if(type == 50) {
				return XTexts.tid(1102);
			}
			else if(type == 51) {
				return XTexts.tid(1101);
			}

			return string.Empty;
		}

		public static string warnMsgRenewCaptainNeedRscLack(int type)
		{
			// Nests the resource text inside text 1103. For an unrecognised type the placeholder
			// receives an empty string, and text 1103 is still returned.
			return XTexts.fmtkv(1103, "warnMsgRenewCaptainNeedRsc", warnMsgRenewCaptainNeedRsc(type));
		}

		public static string warnMsgCannotRefine()
		{
			return XTexts.tid(1104);
		}

		public static string warnMsgStrengthenForceConfirm(string coast, int gold)
		{
			// Reads the current player's VIP level each time this runs, so YhEntity.yh must be set
			// beforehand. Level 7 or above gets text 1105, which holds only the cost. Lower levels
			// get text 1106, which also shows gold; for example, VIP 6 with gold 20 fills 1106
			// with the cost and 20.
			if (YhEntity.yh.vip >= 7) {
				return XTexts.fmtkv(1105, "coast", coast);
			}

			return XTexts.fmtkv(1106, "coast", coast, "gold", gold);
		}

		public static string warnMsgRefineConfirm()
		{
			return XTexts.tid(1107);
		}

		public static string warnMsgRefineConfirm2(int gold)
		{
			// The gold variant of the refine confirmation; the plain version above has no
			// placeholders.
			return XTexts.fmtkv(1108, "gold", gold);
		}

		public static string warnMsgUsePropNuLargeThen()
		{
			return XTexts.tid(1109);
		}

		public static string warnMsgUsePropNuLargeThen2(int gold)
		{
			// Paired with the method above: it uses text 1110 with a gold amount instead of the
			// fixed text 1109.
			return XTexts.fmtkv(1110, "gold", gold);
		}

		public static string warnMsgUseProp(string name, string effect)
		{
			// Fills both the item name and its effect description into text 1111.
			return XTexts.fmtkv(1111, "name", name, "effect", effect);
		}
        /// <summary>
        /// 没有技能
        /// </summary>
        /// <returns></returns>
		public static string warnMsgNoSkill()
		{
			return XTexts.tid(1112);
		}
        /// <summary>
        /// 没有助战船长
        /// </summary>
        /// <returns></returns>
		public static string warnMsgNoLineup()
		{
			return XTexts.tid(1113);
		}

		public static string warnMsgCollectionJewelry(int num)
		{
			return XTexts.fmtkv(1114, "num", num);
		}

		public static string warnMsgCollectionJewelryForce(int cost)
		{
			return XTexts.fmtkv(1115, "cost", cost);
		}

		public static string warnMsgCollectionJewelryCooldown(long ms)
		{
			// The millisecond count is first turned into display text by DateEx.ToTime and then
			// passed as "time".
			return XTexts.fmtkv(1116, "time", DateEx.ToTime(ms));
		}

		public static string warnMsgExploreWinGem(int gem)
		{
			return XTexts.fmtkv(1117, "gem", gem);
		}

		public static string warnMsgExploreOver()
		{
			return  XTexts.tid(1118);
		}

		public static string warnMsgRefreshExploreIsland(int nu)
		{
			// The count is wrapped in a bracketed colour tag pair before it is inserted, so the
			// number shows coloured inside text 1119.
			return XTexts.fmtkv(1119, "mu", "[00ff00]"+ nu + "[-]");
		}

		public static string warnMsgAddExploreTimes(int nu)
		{
			return XTexts.fmtkv(1120, "nu", nu);
		}

		public static string warnMsgAlreadyExploreMaxNu()
		{
			return XTexts.tid(1121);
		}

		public static string warnMsgFuncetionIsLocked()
		{
			return XTexts.tid(1122);
		}

		public static string warnMsgUserGoldLack()
		{
			return XTexts.tid(1123);
		}

		public static string warnMsgSilverNotEnough(int coast)
		{
			return XTexts.fmtkv(1124, "coast", coast);
		}

		public static string warnMsgBuyGoodSuccess(int nu, string goodName)
		{
			// The purchased quantity and the item name are both inserted into text 1125.
			return XTexts.fmtkv(1125, "mu", nu, "goodName", goodName);
		}

		public static string warnMsgSaleEquip(string name)
		{
			return XTexts.fmtkv(1126, "name", name);
		}

		public static string warnMsgDiscardProp(int nu,  string name)
		{
			// The quantity and the item name are both inserted, so the text can show how many are
			// discarded.
			return XTexts.fmtkv(1127, "nu", nu, "name", name);
		}

		public static string warnMsgPayMent(int gold)
		{
			return XTexts.fmtkv(1128, "gold", gold);
		}
        /// <summary>
        /// 没有战船
        /// </summary>
        /// <returns></returns>
		public static string warnMsgNoShipForMarine()
		{
			return XTexts.tid(1129);
		}

		public static string warnMsgRewardSuccess()
		{
			return XTexts.tid(1130);
		}

		public static string warnMsgNonOperable()
		{
			return XTexts.tid(1131);
		}

		public static string warnMsgCannotProductShip()
		{
			return XTexts.tid(1132);
		}
        /// <summary>
        /// 放弃城建确认
        /// </summary>
        /// <returns></returns>
		public static string warnMsgAbandonPort()
		{
			return XTexts.tid(1133);
		}

		public static string warnMsgCooldown(int m, int g)
		{
			// Two numbers, m and g, are filled into text 1134 under their own keys.
			return XTexts.fmtkv(1134, "m", m, "g", g);
		}

		public static string warnMsgExploreDesc()
		{
			return XTexts.tid(1135);
		}
        /// <summary>
        /// 有已经完成的任务
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
		public static string warnMsgTaskFinish(string name)
		{
			return XTexts.fmtkv(1136, "name", name);
		}

		public static string warnMsgCannotConfigMarine()
		{
			return XTexts.tid(1137);
		}

		public static string warnMsgCaptainInOtherPort()
		{
			return XTexts.tid(1138);
		}

		public static string warnMsgCaptainMarineZero(string cpName)
		{
			// The parameter is cpName, but it fills the "name" placeholder of text 1139.
			return XTexts.fmtkv(1139, "name", cpName);
		}

		public static string warnMsgSelectedDepartedCaptain()
		{
			return XTexts.tid(1140);
		}

		public static string warnMsgSelectedPowerNotEnoughCaptain(int miniPower)
		{
			// Inserts the minimum power value into text 1141.
			return XTexts.fmtkv(1141, "miniPower", miniPower);
		}

		public static string warnMsgMainShipTonnageNotEnough(string shipName)
		{
			return XTexts.fmtkv(1142, "shipName", shipName);
		}

		public static string warnMsgMarineNeedMaxTonnage(string shipName)
		{
			return XTexts.fmtkv(1143, "shipName", shipName);
		}
        /// <summary>
        /// 1级建筑不能降级
        /// </summary>
        /// <returns></returns>
		public static string warnMsgDownLevBuilding()
		{
			return XTexts.tid(1144);
		}
        /// <summary>
        /// 没有内容
        /// </summary>
        /// <returns></returns>
		public static string warnMsgNoContent()
		{
			return XTexts.tid(1145);
		}

		public static string warnMsgNotTagetChatPersion()
		{
			return XTexts.tid(1146);
		}

		public static string warnMsgNotCreateUnion()
		{
			return XTexts.tid(1147);
		}

		public static string warnMsgTaskGuide(string taskName)
		{
			// The task name fills text 1148. The fixed task-guide texts below need no arguments.
			return XTexts.fmtkv(1148, "taskName", taskName);
		}
		public static string warnMsgTaskGuideZMRW()
		{
			return XTexts.tid(3279); 
		}
		public static string warnMsgTaskGuideDJRW()
		{
			return XTexts.tid(1150);
		}

		public static string warnMsgTaskGuideYBSJ()
		{
			return XTexts.tid(1151);
		}

		public static string warnMsgTaskGuideGJRW()
		{
			return XTexts.tid(1152);
		}
        /// <summary>
        /// 版本过期
        /// </summary>
        /// <returns></returns>
		public static string warnMsgVersionIsOutofTime()
		{
			return XTexts.tid(1153);
		}
        /// <summary>
        /// 升级提示
        /// </summary>
        /// <returns></returns>
		public static string warnMsgUpgradeAlert()
		{
			return XTexts.tid(1154);
		}

		public static string warnMsgSendChatHorn()
		{
			return XTexts.tid(1155);
		}
        /// <summary>
        /// VIP等级不足
        /// </summary>
        /// <returns></returns>
		public static string warnMsgVIPReward()
		{
			return XTexts.tid(1156);
		}
        /// <summary>
        /// 退出探宝确认
        /// </summary>
        /// <returns></returns>
		public static string warnMsgExitExplore()
		{
			return XTexts.tid(1157);
		}

		public static string warnMsgDockIsNone()
		{
			return XTexts.tid(1158);
		}

		public static string warnMsgMaxZhimingNu()
		{
			return XTexts.tid(1159);
		}

		public static string warnMsgZhimingConfirm(int cost, string portName)
		{
			// Both confirm variants take a cost and a port name but use different texts, 1160 and
			// 1161.
			return XTexts.fmtkv(1160, "cost", cost,"portName", portName);
		}

		public static string warnMsgZhimingConfirm2(int cost, string portName)
		{
			return XTexts.fmtkv(1161, "cost", cost, "portName", portName);
		}
        /// <summary>
        /// 战船数不足
        /// </summary>
        /// <returns></returns>
		public static string warnMsgDepartNoFight()
		{
			return XTexts.tid(1162);
		}
        /// <summary>
        /// 添加船坞格子确认
        /// </summary>
        /// <returns></returns>
		public static string warnMsgAddSpaceConfirm()
		{
			return XTexts.tid(1163);
		}

		public static string warnMsgMoveDockConfirm1(string portName)
		{
			// The first move confirmation shows only the port name; the second one below also adds
			// a cost.
			return XTexts.fmtkv(1164, "portName", portName);
		}

		public static string warnMsgMoveDockConfirm2(int cost, string portName)
		{
			return XTexts.fmtkv(1165, "cost", cost, "portName", portName);
		}

		public static string warnMsgHadTeam()
		{
			return XTexts.tid(1166);
		}

		public static string warnMsgCreatTeamNeedJW()
		{
			return XTexts.tid(1167);
		}

		public static string warnMsgPlatformErr()
		{
			return XTexts.tid(1168);
		}

		public static string warnMsgExitTeam()
		{
			return XTexts.tid(1169);
		}

		public static string warnMsgNoCardRmb()
		{
			return XTexts.tid(1170);
		}

		public static string warnMsgCardNumberIsNull()
		{
			return XTexts.tid(1171);
		}

		public static string warnMsgCardMimaIsNull()
		{
			return XTexts.tid(1172);
		}

		public static string warnMsgPaymentAlert()
		{
			return XTexts.tid(1173);
		}

		public static string warnMsgPortLockAlert(string jw)
		{
			// The given string fills the "jw" placeholder of text 1174.
			return XTexts.fmtkv(1174, "jw", jw);
		}
        /// <summary>
        /// 出战确认
        /// </summary>
        /// <returns></returns>
		public static string warnMsgSailEquip()
		{
			return XTexts.tid(1175);
		}
        /// <summary>
        /// 删除账号确认1
        /// </summary>
        /// <returns></returns>
		public static string warnMsgDeleteAccountConfirm1()
		{
			return XTexts.tid(3345);
		}
        /// <summary>
        /// 删除账号确认2
        /// </summary>
        /// <returns></returns>
		public static string warnMsgDeleteAccountConfirm2()
		{
			return XTexts.tid(3346);
		}

		public static string warnMsgCannotIAP()
		{
			return XTexts.tid(1178);
		}

		public static string warnMsgPurchaseFailed(string msg)
		{
			// The failure message supplied by the caller is inserted unchanged into text 1179.
			return XTexts.fmtkv(1179, "msg", msg);
		}

		public static string warnMsgOutOfGovide()
		{
			return XTexts.tid(1180);
		}

		public static string warnMsgChgSkillLineup(string newSkill, string oldskill, bool isLineup = false)
		{
			string tmpstr = string.Empty;
			// isLineup picks text 1181 when true and text 1182 otherwise. The same prefix is then
			// put in front of both the new and the old skill name.
			if (isLineup) {
				tmpstr = XTexts.tid(1181);
			}
			else {
				tmpstr = XTexts.tid(1182);
			}

			// Example: isLineup true with skills "A" and "B" gives tid(1181)+"A" and tid(1181)+"B"
			// as the two values of text 1183.
			return XTexts.fmtkv(1183, "tmpstrnewSkill", tmpstr + newSkill, "tmpstroldskill", tmpstr + oldskill);
		}

		public static string warnMsgNoSkillLineup(int type)
		{
			string tmp = string.Empty;
			// Only type 2 selects text 1181, and every other type selects 1182. The chosen text is
			// supplied under the "tmp" key.
			if (type == 2) {
				tmp = XTexts.tid(1181);
			}
			else {
				tmp = XTexts.tid(1182);
			}

			return XTexts.fmtkv(1184, "tmp", tmp, "tmp", tmp);
		}
        /// <summary>
        /// 需要私掠许可证
        /// </summary>
        /// <returns></returns>
		public static string warnMsgCarrySilver()
		{
			return XTexts.tid(1185);
		}

		public static string warnMsgNeedVIP()
		{
			return XTexts.tid(1186);
		}
        /// <summary>
        /// 起航确认
        /// </summary>
        /// <param name="dockName"></param>
        /// <returns></returns>
		public static string warnMsgCollectSilverConfirm1(string dockName)
		{
			return XTexts.fmtkv(1187, "dockName", dockName);
		}

		public static string warnMsgCollectSilverConfirm2()
		{
			// Reads the number from Globals entry 34 on every call, so a configuration change
			// shows up without any code change.
			int number = Globals.getById(34).NumberValue;
			return XTexts.fmtkv(1188, "number", number);
		}

		public static string warnMsgCancelDeleteDock()
		{
			return XTexts.tid(1189);
		}

		public static string warnMsgBuyPrivateerLice()
		{
			return XTexts.tid(1190);
		}

		public static string warnMsgAutoPriateNeedVIP()
		{
			return XTexts.tid(1191);
		}

		public static string warnMsgMaxBuyPrivatterLics()
		{
			return XTexts.tid(1192);
		}

		public static string warnMsgIsMaxPrivateer()
		{
			return XTexts.tid(1193);
		}

		public static string warnMsgPrivateerLicnoenough()
		{
			return XTexts.tid(1194);
		}

		public static string warnMsgNeedCompleteWin()
		{
			return XTexts.tid(1195);
		}

		public static string warnMsgShrineLevelIsInsufficient()
		{
			return XTexts.tid(1196);
		}
        /// <summary>
        /// 攻击城建确认
        /// </summary>
        /// <param name="dockName"></param>
        /// <returns></returns>
		public static string warnMsgAttackDockConfirm(string dockName)
		{
			return XTexts.fmtkv(1197, "dockName", dockName);
		}
        /// <summary>
        /// 事迹
        /// </summary>
        /// <param name="dockName"></param>
        /// <returns></returns>
		public static string warnMsgSL(string dockName)
		{
			return XTexts.tid(1198);
		}

		public static string warnMsgZZ2(int coast, string name)
		{
			string str = string.Empty;
			
			// Six fixed name keys map to their own text ids. A name that matches none of them
			// leaves str empty.
			switch (name) {
			case "TID_NAVIGATOR":
				str = XTexts.tid(1200);
				break;
			case "TID_GUNNER":
				str = XTexts.tid(1202);
				break;
			case "TID_GOEXPLORE":
				str = XTexts.tid(1204);
				break;
			case "TID_PIRATE":
				str = XTexts.tid(1206);
				break;
			case "TID_COMMANDER":
				str = XTexts.tid(1208);
				break;
			case "TID_WAR_MANIA":
				str = XTexts.tid(1210);
				break;	
            }

			// The comma and text 1211 with the cost are always appended. An unmatched name
			// therefore gives a string that starts with the comma.
			str += "," + XTexts.fmtkv(1211,"coast",coast);
			return str;
		}

		public static string warnMsgZZ(string name)
		{
			string str = string.Empty;
			
			// Uses the same six-way name mapping as the method above but adds no cost. An
			// unmatched name returns an empty string, and any change to the mapping has to be made
			// in both methods.
			switch (name) {
			case "TID_NAVIGATOR":
				str = XTexts.tid(1200);
				break;
			case "TID_GUNNER":
				str = XTexts.tid(1202);
				break;
			case "TID_GOEXPLORE":
				str = XTexts.tid(1204);
				break;
			case "TID_PIRATE":
				str = XTexts.tid(1206);
				break;
			case "TID_COMMANDER":
				str = XTexts.tid(1208);
				break;
			case "TID_WAR_MANIA":
				str = XTexts.tid(1210);
				break;	
            }
			
			return str;
		}

		public static string warnMsgQueueFinishAlert(int type)
		{
            // Type 1 gives text 1212 and type 2 gives text 1213. Every other value, including zero
            // and negative values, falls through to text 1214.
            if (type == 1)
            {
                return XTexts.tid(1212);
            }
            else if (type == 2)
            {
                return XTexts.tid(1213);
            }

            return XTexts.tid(1214);
		}

		public static string warnMsgQDefaultName()
		{
			return XTexts.tid(1215);
		}
        /// <summary>
        /// 挑战对手
        /// </summary>
        /// <returns></returns>
		public static string warnMsgPvp()
		{
			return XTexts.tid(1216);
		}
        /// <summary>
        /// 删除人员关注提醒
        /// </summary>
        /// <returns></returns>
		public static string warnMsgDelFavorite()
		{
			return XTexts.tid(1217);
		}
        /// <summary>
        /// 探测花费
        /// </summary>
        /// <returns></returns>
        public static string warnMsgDetaectConfirm()
        {
            // The number shown comes from Globals entry 35 and is read fresh on each call.
            int number = Globals.getById(35).NumberValue;
            return XTexts.fmtkv(1218, "number", number);
        }
        /// <summary>
        /// 保护花费
        /// </summary>
        /// <returns></returns>
        public static string warnMsgProtection()
        {
            // The number shown comes from Globals entry 27 and is read fresh on each call.
            int number = Globals.getById(27).NumberValue;
            return XTexts.fmtkv(1219, "number", number);
        }
	}
}
