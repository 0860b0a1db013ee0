/*
 * Drives the market and gold-purchase screens by taps, against the local server. It covers the
 * tabs, buying with gold, a refused purchase, each channel's packages, the RMB-to-gold tiers, the
 * order pages, the card form sent over HTTP and the store confirm. Each scene case goes through
 * Run, which writes a small text table so prompts read as short words, signs in with the given
 * gold on the given channel, and restores the channel, the text path and the scene afterwards. The
 * server's data is read under a lock on Server.data because the server runs on its own thread.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using GameServer;
using PBS;
using SeaPublic;
using UnityEngine;
using Xunit;
using static Game;

// The market and the gold purchase screens, from sign-in, as the player taps them.
[Collection("Scene")]
public class MarketTests
{
    /// <summary>
    /// Grid is the first market cell's path without its last digit, so Grid + i names cell i. The
    /// other constants are the roots of the buy, payment, pay-type and card screens.
    /// </summary>
    const string Grid = "PanelMarket/parentGrid/cellItem00", Buy = "PanelMarketBuy/", Pay = "PanelPayment/", Type = "PanelPayType/", Card = "PanelPayMentSZF/";

    // Signs in with gold, on a channel, with a small text table; the test runs, then all is put back.
    static void Run(int gold, string channel, Action test)
    {
        // Each line is an id, a tab and a text. The game fills in ${nu} and ${msg}, so 'Max ${nu}'
        // shows as 'Max 2' when the cap is 2.
        string texts = Path.Combine(Path.GetTempPath(), "sea-texts-market.txt");
        File.WriteAllLines(texts, new[] { "1123\tShort", "1056\tNaN", "1058\tMin ${nu}", "1060\tMax ${nu}", "1077\tEmpty",
            "1170\tNoValue", "1171\tNoNumber", "1172\tNoPassword", "1173\tChecking", "1364\tUnpaid", "1179\tFailed ${msg}" });
        string oldTexts = XTexts.path, oldChannel = Config.Channel;
        XTexts.path = texts;
        // Cleared so that OpenMarket waits for content loaded after this sign-in, not content left
        // from an earlier case.
        MarketEntity.hadContent = false;
        try {
            Config.Channel = channel;
            // The fixture sets the player's gold (yh.jb) in the server's copy before the client
            // signs in.
            SignIn(p => p["yh"]["jb"] = gold);
            test();
        } finally {
            Config.Channel = oldChannel;
            XTexts.path = oldTexts;
            Leave();
        }
    }

    static void OpenMarket()
    {
        Click("PanelRunTail/ButtonMenuOther");
        Click("PanelMenuOther/ButtonMarket");
        // Both conditions must hold: the first cell is on screen and the market has its content.
        Until(() => Shown(Grid + "0") && MarketEntity.hadContent);
    }

    /// <summary>
    /// One frame after the tap lets the screen that the tap opens build before it is read.
    /// </summary>
    static void Cell(int i) { Click(Grid + i + "/buttonBuy"); FrameLoop.Step(0.05f); }

    static string Toast() { return Text("PanelToast/LabelMsg"); }

    /// <summary>
    /// The lock keeps the server's thread from changing the orders array while it is counted.
    /// </summary>
    static int Orders() { lock (Server.data) return ((JsonArray)Server.data["orders"]).Count; }

    [Fact]
    public void MarketAsksOnceListsItsTabsAndBuyOpensByGold()
    {
        Run(1000, "system", () => {
            JsonNode others;
            // The server's 'others' goods are set aside while the tabs are checked, and put back
            // before the charge prompt is tried.
            lock (Server.data) { others = Server.data["market"]["others"]; Server.data["market"]["others"] = new JsonArray(); }
            OpenMarket();
            Assert.Equal("Speed-up", Text(Grid + "0/szName"));
            Assert.Equal("400", Text(Grid + "1/szGold"));
            Assert.Equal("1000", Text("PanelMarket/lbUserGold"));
            Assert.True(GameObject.Find("PanelMarket/panelTab/Tab1").GetComponent<UICheckbox>().isChecked);
            string[] firsts = { "Captain card", "Treasure chest", null };
            // Tab t expects firsts[t - 2]. Each of these tabs lists at most one good here, so cell
            // 1 never shows.
            for (int tab = 2; tab <= 4; tab++) {
                Click("PanelMarket/panelTab/Tab" + tab);
                FrameLoop.Step(0.05f);
                // The last tab has no goods: it lists none.
                Assert.Equal(firsts[tab - 2], Shown(Grid + "0") ? Text(Grid + "0/szName") : null);
                Assert.False(Shown(Grid + "1"));
            }
            lock (Server.data) Server.data["market"]["others"] = others;
            Click("PanelMarket/panelTab/Tab3");
            // This good opens the charge prompt, whose text 1123 reads 'Short' from the table, not
            // the buy screen.
            Cell(0);
            Assert.Equal("Short", Text("PanelCharge/LabelMsg"));
            Click("PanelCharge/ButtonClose");
            Click("PanelMarket/panelTab/Tab1");
            FrameLoop.Step(0.05f);
            // Cell 1 of the first tab is the shield priced at 400, as the szGold check above
            // shows, and it opens the buy screen.
            Cell(1);
            Assert.Equal("Shield", Text(Buy + "LabelGoodName"));
            Click(Buy + "ButtonClose");

            // Reopened, the market shows what it has: the server is not asked again.
            lock (Server.data) Server.data["market"]["hots"][0]["mz"] = "Renamed";
            Click("PanelMarket/ButtonClose");
            FrameLoop.Step(0.05f);
            Click("PanelRunTail/ButtonMenuOther");
            Click("PanelMenuOther/ButtonMarket");
            // Ten frames give a new request time to come back, so 'Renamed' would show if the
            // market had asked the server again.
            for (int i = 0; i < 10; i++) FrameLoop.Step(0.05f);
            lock (Server.data) Server.data["market"]["hots"][0]["mz"] = "Speed-up";
            Assert.Equal("Speed-up", Text(Grid + "0/szName"));
        });
    }

    [Fact]
    public void BuyKeepsTheQuantityInBoundsAndTheServerTakesTheGold()
    {
        Run(1000, "system", () => {
            OpenMarket();
            Cell(1);
            // With 1000 gold and a price of 400 the cap is 2, because 1000 / 400 = 2.5 is rounded
            // down.
            Assert.Equal("1/2", Text(Buy + "LabelMaxNum"));
            // Dragging the slider far to the right takes it to the cap, 2, for 2 × 400 = 800 gold.
            Drag(Buy + "SliderGoodsNu", 100, 0);
            FrameLoop.Step(0.05f);
            Assert.Equal("2/2", Text(Buy + "LabelMaxNum"));
            Assert.Equal("800", Text(Buy + "LabelTotleGold"));
            // Add at the cap leaves 2. Two reduces go 2 → 1 → 1, so the count stays at least 1.
            Click(Buy + "ButtonAdd");
            Assert.Equal("2", GameObject.Find(Buy + "InputNumber").GetComponent<UIInput>().text);
            Click(Buy + "ButtonReduce");
            Click(Buy + "ButtonReduce");
            Assert.Equal("1/2", Text(Buy + "LabelMaxNum"));
            UIInput number = GameObject.Find(Buy + "InputNumber").GetComponent<UIInput>();
            // Submitting text that is not a number puts back 1. Submitting 9, which is above the
            // cap, is cut to 2.
            number.text = "x";
            GameObject.Find("PanelMarketBuy").SendMessage("OnSubmit");
            Assert.Equal("1", number.text);
            number.text = "9";
            GameObject.Find("PanelMarketBuy").SendMessage("OnSubmit");
            Assert.Equal("2/2", Text(Buy + "LabelMaxNum"));
            // Without a submit the Buy button checks the field itself. Above the cap, below 1 and
            // not a number give texts 1060, 1058 and 1056, with ${nu} filled in.
            foreach (string[] bad in new[] { new[] { "3", "Max 2" }, new[] { "0", "Min 1" }, new[] { "two", "NaN" } }) {
                number.text = bad[0];
                Click(Buy + "ButtonBuy");
                Assert.Equal(bad[1], Toast());
            }
            number.text = "2";
            Click(Buy + "ButtonBuy");
            // Two shields at 400 leave 1000 - 800 = 200. The screen label, the head bar and the
            // server's own record must all agree.
            Until(() => !Shown("NGUIGlobalRun/PanelMarketBuy"));
            Assert.Equal("200", Text("PanelMarket/lbUserGold"));
            Assert.Equal("200", Text("PanelRunHead/LJB"));
            lock (Server.data) Assert.Equal(200, (int)Server.player["yh"]["jb"]);
        });
    }

    [Fact]
    public void APurchaseTheServerRefusesShowsItsReasonInTheChargePrompt()
    {
        Run(1000, "system", () => {
            OpenMarket();
            Cell(1);
            // The server's gold is cut to 300 after the screen was built with 1000, so the server
            // refuses the buy. Its reason then shows in the charge prompt.
            lock (Server.data) Server.player["yh"]["jb"] = 300;
            Click(Buy + "ButtonBuy");
            Until(() => Shown("NGUIGlobalRun/PanelCharge"));
            Assert.Equal("not enough gold", Text("PanelCharge/LabelMsg"));
            Click("PanelCharge/ButtonCharge");
            Assert.True(Shown("NGUIGlobalRun/PanelPayment"));
            // The refused purchase leaves the server's gold at 300.
            lock (Server.data) Assert.Equal(300, (int)Server.player["yh"]["jb"]);
        });
    }

    static void OpenPayment()
    {
        OpenMarket();
        Click("PanelMarket/ButtonRecharge");
        Assert.True(Shown("NGUIGlobalRun/PanelPayment"));
    }

    /// <summary>
    /// Types an amount into the other-amount field and taps its buy button, which is how these
    /// cases reach the pay-type screen.
    /// </summary>
    static void OtherAmount(string rmb)
    {
        GameObject.Find(Pay + "InputOtherRMB").GetComponent<UIInput>().text = rmb;
        Click(Pay + "ButtonBuyOther");
    }

    [Fact]
    public void PaymentListsTheChannelsPackagesAndChecksAnotherAmount()
    {
        Run(1000, "system", () => {
            OpenPayment();
            // On the 'system' channel the second package costs 30 with 30 extra. The first has no
            // extra, and there is no fourth cell.
            Assert.Equal("30", Text(Pay + "PanelGoods/Goods1/LabelPrice"));
            Assert.Equal("+30", Text(Pay + "PanelGoods/Goods1/LabelPresent"));
            Assert.False(Shown(Pay + "PanelGoods/Goods0/LabelPresent") || Shown(Pay + "PanelGoods/Goods3"));
            // On this channel the first package ends in an alert, which is closed before the other
            // amount is tried.
            Click(Pay + "PanelGoods/Goods0");
            Until(() => Shown("PanelAlert/ButtonOK"));
            Click("PanelAlert/ButtonOK");
            // On a phone the amount comes from the keyboard as it is typed.
            RuntimePlatform platform = Application.platform;
            // The platform is switched only for the tap, so the field opens the on-screen
            // keyboard. The keyboard's text is then set and marked done as if typed.
            Application.platform = RuntimePlatform.Android;
            Click(Pay + "InputOtherRMB");
            Application.platform = platform;
            TouchScreenKeyboard.last.text = "30";
            TouchScreenKeyboard.last.done = true;
            FrameLoop.Step(0.05f);
            // 30 RMB at 105 gold per RMB gives 3150 gold, as the label shows.
            Assert.Equal("3150金币", Text(Pay + "LabelBuyOtherGood"));
            OtherAmount("");
            Assert.Equal("Empty", Toast());
            OtherAmount("3x");
            Assert.Equal("NaN", Toast());
            OtherAmount("30");
            // The pay-type screen splits the 3150 into a base of 3000 and 150 given, and shows the
            // price with two decimals.
            Assert.Equal("3000(赠150)", Text(Type + "LabelBuyCountE"));
            Assert.Equal("30.00", Text(Type + "LabelMoneyE"));
        });
    }

    [Fact]
    public void RmbToGoldRisesByItsTiers()
    {
        // The expected values fit rates of 100 gold per RMB below 29, 105 from 29, 108 from 50,
        // 112 from 100 and 120 from 500. For example 49 × 105 = 5145 and 99 × 108 = 10692.
        Assert.Equal(new[] { 0, 2800, 3045, 5145, 5400, 10692, 11200, 55888, 60000 },
            Array.ConvertAll(new[] { 0, 28, 29, 49, 50, 99, 100, 499, 500 }, r => NPanelPayment.rmbToGold(r)));
    }

    [Fact]
    public void ChannelPaymentsCreateAnOrderForTheSdkAndCreditNothing()
    {
        // On mob.mm the tap makes one server order and then fails with text 1179, its ${msg}
        // filled from the reply.
        Run(1000, "mob.mm", () => {
            OpenPayment();
            Assert.Equal("6", Text(Pay + "PanelGoods/Goods0/LabelPrice"));
            int orders = Orders();
            Click(Pay + "PanelGoods/Goods0");
            Until(() => Shown("PanelToast") && Toast() == "Failed unpaid 30000901 x1");
            Assert.Equal(orders + 1, Orders());
        });
        RuntimePlatform platform = Application.platform;
        // The lj run needs the Android platform and the LJ channel flag. Both are put back in
        // finally even if the run fails.
        Application.platform = RuntimePlatform.Android;
        LocalDataService.IsLJChannel = true;
        try {
            Run(1000, "lj", () => {
                OpenPayment();
                int orders = Orders();
                Click(Pay + "PanelGoods/Goods0");
                Until(() => Orders() == orders + 1);
                // The order is made, but the gold stays 1000 because nothing is credited on the
                // client.
                Assert.Equal(1000, YhEntity.gold());
            });
        } finally {
            LocalDataService.IsLJChannel = false;
            Application.platform = platform;
        }
    }

    [Fact]
    public void PayTypeCreatesTheOrderAndListsTheOrdersPageByPage()
    {
        Run(1000, "system", () => {
            OpenPayment();
            int orders = Orders();
            // Makes 7 RMB orders until the server holds 11, so at 10 rows a page the list needs a
            // second page.
            for (int i = orders; i < 11; i++) {
                OtherAmount("7");
                Click(Type + "PanelZFB");
                Until(() => !Shown("NGUIGlobalRun/PanelPayType"));
            }
            OtherAmount("7");
            // 7 RMB is below the first tier, so it buys 7 × 100 = 700 gold with no extra.
            Assert.Equal("700", Text(Type + "LabelBuyCountE"));
            Click(Type + "PanelType/Tab1");
            // Row 009 on screen means the first page holds its full ten rows.
            Until(() => Shown(Type + "parentOfCell/prefPaymentOrder009"));
            Assert.Equal("Unpaid", Text(Type + "parentOfCell/prefPaymentOrder000/LabelStatus"));
            // The newest order comes first, so row 0's number equals the order count.
            Assert.Equal(Orders().ToString(), Text(Type + "parentOfCell/prefPaymentOrder000/LabelOrderNumber"));
            Assert.False(Shown(Type + "ButtonPre"));
            Click(Type + "ButtonNext");
            // The page count is the order count divided by 10, rounded up: 11 orders give (11 + 9)
            // / 10 = 2.
            Until(() => Text(Type + "LabelPageCount") == "2/" + ((Orders() + 9) / 10));
            // Page 2 starts ten orders further down, at number count - 10.
            Assert.Equal((Orders() - 10).ToString(), Text(Type + "parentOfCell/prefPaymentOrder000/LabelOrderNumber"));
            Assert.True(Shown(Type + "ButtonPre"));
            // The other tab (the closed orders) starts at its first page.
            lock (Server.data) foreach (JsonNode o in (JsonArray)Server.data["orders"]) o["stat"] = -1;
            Click(Type + "PanelType/Tab2");
            Until(() => Text(Type + "LabelPageCount") == "1/" + ((Orders() + 9) / 10));
            Assert.Equal(Orders().ToString(), Text(Type + "parentOfCell/prefPaymentOrder000/LabelOrderNumber"));
            lock (Server.data) foreach (JsonNode o in (JsonArray)Server.data["orders"]) o["stat"] = 0;
        });
    }

    [Fact]
    public void CardPaymentWarnsForEachMissingFieldThenSendsTheFormAndCloses()
    {
        // A one-shot listener on a free loopback port receives the card payment request. The task
        // reads the first line it gets, which is the request line.
        TcpListener pay = new TcpListener(IPAddress.Loopback, 0);
        pay.Start();
        Task<string> got = Task.Run(() => new StreamReader(pay.AcceptTcpClient().GetStream()).ReadLine());
        string oldUrl = Config.payment_url_selfUI;
        // The URL already has a query, so the form fields are expected to follow it joined with &.
        Config.payment_url_selfUI = "http://127.0.0.1:" + ((IPEndPoint)pay.LocalEndpoint).Port + "/pay?v=1";
        try {
            Run(1000, "system", () => {
                OpenPayment();
                OtherAmount("30");
                Click(Type + "PanelSZX");
                Until(() => Shown("NGUIGlobalRun/PanelPayMentSZF"));
                Assert.Equal(Orders().ToString(), Text(Card + "LabelOrderV"));
                Click(Card + "PanelTab/Tab2");
                // Tab2 offers no card value 010.
                Assert.False(Shown(Card + "cardGrid/010"));
                // Each OK tap with a field still empty gives that field's prompt, in order: value,
                // number, password.
                Click(Card + "ButtonOK");
                Assert.Equal("NoValue", Toast());
                Click(Card + "cardGrid/050");
                Click(Card + "ButtonOK");
                Assert.Equal("NoNumber", Toast());
                GameObject.Find(Card + "InputCardNumberV").GetComponent<UIInput>().text = "1234";
                Click(Card + "ButtonOK");
                Assert.Equal("NoPassword", Toast());
                // The & in the password is sent percent-encoded as %26, as the expected request
                // line shows.
                GameObject.Find(Card + "InputCardMimaV").GetComponent<UIInput>().text = "9&8";
                Click(Card + "ButtonOK");
                Until(() => Shown("PanelAlert") && Text("PanelAlert/LabelMsg") == "Checking");
                // The form closes once the request is sent. The listener must have read that
                // request within 10 s.
                Until(() => !Shown("NGUIGlobalRun/PanelPayMentSZF"));
                Assert.True(got.Wait(10000));
                // account is the nick signed in with, amount is the 30 typed, billno is the newest
                // order number and cardmoney is the 50 card tapped.
                Assert.Equal("GET /pay?v=1&gameid=" + Config.gameID + "&account=Drake&amount=30&paytype=9&billno=" + Orders() + "&cardtype=1&cardmoney=50&cardnum=1234&cardpwd=9%268 HTTP/1.1", got.Result);
            });
        } finally {
            Config.payment_url_selfUI = oldUrl;
            pay.Stop();
        }
    }

    [Fact]
    public void StoreConfirmKeepsAtLeastOneAndTheServerRefusesTheUnpaidCharge()
    {
        // On the google channel the second package opens the store confirm, which names its gold
        // and its extra.
        Run(1000, "google", () => {
            OpenPayment();
            Click(Pay + "PanelGoods/Goods1");
            Assert.Equal("300[ff0000](赠30)[-]", Text("PanelIAPConfirm/LabelGoodName"));
            // Cut at 1 stays at 1, because the count never goes below one.
            Click("PanelIAPConfirm/ButtonCut");
            Assert.Equal("1", Text("PanelIAPConfirm/LabelGoodNums"));
            Click("PanelIAPConfirm/ButtonAdd");
            Assert.Equal("2", Text("PanelIAPConfirm/LabelGoodNums"));
            // The server refuses the charge as unpaid, so the gold stays 1000.
            Click("PanelIAPConfirm/ButtonOK");
            Until(() => Shown("PanelAlert") && Text("PanelAlert/LabelMsg") == "unpaid");
            Assert.Equal(1000, YhEntity.gold());
        });
    }
}
