/*
 * Holds fixed dialogue and prompt strings for numbered steps, plus static methods that write
 * hard-coded game state into shared globals: building info and features in
 * SeaGlobal.GlobalMemoryVar, an equipment entry, a voyage, battle fleets, a prop, a market item
 * and the currency fields on YhEntity.yh. Each building setter overwrites the same global slots,
 * so only the last call's data remains. Some methods expect an earlier one to have run:
 * setShipNumber needs setBuildingData_ZCC_4, releaseEquipageData undoes setEquipageData, and
 * chgVoyageStatus edits the voyage that setVoyageData synced. The two battle methods decode
 * embedded binary payloads and pass the parsed fleets to newDisp.onPushBattle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using BIO2;
using PBS;

public static class GConfig
{
    /// <summary>
    /// Steps 2 to 6 are const literals, which C# copies into each caller at compile time. From step
    /// 7 on, the strings are static fields filled by XTexts.tid when the class is first
    /// initialised, and nothing in this class reassigns them afterwards.
    /// </summary>
    public const string step2Talk = "终于有了自己的渔船了，再也不用看市集黑心老板的脸色了，哈哈。";
    public const string step3Talk1 = "不是吧！第一天出海打鱼就遇到海盗。";
    public const string step3Talk2 = "红胡子：前面开着丑陋渔船的小子，快向美丽的红大爷我投降吧，可以留下你丑陋的性命~";
    public const string step3Talk3 = "额（您和美字沾边嘛）";

    public const string step4Talk1 = "李月虹：靠，红胡子这帮杂碎又跑到我的地皮上闹事，兄弟们上，砍死他们！";
    public const string step4Talk2 = "红胡子：美丽的月虹小姐，你的舰队虽然不丑陋，但是不可能击败我华丽的舰队的。";
    public const string step4Talk3 = "李月虹：瞄准那个长红毛的！开炮！";

    public const string step6Talk1 = "红胡子：正如我太阳般耀眼的美丽一样，星星的光芒是比不过我的。";
    public const string step6Talk2 = "李月虹：X的，点子扎手，老头子还健在就好了，唉，今天要栽了。";
    public const string step6Talk3 = "红胡子：啊，哈哈哈，恩，为什么我感觉我美丽的旗舰有点下沉了？";
    public const string step6Talk4 = "啦啦，趁红胡子不注意，在他船上钻个洞~~不好，脚抽筋了！！";
    public static string step7Talk1 = XTexts.tid(1385);
    public static string step7Talk2 = XTexts.tid(1386);
    public static string step7Talk3 = XTexts.tid(1387);
    public static string step7Talk4 = XTexts.tid(1388);
    public static string step7Talk5 = XTexts.tid(1389);
    public static string step8Talk1 = XTexts.tid(1390);
    public static string step8Talk2 = XTexts.tid(1391);
    public static string step9Talk1 = XTexts.tid(1392);
    public static string step9Talk2 = XTexts.tid(1393);
    public static string step9Talk3 = XTexts.tid(1394);
    public static string step10Talk1 = XTexts.tid(1395);
    public static string step10Talk2 = XTexts.tid(1396);
    public static string step11Talk1 = XTexts.tid(1397);
    public static string step11Talk2 = XTexts.tid(1398);
    public static string step11Talk3 = XTexts.tid(1399);
    public static string step11Talk4 = XTexts.tid(1400);
    public static string step12Talk1 = XTexts.tid(1401);
    public static string step12Talk2 = XTexts.tid(1402);
    public static string step12Talk3 = XTexts.tid(1403);
    public static string step13Talk1 = XTexts.tid(1404);
    public static string step13Talk2 = XTexts.tid(1405);
    public static string step13Talk3 = XTexts.tid(1406);
    public static string step14Talk1 = XTexts.tid(1407);
    public static string step15Talk1 = XTexts.tid(1408);
    public static string step15Talk2 = XTexts.tid(1409);
    public static string step15Talk3 = XTexts.tid(1410);
    public static string step15Talk4 = XTexts.tid(1411);
    public static string step15Talk5 = XTexts.tid(1412);
    public static string step15Talk6 = XTexts.tid(1413);
    public static string step15Talk7 = XTexts.tid(1414);
    public static string step16Talk1 = XTexts.tid(1415);
    public static string step16Talk2 = XTexts.tid(1416);
    public static string step16Talk3 = XTexts.tid(1417);
    public static string step16Talk4 = XTexts.tid(1418);
    public static string step17Talk1 = XTexts.tid(1419);
    public static string step17Talk2 = XTexts.tid(1420);
    public static string step17Talk3 = XTexts.tid(1421);
    public static string step17Talk4 = XTexts.tid(1422);
    public static string step17Talk5 = XTexts.tid(1423);
    public static string step17Talk6 = XTexts.tid(1424);
    public static string step18Talk1 = XTexts.tid(1425);
    public static string step18Talk2 = XTexts.tid(1426);
    /// <summary>
    /// The text ids run in order from 1385 to 1432, except here: step18Talk3 takes 1433, while the
    /// three toasts below use 1427 to 1429.
    /// </summary>
    public static string step18Talk3 = XTexts.tid(1433);
    public static string step18Toast1 = XTexts.tid(1427);
    public static string step18Toast2 = XTexts.tid(1428);
    public static string step18Toast3 = XTexts.tid(1429);
    public static string gotoFight = XTexts.tid(1430);
    public static string gotoPort = XTexts.tid(1431);
    public static string PorpAcquire = XTexts.tid(1432);

    /// <summary>
    /// Stores building 1 at level 1 with no preconditions and zero upgrade cost. Only
    /// buildingBaseInfor is replaced, so buildingFeatures keeps whatever an earlier setter left
    /// there.
    /// </summary>
    public static void setBuildingData_SJ_1()
    {
        SubBuildingBaseInfo data = new SubBuildingBaseInfo();
        data.buildingID = 1;
        data.currlev = 1;
        data.nextlevdesc = string.Empty;
        // An empty ArrayList rather than null, so anything iterating the preconditions sees zero
        // entries.
        data.preconditionInfor = new ArrayList();
        data.upgradeNeedSilver = 0L;
        data.upgradeNeedTime = 0L;
        SeaGlobal.GlobalMemoryVar.buildingBaseInfor = data;
    }

    /// <summary>
    /// Stores building 4 at level 1, then a dockyard feature that lists one ship. That ship has
    /// every stat at 1, costs 1 silver and zero time, and has 0 of a maximum of 2 built.
    /// </summary>
    public static void setBuildingData_ZCC_4()
    {
        SubBuildingBaseInfo baseinfo = new SubBuildingBaseInfo();
        baseinfo.buildingID = 4;
        baseinfo.currlev = 1;
        baseinfo.nextlevdesc = string.Empty;
        baseinfo.preconditionInfor = new ArrayList();
        baseinfo.upgradeNeedSilver = 0L;
        baseinfo.upgradeNeedTime = 0L;
        SeaGlobal.GlobalMemoryVar.buildingBaseInfor = baseinfo;

        SubDockyardFeature s = new SubDockyardFeature();
        s.shipList = new ArrayList();
        SubProductInfor subs = new SubProductInfor();
        subs.objectid = 1;
        subs.attack = 1;
        subs.Defence = 1;
        subs.durable = 1;
        // Starts at 0 of the 2 allowed by maxProductNumber. setShipNumber later raises it to 2,
        // which reaches that maximum.
        subs.hadnumbercurrlev = 0;
        subs.maxProductNumber = 2;
        subs.needSilver = 1L;
        subs.needTime = 0L;
        subs.preconditionInfor = new ArrayList();
        subs.speed = 1;
        subs.tonnage = 1;
        // The ship must sit at index 0, because setShipNumber reads shipList[0] directly.
        s.shipList.Add(subs);
        SeaGlobal.GlobalMemoryVar.buildingFeatures = s;
    }

    /// <summary>
    /// Stores building 8 at level 1 with a temple feature whose strengthen cooldown and cooldown
    /// end are both 0.
    /// </summary>
    public static void setBuildingData_SD_8()
    {
        SubBuildingBaseInfo baseinfo = new SubBuildingBaseInfo();
        baseinfo.buildingID = 8;
        baseinfo.currlev = 1;
        baseinfo.nextlevdesc = string.Empty;
        baseinfo.preconditionInfor = new ArrayList();
        baseinfo.upgradeNeedSilver = 0L;
        baseinfo.upgradeNeedTime = 0L;
        SeaGlobal.GlobalMemoryVar.buildingBaseInfor = baseinfo;

        SubTempleFeature s = new SubTempleFeature();
        s.strengthenCooldownTime = 0L;
        s.strengthenCooldownTimeEnd = 0L;
        SeaGlobal.GlobalMemoryVar.buildingFeatures = s;
    }

    /// <summary>
    /// The cast throws InvalidCastException if the last building setter stored a temple feature
    /// rather than a dockyard one. The count is changed in place on the stored object, and nothing
    /// is re-synced.
    /// </summary>
    public static void setShipNumber()
    {
        SubDockyardFeature s = (SubDockyardFeature)SeaGlobal.GlobalMemoryVar.buildingFeatures;
        SubProductInfor subp = (SubProductInfor)s.shipList[0];
        subp.hadnumbercurrlev = 2;
    }

    /// <summary>
    /// Builds equipment item 9999, level 1, quality 0, with one attribute worth 2. It is written
    /// through the EquipageEntity.vars indexer, so an existing entry under 9999 is replaced rather
    /// than duplicated.
    /// </summary>
    public static void setEquipageData()
    {
        SelraNex.NEquipItem item = new SelraNex.NEquipItem();
        item.attr = new Hashtable();
        item.attr["统帅"] = 2;
        item.bodyId = 8;
        item.captainId = 0;
        item.id = 9999;
        item.mz = XTexts.tid(2932);
        item.quality = 0;
        item.lv = 1;
        item.strongNum = 0;
        EquipageEntity.vars[item.id] = item;
    }

    public static void releaseEquipageData()
    {
        // The key must match the id that setEquipageData assigns, or the inserted item stays in
        // vars.
        EquipageEntity.vars.Remove(9999);
    }

    /// <summary>
    /// Returns a new one-element list holding 29 on every call, so callers may modify it freely.
    /// </summary>
    public static ArrayList getPirate()
    {
        ArrayList tmp = new ArrayList() { 29 };
        return tmp;
    }

    /// <summary>
    /// Builds one voyage for the first captain and marks that captain's stat as 2. Unlike
    /// chgVoyageStatus, this method does not check for an empty captain list first. The origin
    /// comes from the current port and the player record, while the destination is dock 0 and id 1.
    /// The voyage is stored with cmd 4, type 1 and state 2.
    /// </summary>
    public static void setVoyageData()
    {
        SelraNex.VoyageItem item = new SelraNex.VoyageItem();
        SubCaptain cap = (SubCaptain)CaptainsEntity.getAll()[0];
        cap.stat = 2;
        item.captainId = cap.captainID;
        item.captainMz = XTexts.tid(2980);
        item.lvl = cap.lev;
        item.mtid1 = SeaGlobal.GlobalMemoryVar.curPortInfo().dockID;
        item.mtmz1 = SeaGlobal.GlobalMemoryVar.curPortInfo().dockName;
        // Both times are local-clock strings. For example, a departure of 10:00:00 gives an
        // arrival of 10:01:00 below, one minute later.
        item.departureTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        item.yhid1 = YhEntity.yh.id;
        item.yhmz1 = YhEntity.yh.mz;
        item.mtid2 = 0;
        item.mtmz2 = XTexts.tid(2834);
        item.yhid2 = 1;
        item.yhmz2 = XTexts.tid(2980);
        item.fightId = 0;
        item.tonnage = 100;
        item.arriveTime = DateTime.Now.AddMinutes(1).ToString("yyyy-MM-dd HH:mm:ss");
        item.routeId = 0;
        item.type = 1;
        item.cmd = 4;
        item.state = 2;
        // Passes a one-element list, which is the same shape chgVoyageStatus uses when it re-syncs
        // the changed item.
        VoyagesEntity.sync(new ArrayList() { item });
    }

    /// <summary>
    /// Writes a new state onto the first captain's voyage and re-syncs it. It returns silently if
    /// there are no captains or no voyage is found. A status of 6 also sets the captain's stat back
    /// to 1, undoing the 2 that setVoyageData set.
    /// </summary>
    public static void chgVoyageStatus(int status)
    {
        if (CaptainsEntity.getAll().Count == 0) return;
        SubCaptain cap = (SubCaptain)CaptainsEntity.getAll()[0];
        if(status == 6)
            cap.stat = 1;
        // Looks up the voyage by the first captain's id, the same value setVoyageData put in
        // captainId.
        SelraNex.VoyageItem item = VoyagesEntity.getSelfByKey(cap.captainID);
        if (item == null) return;
        item.state = status;
        VoyagesEntity.sync(new ArrayList() { item });
    }

    /// <summary>
    /// Turns an embedded Base64 payload into bytes and reads them with B2InputStream.readObject as
    /// one Hashtable. A bool flag and a list of fleet tables are read from it under two fixed
    /// integer keys, and each table is parsed into an XFleet. The flag and the fleets then go to
    /// newDisp.onPushBattle.
    /// </summary>
    public static void setFightData()
    {
        string str = "cwgLQUSwcgu5oRe3AQu0L6zlXXAnC1sUee11Cg0bFgsAAYodCAtuF74qDgwL7hxI5AsAAaQiDQoM4wlKC65553wICg14KwvtSKgjAgsAOJRqCwABhqEKDn8JOwsAMTx5CWULMd+tkDIJeBYL8FyAGHUKDRsTCwABih0YC24XvioqDAvuHEjkCwABpCIPCwA4lPxB6LCi5rOi5YedC2v6iLF1Cg0bEwsAAYodEgtuF74qKgwLlPbnRAsAAaQiDwseRi3fMgl5JwwLmjeD1gt2qPlwMgoNrUHmnY7mnIjombkLztE8YDIKDRsKBkAKDykqCgzTIwus/8WQX3ULAAGyVA0MC5n8KcsLAAGrhggLiTwotzILADGwFAh1CwABslQODAuZ/CnLCwABq4YTC4k8KLc2QLtYAAAAAAALADGwFBN1CwABslQPDAuZ/CnLCwABq4YIC4k8KLcyCwAxsBQIdQsAAbJUEAwLmfwpywsAAauGEwuJPCi3NkC7WAAAAAAACwAxsBQTdQsAAbJUEQwLmfwpywsAAauGEwuJPCi3NkC7WAAAAAAACwAxsBQTdQsAAbJUEgwLmfwpywsAAauGEwuJPCi3NkC7WAAAAAAACwAxsBQTdQsAAbJUEwwLmfwpywsAAauGCAuJPCi3MgsAMbAUCHULAAGyVBQMC5n8KcsLAAGrhhMLiTwotzZAu1gAAAAAAAsAMbAUE3ULAAGyVBUMC5n8KcsLAAGrhggLiTwotzILADGwFAgLAAGkIioLZVaH0DIKDUkoC4sQSecycCcLWxR57XUKDRsWCwABih0IC24XvioODAvuHEjkCwABpCINCgzjCUoLrnnnfAgKDXgrC+1IqCMCCwA4lGoLAAGGoQoOfwk7CwAxPHkOCzHfrZAyCXgWC/BcgBh1Cg0bEAsAAYodCAtuF74qFgwL7hxI5AsAAaQiDgsAOJT8QeiwouazouWHnQtr+oixdQoNGxMLAAGKHQ4Lbhe+KioMC5T250QLAAGkIg8LHkYt3zIJeSgMC5o3g9YLdqj5cDIKDa1E5rW35riv6Iiw6ZifC87RPGAyCg0bCgZBCg8pKgoM0yMLrP/FkF91CwABslQNDAuZ/CnLCwABq4YIC4k8KLcyCwAxsBQIdQsAAbJUDgwLmfwpywsAAauGEAuJPCi3NkCiwAAAAAAACwAxsBQSdQsAAbJUDwwLmfwpywsAAauGCAuJPCi3MgsAMbAUCHULAAGyVBAMC5n8KcsLAAGrhhALiTwotzZAosAAAAAAAAsAMbAUEnULAAGyVBEMC5n8KcsLAAGrhhALiTwotzZAosAAAAAAAAsAMbAUEnULAAGyVBIMC5n8KcsLAAGrhhALiTwotzZAosAAAAAAAAsAMbAUEnULAAGyVBMMC5n8KcsLAAGrhggLiTwotzILADGwFAh1CwABslQUDAuZ/CnLCwABq4YQC4k8KLc2QKLAAAAAAAALADGwFBJ1CwABslQVDAuZ/CnLCwABq4YIC4k8KLcyCwAxsBQICwABpCIqC2VWh9AyCg1JKAuLEEnnMnAnC1sUee11Cg0bFgsAAYodCAtuF74qDgwL7hxI5AsAAaQiDQoM4wlKC65553wICg14KwvtSKgjAgsAOJRqCwABhqEKDn8JOwsAMTx5Dgsx362QMgl4FgvwXIAYdQoNGxALAAGKHQgLbhe+KhYMC+4cSOQLAAGkIg4LADiU/EHosKLms6Llh50La/qIsXUKDRsTCwABih0UC24XvioWDAuU9udECwABpCIOCx5GLd8yCXkpDAuaN4PWC3ao+XAyCg2tROa1t+a4r+iIsOmYnwvO0TxgMgoNGwoGQgoPKSoKDNMjC6z/xZBfdQsAAbJUDQwLmfwpywsAAauGCAuJPCi3MgsAMbAUCHULAAGyVA4MC5n8KcsLAAGrhhALiTwotzZAosAAAAAAAAsAMbAUEnULAAGyVA8MC5n8KcsLAAGrhggLiTwotzILADGwFAh1CwABslQQDAuZ/CnLCwABq4YQC4k8KLc2QKLAAAAAAAALADGwFBJ1CwABslQRDAuZ/CnLCwABq4YQC4k8KLc2QKLAAAAAAAALADGwFBJ1CwABslQSDAuZ/CnLCwABq4YQC4k8KLc2QKLAAAAAAAALADGwFBJ1CwABslQTDAuZ/CnLCwABq4YIC4k8KLcyCwAxsBQIdQsAAbJUFAwLmfwpywsAAauGEAuJPCi3NkCiwAAAAAAACwAxsBQSdQsAAbJUFQwLmfwpywsAAauGCAuJPCi3MgsAMbAUCAsAAaQiKgtlVofQMgoNSSgLixBJ5zJwJwtbFHntdQoNGxYLAAGKHQgLbhe+Kg4MC+4cSOQLAAGkIg0KDOMJSguueed8CAoNeCsL7UioIwILADiUagsAAYahCg5/CTsLADE8eQ4LMd+tkDIJeBcL8FyAGHUKDRsQCwABih0IC24XvioWDAvuHEjkCwABpCIOCwA4lPxB6LCi5rOi5YedC2v6iLF1Cg0bEwsAAYodGAtuF74qKgwLlPbnRAsAAaQiDwseRi3fMgl5JwwLmjeD1gt2qPlwMgoNrUTmtbfmuK/oiLDpmJ8LztE8YDIKDRsKBkMKDykqCgzTIwus/8WQX3ULAAGyVA0MC5n8KcsLAAGrhggLiTwotzILADGwFAh1CwABslQODAuZ/CnLCwABq4YQC4k8KLc2QKLAAAAAAAALADGwFBJ1CwABslQPDAuZ/CnLCwABq4YIC4k8KLcyCwAxsBQIdQsAAbJUEAwLmfwpywsAAauGEAuJPCi3NkCiwAAAAAAACwAxsBQSdQsAAbJUEQwLmfwpywsAAauGEAuJPCi3NkCiwAAAAAAACwAxsBQSdQsAAbJUEgwLmfwpywsAAauGEAuJPCi3NkCiwAAAAAAACwAxsBQSdQsAAbJUEwwLmfwpywsAAauGCAuJPCi3MgsAMbAUCHULAAGyVBQMC5n8KcsLAAGrhhALiTwotzZAosAAAAAAAAsAMbAUEnULAAGyVBUMC5n8KcsLAAGrhggLiTwotzILADGwFAgLAAGkIioLZVaH0DIKDUkoC4sQSecycCcLWxR57XUKDRsZCwABih0IC24XvioqDAvuHEjkCwABpCIPCgzjCVsLrnnnfA0KDXghC+1IqCMBCwA4lGoOCg5/IgsAMTx5CWYLMd+tkDIJeBYL8FyAGHUKDRsUCwABih0IC24XvioqDAvuHEjkCwABpCIPCwA4lPxN5Y2B5a2X6aq36auF5rW355uX5rivC2v6iLF1Cg0bFQsAAYodCAtuF74qKgwLlPbnRAsAAaQiDwseRi3fMgl5IQwLmjeD1gt2qPlwMgoNrUHnuqLog6HlrZALztE8YDIKDRsKBkQKDykJSAoM0yILrP/FkF91CwABslQNDAuZ/CnLCwABq4YRC4k8KLc2QLOIAAAAAAALADGwFBN1CwABslQODAuZ/CnLCwABq4YIC4k8KLcyCwAxsBQIdQsAAbJUDwwLmfwpywsAAauGEQuJPCi3NkCziAAAAAAACwAxsBQTdQsAAbJUEAwLmfwpywsAAauGEQuJPCi3NkCziAAAAAAACwAxsBQTdQsAAbJUEQwLmfwpywsAAauGCAuJPCi3MgsAMbAUCHULAAGyVBIMC5n8KcsLAAGrhhELiTwotzZAs4gAAAAAAAsAMbAUE3ULAAGyVBMMC5n8KcsLAAGrhhELiTwotzZAs4gAAAAAAAsAMbAUE3ULAAGyVBQMC5n8KcsLAAGrhhgLiTwotzZAx3AAAAAAAAsAMbAUE3ULAAGyVBUMC5n8KcsLAAGrhhELiTwotzZAs4gAAAAAAAsAMbAUEwsAAaQiCSMLZVaH0DIKDUkJRwuLEEnnMnAnC1sUee11Cg0bFQsAAYodCAtuF74qKgwL7hxI5AsAAaQiDwoM4wlbC65553wNCg14IQvtSKgjAQsAOJRqDgoOfyILADE8eQgLMd+tkDIJeBcL8FyAGHUKDRsSCwABih0IC24XvioqDAvuHEjkCwABpCIPCwA4lPxN5Y2B5a2X6aq36auF5rW355uX5rivC2v6iLF1Cg0bFQsAAYodCAtuF74qKgwLlPbnRAsAAaQiDwseRi3fMgl5IQwLmjeD1gt2qPlwMgoNrT7mtbfnm5cLztE8YDIKDRsKBkUKDykJSAoM0yILrP/FkF91CwABslQNDAuZ/CnLCwABq4YPC4k8KLc2QKdwAAAAAAALADGwFBN1CwABslQODAuZ/CnLCwABq4YIC4k8KLcyCwAxsBQIdQsAAbJUDwwLmfwpywsAAauGDwuJPCi3NkCncAAAAAAACwAxsBQTdQsAAbJUEAwLmfwpywsAAauGDwuJPCi3NkCncAAAAAAACwAxsBQTdQsAAbJUEQwLmfwpywsAAauGCAuJPCi3MgsAMbAUCHULAAGyVBIMC5n8KcsLAAGrhg8LiTwotzZAp3AAAAAAAAsAMbAUE3ULAAGyVBMMC5n8KcsLAAGrhg8LiTwotzZAp3AAAAAAAAsAMbAUE3ULAAGyVBQMC5n8KcsLAAGrhg8LiTwotzZAp3AAAAAAAAsAMbAUE3ULAAGyVBUMC5n8KcsLAAGrhg8LiTwotzZAp3AAAAAAAAsAMbAUEwsAAaQiCSMLZVaH0DIKDUkJRwuLEEnnMnAnC1sUee11Cg0bFQsAAYodCAtuF74qKgwL7hxI5AsAAaQiDwoM4wlbC65553wNCg14IQvtSKgjAQsAOJRqDgoOfyILADE8eQgLMd+tkDIJeBgL8FyAGHUKDRsSCwABih0IC24XvioqDAvuHEjkCwABpCIPCwA4lPxN5Y2B5a2X6aq36auF5rW355uX5rivC2v6iLF1Cg0bFQsAAYodCAtuF74qKgwLlPbnRAsAAaQiDwseRi3fMgl5IQwLmjeD1gt2qPlwMgoNrT7mtbfnm5cLztE8YDIKDRsKBkYKDykJSAoM0yILrP/FkF91CwABslQNDAuZ/CnLCwABq4YPC4k8KLc2QKdwAAAAAAALADGwFBN1CwABslQODAuZ/CnLCwABq4YIC4k8KLcyCwAxsBQIdQsAAbJUDwwLmfwpywsAAauGDwuJPCi3NkCncAAAAAAACwAxsBQTdQsAAbJUEAwLmfwpywsAAauGDwuJPCi3NkCncAAAAAAACwAxsBQTdQsAAbJUEQwLmfwpywsAAauGCAuJPCi3MgsAMbAUCHULAAGyVBIMC5n8KcsLAAGrhg8LiTwotzZAp3AAAAAAAAsAMbAUE3ULAAGyVBMMC5n8KcsLAAGrhg8LiTwotzZAp3AAAAAAAAsAMbAUE3ULAAGyVBQMC5n8KcsLAAGrhg8LiTwotzZAp3AAAAAAAAsAMbAUE3ULAAGyVBUMC5n8KcsLAAGrhg8LiTwotzZAp3AAAAAAAAsAMbAUEwsAAaQiCSMLZVaH0DIKDUkJRwuLEEnnMg==";
        byte[] bytes = Convert.FromBase64String(str);
        MemoryStream input = new MemoryStream();
        input.Write(bytes, 0, bytes.Length);
        // Write leaves the stream position at the end, so without resetting it to 0 the reader
        // would start with nothing left to read.
        input.Position = 0;
        Hashtable ht = (Hashtable)B2InputStream.readObject(input);
        // A Hashtable returns null for a missing key, and unboxing null to bool throws
        // NullReferenceException. These keys must therefore match what the payload encodes.
        bool isK = (bool)ht[-1180624969];
        ArrayList list = (ArrayList)ht[-1271943963];
        // NewList is assigned to an ArrayList variable, so it must derive from ArrayList. Fleets
        // are added in the order they appear in the payload.
        ArrayList all2 = new NewList();
        foreach (Hashtable dicTmp in list)
        {
            SelraNex.XFleet item = SelraNex.XFleet.parse(dicTmp);
            String tmpTxt = NGUIPublic.ToJPString(item.mz);
            // The converted name replaces the original only when it is non-empty; a null or empty
            // result keeps the parsed name.
            if (!string.IsNullOrEmpty(tmpTxt)) { item.mz = tmpTxt; }
            all2.Add(item);
        }
        SeaGlobal.GlobalMemoryVar.newDisp.onPushBattle(isK, all2);
    }

    /// <summary>
    /// Runs the same decode, parse and push steps as setFightData, but on a different payload. Any
    /// change to that pipeline has to be made in both methods.
    /// </summary>
    public static void setFightPirateData()
    {
        string str = "cwgLQUSwcgu5oRe3AQu0L6zlWHAnCg8uEwtbFHntdQoNGwgLAAGKHQgLbhe+KggMC+4cSOQLAAGkIggLrnnnfAgKDXgRC+1IqCMCCwA4lGoLAAGGpgoOfyYLADE8eRQLMd+tkDIJeBYL8FyAGHUKDRsICwABih0IC24XvioIDAvuHEjkCwABpCIICwA4lPw7MV9hC2v6iLF1Cg0bCAsAAYodCAtuF74qCAwLlPbnRAsAAaQiCAseRi3fMgl5IQwLmjeD1gt2qPlwMgoNrT7pmYjkuJ0LztE8YDIKDRsLAAGGqwoPKRYLrP/FkF91CwABslQNDAuZ/CnLCwABq4YIC4k8KLcyCwAxsBQIdQsAAbJUDgwLmfwpywsAAauGCAuJPCi3MgsAMbAUCHULAAGyVA8MC5n8KcsLAAGrhggLiTwotzILADGwFAh1CwABslQQDAuZ/CnLCwABq4YIC4k8KLcyCwAxsBQIdQsAAbJUEQwLmfwpywsAAauGFwuJPCi3NkCLgAAAAAAACwAxsBQNdQsAAbJUEgwLmfwpywsAAauGCAuJPCi3MgsAMbAUCHULAAGyVBMMC5n8KcsLAAGrhggLiTwotzILADGwFAh1CwABslQUDAuZ/CnLCwABq4YIC4k8KLcyCwAxsBQIdQsAAbJUFQwLmfwpywsAAauGCAuJPCi3MgsAMbAUCAsAAaQiGwtlVofQMgoNSRQKDgMWC4sQSecycCcKDy4NC1sUee11Cg0bCAsAAYodCAtuF74qCAwL7hxI5AsAAaQiCAuueed8DQoNeA4L7UioIwELADiUag4KDn8QCwAxPHkICzHfrZAyCXgbC/BcgBh1Cg0bDQsAAYodCAtuF74qDgwL7hxI5AsAAaQiDQsAOJT8TeWNgeWtl+mqt+mrhea1t+ebl+a4rwtr+oixdQoNGwgLAAGKHQgLbhe+KggMC5T250QLAAGkIggLHkYt3zIJeRgMC5o3g9YLdqj5cDIKDa0+5rW35YyqC87RPGAyCg0bCgMTCg8pDgus/8WQX3ULAAGyVA0MC5n8KcsLAAGrhggLiTwotzILADGwFAh1CwABslQODAuZ/CnLCwABq4YOC4k8KLc2QGQAAAAAAAALADGwFA11CwABslQPDAuZ/CnLCwABq4YIC4k8KLcyCwAxsBQIdQsAAbJUEAwLmfwpywsAAauGCAuJPCi3MgsAMbAUCHULAAGyVBEMC5n8KcsLAAGrhg4LiTwotzZAZAAAAAAAAAsAMbAUDXULAAGyVBIMC5n8KcsLAAGrhggLiTwotzILADGwFAh1CwABslQTDAuZ/CnLCwABq4YIC4k8KLcyCwAxsBQIdQsAAbJUFAwLmfwpywsAAauGCAuJPCi3MgsAMbAUCHULAAGyVBUMC5n8KcsLAAGrhggLiTwotzILADGwFAgLAAGkIg4LZVaH0DIKDUkOCg4DDQuLEEnnMg==";
        byte[] bytes = Convert.FromBase64String(str);
        MemoryStream input = new MemoryStream();
        input.Write(bytes, 0, bytes.Length);
        input.Position = 0;
        Hashtable ht = (Hashtable)B2InputStream.readObject(input);
        bool isK = (bool)ht[-1180624969];
        ArrayList list = (ArrayList)ht[-1271943963];
        ArrayList all2 = new NewList();
        foreach (Hashtable dicTmp in list)
        {
            SelraNex.XFleet item = SelraNex.XFleet.parse(dicTmp);
            String tmpTxt = NGUIPublic.ToJPString(item.mz);
            if (!string.IsNullOrEmpty(tmpTxt)) { item.mz = tmpTxt; }
            all2.Add(item);
        }
        SeaGlobal.GlobalMemoryVar.newDisp.onPushBattle(isK, all2);
    }

    /// <summary>
    /// Creates a single prop with quantity 1 and ids 1. Its type is looked up from DjlxEntity by a
    /// category name, and its effect is empty. The prop is pushed in through PropsEntity.sync.
    /// </summary>
    public static void setPropData()
    {
        SelraNex.NPropItem p = new SelraNex.NPropItem();
        p.str = XTexts.tid(2978);
        p.num = 1;
        p.id = 1;
        p.mz = XTexts.tid(2979);
        p.type = DjlxEntity.id("礼包");
        p.effect = string.Empty;
        p.userDjid = 1;
        PropsEntity.sync(new ArrayList() { p });
    }

    public static void delePropData()
    {
        // Takes whatever prop is first in PropsEntity, not necessarily the one setPropData made,
        // so at least one prop must exist. Instead of being removed, the prop has its count set to
        // 0 and is re-synced.
        SelraNex.NPropItem p = (SelraNex.NPropItem)PropsEntity.getAll()[0];
        p.num = 0;
        PropsEntity.sync(new ArrayList() { p });
    }

    public static void setYhZb(int nu)
    {
        // Writes straight to the player record, with no sync call, unlike the prop and voyage
        // methods.
        YhEntity.yh.zb = nu;
    }

    public static void setMarketData()
    {
        // Sets the player's currency to 700 before adding one market entry to MarketEntity.hots.
        // That entry is item 15 at a price of 100, with text ids 15 and 160.
        setYhJb(700);
        SelraNex.MarketItem item = new SelraNex.MarketItem();
        item.gold = 100;
        item.id = 15;
        item.mz = XTexts.tid(15);
        item.str = XTexts.tid(160);
        MarketEntity.hots.Add(item);
    }

    public static void setYhJb(int jb)
    {
        // Overwrites the value outright rather than adding to it. For example, setMarketData's
        // call always leaves it at 700.
        YhEntity.yh.jb = jb;
    }
}
