/*
 * Layout helpers and display strings for the game's GUI. USMain computes screen rectangles, such
 * as a touch band between fixed top and bottom margins and one cell of an evenly divided grid, and
 * holds two textures loaded at class initialization. USText turns ids, levels, counts and type
 * codes into strings or GUIContent, mostly by passing a numeric id to XTexts.tid, or a template id
 * plus alternating key and value arguments to XTexts.fmtkv. Codes outside the handled cases
 * usually yield an empty string, though a few methods fall back to a default text instead.
 */
using UnityEngine;
using System.Collections;
using PBS;
namespace SeaGUI
{
	/// <summary>
	/// Static layout helpers; each rectangle depends on the Screen size at the moment of the call.
	/// </summary>
	public class USMain
	{
		
		/// <summary>
		/// Static initializers load both textures the first time USMain is touched, not on each
		/// draw.
		/// </summary>
		public static Texture ttFoot = SeaPublic.Utilities.LoadTexture("seaUI/main/r_main_Key_02");
		public static Texture ttFootbg = SeaPublic.Utilities.LoadTexture("seaUI/main/r_main_Key_03");

		/// <summary>
		/// 触摸区域(横屏版，但现在是竖屏版本)
		/// </summary>
		/// <returns>The touch.</returns>
		public static Rect rectTouch()
		{
			// Leaves 124 pixels at the top and 155 at the bottom; on a 720x1280 screen this gives
			// Rect(0, 124, 720, 1001), and a screen shorter than 279 pixels yields a negative
			// height.
			Rect touse = new Rect(0, 124, Screen.width, Screen.height - 124 - 155);
			return touse;
		}
       
        public static ArrayList rectIgnoreClick()
        {
            // Every path returns this newly created list with no entries; the orientation check
            // only clears that same empty list.
            ArrayList rects = new ArrayList();
            if (SeaGlobal.GlobalControlVar.isCanChangeOrientation)
            {
                // Reads the physical device orientation rather than the screen orientation, and
                // only when GlobalControlVar.isCanChangeOrientation is true.
                if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft || Input.deviceOrientation == DeviceOrientation.LandscapeRight)
                {
                    rects.Clear();
                }
            }
            return rects;
        }

		/// <summary>
		/// 通过表格坐标获取矩形
		/// </summary>
		/// <returns>The table.</returns>
		/// <param name="totaleRect">Totale rect.</param>
		/// <param name="width">Width.</param>
		/// <param name="height">Height.</param>
		/// <param name="curx">Curx.</param>
		/// <param name="cury">Cury.</param>
		public static Rect rectTable(Rect totaleRect, int width, int height, int curx, int cury)
		{
			// width and height are the column and row counts, and the division is done in float,
			// so a zero count gives a non-finite cell size rather than an exception. Example: 3
			// columns by 4 rows over Rect(10, 20, 300, 200) gives cells 100 by 50, and cell (1, 2)
			// is Rect(110, 120, 100, 50). curx and cury are not bounded, so a cell can lie outside
			// the total rectangle.
			float ch = totaleRect.height / height;
			float cw = totaleRect.width / width;
			Rect rec = new Rect(totaleRect.xMin + cw * curx, totaleRect.yMin + ch * cury, cw, ch);
			return rec;
		}
	}


	/// <summary>
	/// Text source for GUI labels; its methods hold no state and build a new result on each call.
	/// </summary>
	public class USText
	{
		/// <summary>
		/// 建筑物名称
		/// </summary>
		/// <param name="name">Name.</param>
		/// <param name="lev">Lev.</param>
		public static GUIContent contentBuildingName(string name, int lev)
		{
            // Uses the same template 2853 as contentCellMultName with type 0.
            return new GUIContent() { text = XTexts.fmtkv(2853, "name", name, "lev", lev) };
        }

		/// <summary>
		/// 建筑物升级
		/// </summary>
		/// <returns>The building up lev.</returns>
		public static GUIContent contentBuildingUpLev()
		{
			// Id 1221 is also returned by strUpLev, contentCellMultProc type 0 and strCaptainProp
			// index 2, so changing its text changes all of them.
			return new GUIContent(){text = XTexts.tid(1221)};
		}

        public static string strUpLev()
        {
            return XTexts.tid(1221);
        }

		/// <summary>
		/// 建筑物降级
		/// </summary>
		/// <returns>The building down lev.</returns>
		public static GUIContent contentBuildingDownLev()
		{
			return new GUIContent(){text = XTexts.tid(1222)};
		}

		public static GUIContent contentUpLevResLabel()
		{
			return new GUIContent(){text = XTexts.tid(1223)};
		}

		public static string strNeedResource()
		{
			return XTexts.tid(1224);
		}

		/// <summary>
		/// 开启 
		/// </summary>
		/// <returns>The cell mult name.</returns>
		/// <param name="name">Name.</param>
		/// <param name="nulev">Nulev.</param>
		/// <param name="type">Type.</param>
		public static GUIContent contentCellMultName(string name, int nulev, int type)
		{
            GUIContent ret = new GUIContent();
			// Type 2 and any value outside 0 to 2 share template 2854; only types 0 and 1 get
			// templates of their own.
			if (type == 0)
			{
                ret.text = XTexts.fmtkv(2853, "name", name, "lev", nulev);
			}
			else if (type == 1)
			{
                ret.text = XTexts.fmtkv(2852, "name", name, "lev", nulev);
			}
			else if (type == 2)
			{
                ret.text = XTexts.fmtkv(2854, "name", name, "lev", nulev);
			}
			else
            {
                ret.text = XTexts.fmtkv(2854, "name", name, "lev", nulev);
			}

            return ret;
        }

		public static GUIContent contentCellMultProc(int type)
		{
			// Type 0 reuses id 1221, the same text as strUpLev; types 1 and 2 reuse 1227, as
			// strProduct does; any other value gets 1228, which strConfirm also returns.
			GUIContent ret = new GUIContent();
			if (type == 0)
			{
				ret.text = XTexts.tid(1221);
			}
			else if (type == 1)
			{
				ret.text = XTexts.tid(1227);
			}
			else if (type == 2)
			{
				ret.text = XTexts.tid(1227);
			}
			else
			{
				ret.text = XTexts.tid(1228);
			}
			return ret;
		}

		public static string strProduct()
		{
			return XTexts.tid(1227);
		}

		public static string strCellTechLev(int lev)
		{
            return XTexts.fmtkv(2855, "lev", lev);
		}

		public static GUIContent contentCellMultUseMagic()
		{
			return new GUIContent()
			{
				text = XTexts.tid(1230),
			};
		}


        /// <summary>
        /// 说明
        /// </summary>
		public static string strExplain()
		{
            return XTexts.tid(1231);
		}

        /// <summary>
        /// 修船打捞
        /// </summary>
        /// <param name="index">Index.</param>
		public static string strShip(int index)
		{
			// Only indexes 1 and 2 have text; any other index gives an empty string.
			if (index == 1)
			{
				return XTexts.tid(1232);
			}
			else if (index == 2)
			{
				return XTexts.tid(1233);
			}
			return string.Empty;
        }

		/// <summary>
		/// 1：战舰，2：运输，3：侦察，4：arsenal，5：未知，9海妖
		/// </summary>
		/// <returns>The cell buttion list.</returns>
		/// <param name="index">Index.</param>
		public static string strTech(int index)
		{
			// Only -1, 1, 2 and 3 map to text here; any other index returns an empty string.
			if (index == -1)
			{
				return XTexts.tid(1234);
			}
			else if (index == 1)
			{
				return XTexts.tid(1235);
			}
			else if (index == 2)
			{
				return XTexts.tid(1236);
			}
			else if (index == 3)
			{
				return XTexts.tid(2844);
			}
			
			return string.Empty;
		}

		public static string strUnionPortOpenLabel()
		{
            return XTexts.tid(1237);
		}

		public static GUIContent contentUnionPortOpen(bool isopen)
		{
			GUIContent rt = new GUIContent();
			// Both the image and the text follow isopen, and the texture is loaded again on every
			// call rather than kept in a field.
			if (isopen)
			{
				rt.image = SeaPublic.Utilities.LoadTexture("seaUI/login/r_login_Select key_01");
			}
			else
			{
				rt.image = SeaPublic.Utilities.LoadTexture("seaUI/login/r_login_Select key_02");
			}
			rt.text = isopen ? XTexts.tid(1238) : XTexts.tid(1239);
			return rt;
		}

		public static GUIContent contentStopShipsBoundary()
		{
			return new GUIContent()
			{
				text = XTexts.tid(1240),
			};
		}

		public static GUIContent contentStopShipsCell(int index)
		{
			GUIContent rt = new GUIContent();
			// Indexes other than 0, 1 and 2 leave the text unset on the returned content.
			if (index == 0)//boss
			{
				rt.text = XTexts.tid(1241);
			}
			else if (index == 1)//captian
			{
				rt.text = XTexts.tid(1242);
			}
			else if (index == 2)//battleship
			{
				rt.text = XTexts.tid(1243);
			}
			return rt;
		}

        /// <summary>
        /// 美女个数
        /// </summary>
        /// <param name="haveNu">Have nu.</param>
        /// <param name="totalNu">Total nu.</param>
		public static GUIContent contentHaveBeauty(int haveNu, int totalNu)
		{
            // Template 2805 takes the owned count and the total under two separate keys; nothing
            // here keeps haveNu at or below totalNu.
            return new GUIContent() { text = XTexts.fmtkv(2805, "haveNu", haveNu, "totalNu", totalNu) };
        }

		/// <summary>
		/// 购买地盘
		/// </summary>
		/// <returns>The dilatation.</returns>
		public static GUIContent contentDilatation()
		{
			return new GUIContent(){text = XTexts.tid(1245)};
		}

		/// <summary>
		/// 美女详细
		/// </summary>
		/// <returns>The beauty list content.</returns>
		public static GUIContent contentBeautyList()
		{
			return new GUIContent()
			{
				text = XTexts.tid(1246),
			};
		}

		/// <summary>
		/// 洗点
		/// </summary>
		/// <returns>The wash point.</returns>
		public static string strWashPoint()
		{
            return XTexts.tid(1247);
		}

		public static string strWashPointCaptain()
		{
            return XTexts.tid(1248);
		}

		public static string strMagic()
		{
            return XTexts.tid(1249);
		}

		public static string strCaptain()
		{
            return XTexts.tid(1250);
		}

		public static string strRemenberPwd()
		{
            return XTexts.tid(1251);
		}

		public static string strConfirm()
		{
            // Id 1228 is also the fallback text of contentCellMultProc.
            return XTexts.tid(1228);
		}

		public static string strCancel()
		{
            return XTexts.tid(1252);
		}

        public static string strBack()
        {
            return XTexts.tid(1253);
        }

		public static string strRecruit()
		{
            return XTexts.tid(1254);
		}

        public static string strRecruitCaptain()
        {
            return XTexts.tid(1255);
        }

		public static string strSelected()
		{
            return XTexts.tid(1256);
		}

		public static string strSelectedCaptain()
		{
            return XTexts.tid(2806);
		}

		public static string strManage()
		{
            return XTexts.tid(1257);
		}

		public static string strManageCaptain()
		{
            return XTexts.tid(1258);
		}

		public static string strCaptainProp(int index)
		{
			// Cases 2 and 3 reuse ids 1221 and 1259, which strUpLev and strGongJi also return;
			// indexes outside 0 to 5 give an empty string.
			switch (index)
			{
			case 0:
                return XTexts.tid(864);	
			case 1:
                return XTexts.tid(862);
			case 2:
                return XTexts.tid(1221);
			case 3:
                return XTexts.tid(1259);	
			case 4:
                return XTexts.tid(865);
			case 5:
                return XTexts.tid(863);
			default:
				break;
			}
			return string.Empty;
		}

		public static string strRefresh()
		{
            return XTexts.tid(1260);
		}

		public static string strRefreshCaptain()
		{
            return XTexts.tid(1261);
		}

		public static string strGarrisonMarine()
		{
            return XTexts.tid(1262);
		}

		public static string strDefensePosition()
		{
            return XTexts.tid(1263);
		}

		public static string strStatus()
		{
            return XTexts.tid(1264);
		}

		public static string strFire()
		{
            return XTexts.tid(1265);
		}

		public static string strMarine()
		{
            return XTexts.tid(1266);
		}

		public static string strProp()
		{
            return XTexts.tid(869);
		}

		public static string strEquipment()
		{
            return XTexts.tid(873);
		}

		public static string strBuildingName(int id)
		{
			// Cases are the BULID_TYPE values cast to int, so the id must be the enum's numeric
			// value; an unlisted type returns an empty string.
			switch(id)
			{
				case (int)UIBuildLogic.BULID_TYPE.BUILD_CAMP:
                return XTexts.tid(363);
				case (int)UIBuildLogic.BULID_TYPE.BUILD_PUB:
                return XTexts.tid(364);
				case (int)UIBuildLogic.BULID_TYPE.BUILD_ROLL_CALL:
                return XTexts.tid(365);
				case (int)UIBuildLogic.BULID_TYPE.BUILD_GALLEON:
                return XTexts.tid(366);
				case (int)UIBuildLogic.BULID_TYPE.BUILD_FARM:
                return XTexts.tid(367);
				case (int)UIBuildLogic.BULID_TYPE.BUILD_ISLANDERS_VILLAGE:
                return XTexts.tid(1267);
				case (int)UIBuildLogic.BULID_TYPE.BUILD_ROCK:
                return XTexts.tid(368);
				case (int)UIBuildLogic.BULID_TYPE.BUILD_STEAL:
                return XTexts.tid(369);
                case (int)UIBuildLogic.BULID_TYPE.BUILD_HOOKTOWER:
                return XTexts.tid(1268);
                case (int)UIBuildLogic.BULID_TYPE.BUILD_DTOWER:
                return XTexts.tid(370);
                case (int)UIBuildLogic.BULID_TYPE.BUILD_VTOWER:
                return XTexts.tid(1269);
			}
			return string.Empty;
		}

		public static string strLogin()
		{
            return XTexts.tid(1270);
		}

		public static string strRegist()
		{
            return XTexts.tid(1271);
		}

		public static string strQuit()
		{
            return XTexts.tid(1272);
		}

		public static string strUser()
		{
            return XTexts.tid(1273);
		}

		public static string strPWD()
		{
            return XTexts.tid(1274);
		}
		public static string strNick()
		{
            return XTexts.tid(1275);
		}
		public static string strEnter()
		{
            return XTexts.tid(1276);
		}

		public static string strMaintain()
		{
            return XTexts.tid(1277);
		}

		public static string strMsg()
		{
            return XTexts.tid(1278);
		}

		public static string strGlod()
		{
            return XTexts.tid(1279);
		}

		public static string strFreeIsland()
		{
            return XTexts.tid(1280);
		}
		public static string strDepart()
		{
            return XTexts.tid(1281);
		}

		public static string strGoOn()
		{
            return XTexts.tid(1282);
		}

		public static string strTargetPort()
		{
            return XTexts.tid(1283);
		}

		public static string strTask()
		{
            return XTexts.tid(872);
		}

		public static string strSpeedPercent()
		{
            return XTexts.tid(1284);
		}

		public static string strExeTime()
		{
            return XTexts.tid(1285);
		}

		public static string strDepartCaptain()
		{
            return XTexts.tid(1286);
		}

        public static string strBuildTime()
        {
            return XTexts.tid(1287);
        }

		public static string strLaijiu()
		{
            return XTexts.tid(1288);
		}

        public static string strGongJi()
        {
            return XTexts.tid(1259);
        }

		public static string strSpeed()
		{
            return XTexts.tid(1289);
		}

		public static string strTonnage()
		{
            return XTexts.tid(1290);
		}

		public static string strFuangyu()
		{
            // Returns id 865, the same text as strCaptainProp index 4.
            return XTexts.tid(865);
		}

		public static string strCanProductNu()
		{
            return XTexts.tid(1291);
		}

		public static string strCanEnhanceNu()
		{
            return XTexts.tid(1292);
		}

		public static string strCanCleanNu()
		{
            return XTexts.tid(1293);
		}

		public static string strBuilingQueuFree()
		{
            return XTexts.tid(1294);
		}

		public static string strBuilingQueu()
		{
            return XTexts.tid(1295);
		}

		public static string strTechQueuFree()
		{
            return XTexts.tid(1296);
		}

		public static string strTechQueu()
		{
            return XTexts.tid(1297);
		}

		public static string strCreateQueuFree()
		{
            return XTexts.tid(1298);
		}

		public static string strCreateQueu()
		{
            return XTexts.tid(1299);
		}
		public static string strFightRound(int round)
		{
            return XTexts.fmtkv(2842, "round", round);
		}

		public static string strFightOver()
		{
            return XTexts.tid(1301);
		}

		public static string strUseMagicAlert()
		{
            return XTexts.tid(1302);
		}

		public static string strUserMagicConfirm(string portName)
		{
            return XTexts.fmtkv(2817, "portName", portName);
		}

		public static string strPriest()
        {
            return XTexts.tid(1304);
		}

		public static string strGem(int type)
		{
			// Unlike most lookups here, any type other than 1, 2 or 3 falls back to id 1308 rather
			// than to an empty string.
			switch(type)
			{
			case 1:
                return XTexts.tid(1305);
			case 2:
                return XTexts.tid(1306);
			case 3:
                return XTexts.tid(1307);
			default:
                return XTexts.tid(1308);
			}
		}

        public static string strExcavateGem(int type)
        {
            // The text for id 2810 goes to PStr.begin and the gem name from strGem goes to end, so
            // an unknown type still contributes the fallback gem text.
            return PStr.begin(XTexts.tid(2810)).end(strGem(type));
        }

		public static string strExcavateAgain()
		{
            return XTexts.tid(1309);
		}

		public static string strExcavateForce()
		{
            return XTexts.tid(1310);
		}

		public static string strOnTime()
		{
            return XTexts.tid(1311);
		}

        /// <summary>
        /// 打造
        /// </summary>
        /// <returns></returns>
		public static string strStrengthen()
        {
            // Returns id 1233, the same text strShip gives for index 2.
            return XTexts.tid(1233);
		}
		public static string strStrengthenForce()
		{
            return XTexts.tid(1312);
		}

        /// <summary>
        /// 无
        /// </summary>
        /// <returns></returns>
		public static string strNull()
		{
            return XTexts.tid(1313);
		}

		public static string strCollect()
		{
            return XTexts.tid(1314);
		}

		public static string strCollectGem()
		{
            return XTexts.tid(1315);
		}

		public static string strClearCooldown()
		{
            return XTexts.tid(1316);
		}

		public static string strMermaid()
		{
            return XTexts.tid(1317);
		}

		public static string strAbandonedthePirate()
		{
            return XTexts.tid(1318);
		}

		public static string strBarrenIsland()
		{
            return XTexts.tid(837);
		}

		public static string strExplor()
		{
            return XTexts.tid(1319);
		}

		public static string strCollectQueue()
		{
            return XTexts.tid(1320);
		}

		public static string strTrainQueue()
		{
            return XTexts.tid(1321);
		}

		public static string strTrain()
		{
            return XTexts.tid(1322);
		}

		public static string strFighting()
		{
            return XTexts.tid(1323);
		}

		public static string strNoFight()
		{
            return XTexts.tid(1324);
		}

		public static string strLevPirates(int lev)
		{
            // Shares template 2855 with strCellTechLev, so the two format a level the same way.
            return XTexts.fmtkv(2855, "lev", lev);
		}

		public static string strAddForAttack()
		{
            return XTexts.tid(1325);
		}

		public static string strTask(int type)
		{
			// Overload of the parameterless strTask; types 1 to 4 map to text, and types 3 and 4
			// reuse the ids that strCaptainProp gives for indexes 1 and 3.
			switch(type)
			{
			case 1: return XTexts.tid(1326);
			case 2: return XTexts.tid(1327);
			case 3: return XTexts.tid(862);
			case 4: return XTexts.tid(1259);
			default:
				break;
			}
			return string.Empty;
		}

		public static string strVoyageStatus(int status)
		{
			// Status 4 shares id 1323 with strFighting and status 6 shares 1301 with strFightOver;
			// statuses outside 1 to 6 give an empty string.
			switch(status)
			{
			case 1: return XTexts.tid(1328);
			case 2: return XTexts.tid(1329);
			case 3: return XTexts.tid(1330);
			case 4: return XTexts.tid(1323);
			case 5: return XTexts.tid(1331);
			case 6: return XTexts.tid(1301);
			default:
				break;
			}
			return string.Empty;
		}

		public static string strCaptainStatus(int status)
		{
			// Only statuses 1, 2 and 3 have text; any other gives an empty string.
			switch(status)
			{
			case 1: return XTexts.tid(1333);
			case 2: return XTexts.tid(1334);
			case 3: return XTexts.tid(1335);
			default:
				break;
			}
			return string.Empty;
		}

		public static string strCollectionPrompt(int times)
		{
            return XTexts.fmtkv(2847, "times", times);
		}

		public static string strCarrySilver()
		{
            return XTexts.tid(1337);
		}

		public static string strDelayTime()
        {
            return XTexts.tid(1338);
		}

		public static string strTributeName(int id)
		{
			// For 67 to 71 the id itself is used as the text id; any other id returns an empty
			// string.
			switch (id)
			{
			case 67: return XTexts.tid(67);
			case 68: return XTexts.tid(68);
			case 69: return XTexts.tid(69);
			case 70: return XTexts.tid(70);
			case 71: return XTexts.tid(71);
			default:
				break;
			}
			return string.Empty;
		}

		public static string strNextHonour()
		{
            return XTexts.tid(1339);
		}

		public static string strHaveNewTask()
		{
            return XTexts.tid(1340);
		}

		public static string strReward()
		{
            return XTexts.tid(1341);
		}

		public static string strFinish()
		{
            return XTexts.tid(1342);
		}

		public static string strUnFinish()
		{
            return XTexts.tid(1343);
		}

		public static string strHelloClient(string name)
		{
            // Puts the name first and the id 2825 text after it.
            return PStr.begin(name).end(XTexts.tid(2825));
		}

		public static string strVisitor()
		{
            return XTexts.tid(1345);
		}

		public static string strEquipStatusUsed()
		{
            return XTexts.tid(1346);
		}

		public static string strEquipStatusUnuse()
		{
            return XTexts.tid(1347);
		}

		public static string strInstall()
		{
            return XTexts.tid(1348);
		}

		public static string strDisboard()
		{
            return XTexts.tid(1349);
		}

		public static string strCaptainTypeName(int type)
		{
			// Same four CaptainType cases as strCaptainTypeDesc, each with its own id; an unlisted
			// type gives an empty string.
			switch (type)
			{
				case (int)CaptainType.OrdinaryCaptain:
                return XTexts.tid(1350);	
				case (int)CaptainType.ExcellentCaptain:
                return XTexts.tid(1351);				
				case (int)CaptainType.EliteCaptain:
                return XTexts.tid(1352);				
				case (int)CaptainType.LegendCaptain:
                return XTexts.tid(1353);				
				default:
				break;
			}
			return string.Empty;
		}

		public static string strCaptainTypeKey(int type)
		{
			// Returns fixed literal strings that do not pass through XTexts, unlike
			// strCaptainTypeName for the same types; unknown types give an empty string.
			switch (type)
			{
			case (int)CaptainType.OrdinaryCaptain:
				return "普通舰长";
				
			case (int)CaptainType.ExcellentCaptain:
				return "优秀舰长";
				
			case (int)CaptainType.EliteCaptain:
				return "精英舰长";
				
			case (int)CaptainType.LegendCaptain:
				return "传奇舰长";
				
			default:
				break;
			}
			return string.Empty;
		}

		public static string strCaptainTypeDesc(int type)
		{
			switch (type)
			{
				case (int)CaptainType.OrdinaryCaptain:
                return XTexts.tid(1354);
				case (int)CaptainType.ExcellentCaptain:
                return XTexts.tid(1355);				
				case (int)CaptainType.EliteCaptain:
                return XTexts.tid(1356);				
				case (int)CaptainType.LegendCaptain:
                return XTexts.tid(1357);				
				default:
				break;
			}
			return string.Empty;
        }

		public static string strExcavateGemDesc(int type, int cost)
		{
			// Types 1 to 3 each use their own template filled with cost; any other type returns an
			// empty string rather than the strGem fallback text.
			switch (type)
			{
			case 1: return XTexts.fmtkv(2828,"cost", cost);
			case 2: return XTexts.fmtkv(2830,"cost", cost);
			case 3: return XTexts.fmtkv(2801,"cost", cost);
			default:
				break;
			}
			return string.Empty;	
		}

		public static string strChgCaptainSubAttProp(string attName)
		{
			// Maps the name to a property id first; a name with no match becomes 0, which the int
			// overload turns into an empty string.
			return strChgCaptainSubAttProp(getNeedChgCpSubAttPropID(attName));
		}

		public static string strChgCaptainSubAttProp(int propid)
		{
			// Ids 88, 89, 92 and 93 are used directly as text ids, while 90 and 91 are redirected
			// to 1361 and 1362.
			switch (propid)
			{
			case 88:				
				return XTexts.tid(88);
			case 89:	
				return XTexts.tid(89);
			case 90:   
				return XTexts.tid(1361);			
			case 91:    
				return XTexts.tid(1362);		
			case 92: 
				return XTexts.tid(92);			
			case 93:
				return XTexts.tid(93);
			default:
				break;
			}	
			return string.Empty;		
		}

		public static string strChgCaptainMainAttProp(string attName)
		{
			// Same two-step path as the sub-attribute version: a matched name gives an id from 94
			// to 99, and the int overload uses that id as the text id.
			return strChgCaptainMainAttProp(getNeedChgCpMainAttPropID(attName));
		}

		public static string strChgCaptainMainAttProp(int propid)
		{
			switch (propid)
			{
			case 94:				
				return XTexts.tid(94);
			case 95:	
				return XTexts.tid(95);
			case 96:   
				return XTexts.tid(96);			
			case 97:    
				return XTexts.tid(97);		
			case 98: 
				return XTexts.tid(98);			
			case 99:
				return XTexts.tid(99);
			default:
				break;
			}	
			return string.Empty;		
		}

		public static string strHadNumber(int nu)
		{
            // Formats the count with template 1363.
            return XTexts.fmtkv(1363, "nu", nu);
        }

		public static int getNeedChgCpSubAttPropID(string attName)
		{
			// Exact string match on six attribute names, giving 88 to 93 in order; the
			// main-attribute map below uses the same names and returns these ids plus 6, and
			// unmatched or null input returns 0.
			switch (attName)
			{
			case "统帅":
				return 88;				
			case "驾驶":
				return 89;	
			case "攻击":
				return 90;			
			case "防御":
				return 91;			
			case "掠夺":
				return 92;			
			case "侦查":
				return 93;
			default:
				break;
				
			}
			return 0;
		}

		/// <summary>
		/// Mirror of the sub-attribute map with ids 94 to 99; strChgCaptainMainAttProp relies on
		/// these values matching its cases.
		/// </summary>
		public static int getNeedChgCpMainAttPropID(string attName)
		{
			switch (attName)
			{
			case "统帅":
				return 94;				
			case "驾驶":
				return 95;	
			case "攻击":
				return 96;			
			case "防御":
				return 97;			
			case "掠夺":
				return 98;			
			case "侦查":
				return 99;
			default:
				break;
				
			}
			return 0;
		}

		/// <summary>
		/// 支付旬状态
		/// </summary>
		/// <param name="statu">Statu.</param>
		public static string strPaymentOrderStatus(int statu)
		{
			// Statuses -1 and 1 have their own ids; 0 and any unknown value both read as id 1364.
			switch(statu)
			{
			case -1:
                    return XTexts.tid(2421);
			case 0:
                    return XTexts.tid(1364);
			case 1:
                    return XTexts.tid(1365);
			default:
                    return XTexts.tid(1364);
			}
		}

		public static string strUserVIP(int vipLev, int totalGold, int nextGold)
		{
            // need is computed as nextGold - totalGold; with totalGold 300 and nextGold 500 it is
            // 200, and it goes negative if totalGold already exceeds nextGold.
            return XTexts.fmtkv(1366, "lev", vipLev, "totalGold", totalGold, "nextGold", nextGold, "need", nextGold - totalGold);
		}

		public static string strFightTotalResult(int loss, bool isSelf)
		{
            // isSelf picks between templates 1367 and 1368, both filled with the same loss value.
            if(isSelf)
            {
                return XTexts.fmtkv(1367, "loss", loss);
            }
            return XTexts.fmtkv(1368, "loss", loss);
		}

		public static string strExp()
		{
            return XTexts.tid(1369);
		}

		public static string strWaitingForFightResult()
		{
            return XTexts.tid(2843);
		}

		public static string strEntryDock(string name)
		{
            // Begins with id 1276, the same text strEnter returns, followed by the dock name.
            return PStr.begin(XTexts.tid(1276)).end(name);
        }
	}

}
