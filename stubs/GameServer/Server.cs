// Stand-in for the gate and game servers: two TCP listeners on 127.0.0.1 answering the game's login chain and lists.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace GameServer
{
    public static class Codes
    {
        // Gate.
        public const int LOGIN = 10003, PHONE_CODE = 10005, CLOSE_GATE = 10011, BIND_PHONE = 10014, BIND_USER = 10015;
        public const int HEART = 65001;
        // Game server. CITY_INFO is MessageHeader.MAIN_GETCITY, ACTIVITY is MAIN_ACTIVITYSTATE (NetworkManager.GetMainActive).
        public const int UNIT_LIST = 12000, RECOVER_LIST = 12006, UNIT_UPLIST = 12008, BAG_LIST = 14000;
        public const int CLUB_INFO = 15000, CITY_INFO = 15001, CLUB_CREATE = 15003, GUIDE_STEP = 15004, CLOSE_SERVER = 15005;
        public const int RECRUIT_LIST = 15027, CLUB_CREATE_SDK = 15031, TASK_LIST = 19000, ACTIVITY = 20002, ACTIVE_BAG = 20013;
        public const int AIR_LIST = 13007;
        public const int UNION_MYINFO = 23024, UNION_MAPS = 23028, AIR_OFFICIALS = 23031, AIR_SHOP_BUYS = 23032;
    }

    public partial class Server : IDisposable
    {
        class Conn { public TcpClient Tcp; public NetworkStream Stream; public bool Gate; public Player Player; }

        readonly TcpListener gate, game;
        readonly List<Conn> conns = new List<Conn>();
        readonly Dictionary<int, Queue<byte[]>> queued = new Dictionary<int, Queue<byte[]>>();
        readonly List<int> received = new List<int>();
        readonly Dictionary<int, byte[]> bodies = new Dictionary<int, byte[]>();
        readonly object sync = new object();
        readonly Random rnd = new Random();
        int nextAccount = 1000, nextClub = 10000;
        uint nextUnit = 1;

        public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
        public readonly Dictionary<string, string> PhoneCodes = new Dictionary<string, string>();
        // A new club's units, items and main tasks (model ids of the game's data tables).
        public int[] StartUnits = { 101, 102, 105, 106 };
        public List<Item> StartItems = new List<Item>
        {
            new Item { Id = 1, ModelId = 1001, Category = 1 }, new Item { Id = 2, ModelId = 2001, Category = 2 },
            new Item { Id = 3, ModelId = 3001, Category = 3, Num = 5 }, new Item { Id = 4, ModelId = 3004, Category = 8, Num = 2 },
        };
        public int[] StartTasks = { 1 };
        public int GatePort, ServerPort;

        public Server(int gatePort = 28001, int serverPort = 28002)
        {
            gate = Listen(gatePort, true, out GatePort);
            game = Listen(serverPort, false, out ServerPort);
        }

        public static int Now() { return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }

        // The next message with this code is answered with the payload instead of the server's own reply.
        public void Queue(int code, Action<Writer> reply) { var w = new Writer(); reply(w); Queue(code, w.Payload()); }
        public void Queue(int code, byte[] payload)
        {
            lock (sync) { if (!queued.ContainsKey(code)) queued[code] = new Queue<byte[]>(); queued[code].Enqueue(payload); }
        }

        // Codes the clients sent, in arrival order.
        public List<int> Received { get { lock (sync) return new List<int>(received); } }

        // The body (after the code) of the last message with this code, or null.
        public byte[] Body(int code) { lock (sync) return bodies.TryGetValue(code, out var b) ? b : null; }

        // Closes the game-server connections, as a server restart would.
        public void Drop()
        {
            lock (sync) foreach (var c in conns.ToArray()) if (!c.Gate) c.Tcp.Close();
        }

        public void Dispose()
        {
            gate.Stop(); game.Stop();
            lock (sync) foreach (var c in conns.ToArray()) c.Tcp.Close();
        }

        TcpListener Listen(int port, bool isGate, out int bound)
        {
            var l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            bound = ((IPEndPoint)l.LocalEndpoint).Port;
            Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient t;
                    try { t = await l.AcceptTcpClientAsync(); } catch (Exception) { return; }
                    var c = new Conn { Tcp = t, Stream = t.GetStream(), Gate = isGate };
                    lock (sync) conns.Add(c);
                    _ = Task.Run(() => Serve(c));
                }
            });
            return l;
        }

        async Task Serve(Conn c)
        {
            var head = new byte[2];
            try
            {
                while (true)
                {
                    await c.Stream.ReadExactlyAsync(head);
                    var body = new byte[(head[0] | head[1] << 8) - 2];
                    await c.Stream.ReadExactlyAsync(body);
                    int code = body[0] | body[1] << 8;
                    var r = new Reader(body[2..]);
                    byte[] reply = null;
                    lock (sync)
                    {
                        received.Add(code);
                        bodies[code] = body[2..];
                        if (queued.TryGetValue(code, out var q) && q.Count > 0) reply = q.Dequeue();
                        else { var w = Handle(c, code, r); if (w != null) reply = w.Payload(); }
                    }
                    if (reply != null) c.Stream.Write(Writer.Frame(code, reply));
                }
            }
            catch (Exception) { }
            finally { lock (sync) conns.Remove(c); c.Tcp.Close(); }
        }

        Writer Handle(Conn c, int code, Reader r)
        {
            var w = new Writer();
            Player p = c.Player;
            switch (code)
            {
                case Codes.HEART: return w;
                case Codes.LOGIN: return Login(r.String(), r.String(), w);
                case Codes.PHONE_CODE:
                {
                    string phone = r.String();
                    if (phone.Length != 11 || !long.TryParse(phone, out _)) return w.Byte(1);
                    PhoneCodes[phone] = rnd.Next(100000, 1000000).ToString();
                    return w.Byte(0);
                }
                case Codes.BIND_PHONE:
                {
                    string phone = r.String(), pw = r.String(), sms = r.String(); r.String();
                    var a = ById(r.Int());
                    if (pw == "") return w.Byte(3);
                    if (!PhoneCodes.TryGetValue(phone, out var sent)) return w.Byte(5);
                    if (sent != sms) return w.Byte(6);
                    if (Accounts.ContainsKey(phone)) return w.Byte(7);
                    if (a == null) return w.Byte(8);
                    if (a.Phone != null) return w.Byte(10);
                    a.Phone = phone; a.Password = pw; Accounts[phone] = a;
                    return w.Byte(0);
                }
                case Codes.BIND_USER:
                {
                    string name = r.String(), pw = r.String(), pw2 = r.String(); r.String();
                    var a = ById(r.Int());
                    if (name == "") return w.Byte(2);
                    if (Accounts.ContainsKey(name)) return w.Byte(1);
                    if (pw == "") return w.Byte(3);
                    if (pw2 == "") return w.Byte(6);
                    if (pw != pw2) return w.Byte(8);
                    if (a == null) return w.Byte(9);
                    a.Password = pw; Accounts[name] = a;
                    return w.Byte(0);
                }
                case Codes.CLUB_CREATE:
                case Codes.CLUB_CREATE_SDK:
                {
                    int id = r.Int(), time = r.Int();
                    string token = r.String();
                    var a = ById(id);
                    if (code == Codes.CLUB_CREATE_SDK && a == null && token != "")
                    {
                        // The channel SDK signed the account in; the stand-in takes its token as given.
                        a = new Account { Id = id, Name = "sdk" + id, Token = token, LoginTime = time };
                        Accounts[a.Name] = a;
                    }
                    if (a == null || a.Token != token || (code == Codes.CLUB_CREATE && a.LoginTime != time)) return w.Byte(1);
                    bool created = a.Player == null;
                    if (created) a.Player = NewPlayer(a);
                    a.Player.LoginTime = time;
                    c.Player = a.Player;
                    w.Byte(0).UInt(a.Player.ClubId).Short(a.Player.GuideStep);
                    return code == Codes.CLUB_CREATE_SDK ? w.Byte((byte)(created ? 1 : 0)) : w;
                }
                case Codes.CLOSE_GATE:
                case Codes.CLOSE_SERVER:
                    return null;
            }
            // Not logged in on this connection: each reply's "not logged in" result.
            if (p == null)
            {
                if (code == Codes.UNIT_LIST) return w.Byte(0);
                if (code == Codes.BAG_LIST) return w.Int(0).UShort(0);
                return w.Byte(code == Codes.UNION_MYINFO || code == Codes.UNION_MAPS || code == Codes.UNIT_UPLIST ? (byte)2 : (byte)1);
            }
            if (IsMatch(code)) return Match(p, code, r, w);
            switch (code)
            {
                case Codes.CLUB_INFO:
                {
                    var q = ByClub(r.UInt());
                    if (q == null) return w.Byte(1);
                    q.Write(w.Byte(0));
                    return w;
                }
                case Codes.CITY_INFO:
                {
                    uint id = r.UInt();
                    var q = id == 0 ? p : ByClub(id);
                    if (q == null) return w.Byte(2);
                    q.City.Write(w.Byte(0));
                    return w;
                }
                case Codes.UNIT_LIST:
                {
                    var q = ByClub(r.UInt()) ?? p;
                    w.Byte((byte)q.Units.Count);
                    foreach (var u in q.Units) u.Write(w);
                    return w;
                }
                case Codes.BAG_LIST:
                {
                    // Every item is sent whatever the category; the client keeps the lists it asked for.
                    w.Int((int)p.ClubId).UShort((ushort)p.Items.Count);
                    foreach (var i in p.Items) i.Write(w);
                    return w;
                }
                case 16003: // MessageHeader.Wooden_card: the player's items as the wooden carts' cards.
                    w.Byte(0).UShort((ushort)p.Items.Count);
                    foreach (var i in p.Items) i.Write(w);
                    return w;
                case Codes.TASK_LIST:
                    w.Byte(0).Short((short)p.Tasks.Count);
                    foreach (var t in p.Tasks) t.Write(w);
                    return w;
                case Codes.GUIDE_STEP:
                    p.GuideStep = r.Short();
                    return w.Byte(0).Short(p.GuideStep);
                case Codes.ACTIVITY:
                    w.Byte(0).Byte(p.Reward7).Byte(p.FirstReward).Byte(p.OnReward);
                    return p.OnReward <= 1 ? w.Int(p.OnRewardTime) : w;
                case Codes.UNION_MYINFO:
                    // Not in a union: union id 0.
                    return w.Byte(0).UInt(p.ClubId).String("").Int(0).Int(0).Byte(0).Byte(0).Short(0).Int(0).Short(0)
                        .Int(0).Int(0).Int(0).Int(0).Byte(0).String("").String("");
                case Codes.AIR_LIST:
                    // MapAirClass.SetValue order: id, air id, cities crossed, prestige.
                    w.Byte(0).Short((short)p.AirPrestige.Count);
                    foreach (var a in p.AirPrestige) w.Int(a.Key).Byte(a.Key).Byte(0).Int(a.Value);
                    return w;
                case Codes.RECOVER_LIST:
                case Codes.UNIT_UPLIST:
                case Codes.RECRUIT_LIST:
                case Codes.ACTIVE_BAG:
                case Codes.UNION_MAPS:
                case Codes.AIR_OFFICIALS:
                case Codes.AIR_SHOP_BUYS:
                    return w.Byte(0).Short(0);
            }
            return null;
        }

        Writer Login(string name, string pw, Writer w)
        {
            if (name == "") return w.Byte(2);
            if (pw == "") return w.Byte(3);
            if (!Accounts.TryGetValue(name, out var a))
            {
                // The first login with a new name registers it.
                a = new Account { Id = ++nextAccount, Name = name, Password = pw };
                Accounts[name] = a;
            }
            if (a.Password != pw) return w.Byte(6);
            a.Token = Guid.NewGuid().ToString("N");
            a.LoginTime = Now();
            return w.Byte(0).Int(a.Id).String(a.Token).Int(a.LoginTime);
        }

        Player NewPlayer(Account a)
        {
            var p = new Player { ClubId = (uint)++nextClub, AccountId = a.Id, CreateTime = Now() };
            foreach (int m in StartUnits) p.Units.Add(new Unit { Id = nextUnit++, ModelId = m });
            foreach (var i in StartItems) p.Items.Add(new Item { Id = i.Id, ModelId = i.ModelId, Category = i.Category, Lvl = i.Lvl, Num = i.Num });
            foreach (int m in StartTasks) p.Tasks.Add(new TaskRec { Id = m, ModelId = m });
            return p;
        }

        Account ById(int id) { foreach (var a in Accounts.Values) if (a.Id == id) return a; return null; }
        Player ByClub(uint id) { foreach (var a in Accounts.Values) if (a.Player != null && a.Player.ClubId == id) return a.Player; return null; }
    }
}
