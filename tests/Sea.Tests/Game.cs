using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using System.Threading;
using GameServer;
using Net;
using SeaGlobal;
using SeaPublic;
using UnityEngine;
using Xunit;

// The game as the player runs it, for the scene tests: the scene, the frames, the server stand-in
// on a free port, and the player's taps (paths as GameObject.Find takes them).
static class Game
{
    public static void Until(Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done() && watch.Elapsed.TotalSeconds < 15) {
            FrameLoop.Step(0.05f);
            Thread.Sleep(10);
        }
        Assert.True(done());
    }

    public static bool Shown(string path) { return GameObject.Find(path) != null; }

    public static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }

    // A tap, as the player sends it: pressed, released, clicked.
    public static void Click(string path)
    {
        GameObject go = GameObject.Find(path);
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    public static void Drag(string path, float dx, float dy)
    {
        GameObject go = GameObject.Find(path);
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnDrag", new Vector2(dx, dy), SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
    }

    // A push of the server, as it sends one: the fields (JSON, as in player.json, ' for ") under the push's name.
    public static void Push(string name, string json)
    {
        NewMap msg = (NewMap)Server.toB2(JsonNode.Parse(json.Replace('\'', '"')));
        msg[0] = USocket.key(name);
        CallOceanImp.dispatch(msg);
    }

    static int serverPort;
    static JsonNode player;

    static int FreePort()
    {
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        return port;
    }

    // The server stand-in, started once for the run; the game's settings point at it.
    public static void ServerUp()
    {
        if (serverPort == 0) {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "GameServer", "player.json"))) dir = Path.GetDirectoryName(dir);
            string data = Path.Combine(dir, "stubs", "GameServer", "player.json");
            Config.port = FreePort();
            new Thread(() => Server.Main(new[] { "--data", data })) { IsBackground = true }.Start();
            SpinWait.SpinUntil(() => Server.host != null, 10000);
            serverPort = Config.port;
            // The tests send the pushes themselves (Push): none comes by time.
            lock (Server.data) {
                Server.data["pushes"] = new JsonArray();
                player = Server.player.DeepClone();
            }
        }
        Config.port = serverPort;
    }

    // A new player on this machine: the scene anew, no saved account, no server at the settings' port.
    public static void NewStart()
    {
        Leave();
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "sea-prefs-" + Guid.NewGuid().ToString("N") + ".json");
        Config.host = "127.0.0.1";
        Config.port = FreePort();
        Player.Scene.Build();
    }

    // From the server list: registers nick and signs in, into the port state.
    public static void Register(string nick)
    {
        Until(() => Shown("PanelLoginServers/GridServers/ServerCell000"));
        Click("PanelLoginServers/ButtonEnter");
        Until(() => Shown("PanelRegistStep1"));
        GameObject.Find("PanelRegistStep1/InputNick").GetComponent<UIInput>().text = nick;
        Click("PanelRegistStep1/ButtonNext");
        Until(() => Shown("PanelRegistStep2"));
        Click("PanelRegistStep2/ButtonOK");
        Until(() => GlobalMemoryVar.curStatus is SRun);
    }

    // Signs a new player in, into the port, with the server's player as player.json has it (then
    // changed by fixture), and closes the notices that open there (none in the novice guide).
    public static void SignIn(Action<JsonNode> fixture = null, bool notices = true)
    {
        NewStart();
        ServerUp();
        lock (Server.data) {
            Server.data["player"] = player.DeepClone();
            fixture?.Invoke(Server.player);
        }
        Register("Drake");
        if (!notices) return;
        // Notices a former test's port asked for come before; these come 2 s after the port opens.
        Stopwatch inPort = Stopwatch.StartNew();
        Until(() => inPort.Elapsed.TotalSeconds > 2.5 && Shown("PanelNotification/ButtonClose"));
        while (Main.topPanel() != null) Click("PanelNotification/ButtonClose");
        Until(() => !Shown("NGUIGlobalRun/PanelNotification"));
    }

    // Answers the confirm that opens with OK, and waits until it has gone.
    public static void Confirm()
    {
        Until(() => Shown("PanelConfirm/ButtonOK"));
        Click("PanelConfirm/ButtonOK");
        Until(() => !Shown("PanelConfirm"));
    }

    // The player quits: without the game's API the heartbeat stops, and no screen stays open.
    public static void Leave()
    {
        GlobalMemoryVar.newDisp = null;
        if (GlobalMemoryVar.seasocket != null) GlobalMemoryVar.seasocket.close();
        if (GlobalMemoryVar.serversocket != null) GlobalMemoryVar.serversocket.close();
        Main.hideAllPanels();
        foreach (GameObject root in FrameLoop.Roots) UnityEngine.Object.Destroy(root);
        FrameLoop.Step(0);
        // No state is left for the next start to find.
        GlobalMemoryVar.curStatus = null;
        GlobalMemoryVar.sRun = null;
        GlobalControlVar.isTaskGuide = GlobalControlVar.isNoviceGuide = false;
    }
}
