// Stand-in for the channel SDK (sign-in, payment, analytics, crash reports): sign-in answers with
// this device's channel account, an account switch with the next one, each answer on a later frame;
// payment answers failed (unpaid) unless a test sets the channel's answer.
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace game
{
    public class GameParam
    {
        public readonly object value;
        public GameParam(int value) { this.value = value; }
        public GameParam(string value) { this.value = value; }
        public GameParam(Dictionary<string, string> value) { this.value = value; }
    }

    public static class GameUtil
    {
        public static Dictionary<string, string> stringToDictionary(string msg)
        {
            return JsonSerializer.Deserialize<Dictionary<string, string>>(msg);
        }

        // A callback as the SDK sends it to the listener's method, on a later frame: {"code":"..","msg":".."}.
        internal static void Send(MonoBehaviour listener, string method, int code, string msg)
        {
            if (listener != null)
                listener.StartCoroutine(Later());
            IEnumerator Later()
            {
                yield return null;
                listener.SendMessage(method, JsonSerializer.Serialize(new Dictionary<string, string> { { "code", code.ToString() }, { "msg", msg } }));
            }
        }
    }

    public class Game
    {
        static Game instance;
        public static Game getInstance() { return instance ?? (instance = new Game()); }
        public bool inited;
        public void init(string appKey, string appSecret, string privateKey, string oauthLoginServer) { inited = true; }
        public string getChannelId() { return "0"; }
        public void release() { inited = false; }
    }

    public class GameUser
    {
        static GameUser instance;
        public static GameUser getInstance() { return instance ?? (instance = new GameUser()); }
        MonoBehaviour listener;
        string method;
        string userID = string.Empty;
        // The channel's answer to a login, "account id,token,login time": this device's account; null fails (code 5).
        public string loginAnswer = Answer((SystemInfo.deviceUniqueIdentifier.GetHashCode() & 0xFFFFF) + 1);
        static string Answer(int accountId) { return accountId + "," + System.Guid.NewGuid().ToString("N") + "," + System.DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
        public void setListener(MonoBehaviour listener, string method) { this.listener = listener; this.method = method; }
        public bool isLogined() { return userID != string.Empty; }
        public string getUserID() { return userID; }
        public bool isFunctionSupported(string functionName) { return functionName == "logout" || functionName == "accountSwitch"; }

        public void login(Dictionary<string, string> info)
        {
            if (loginAnswer == null) { GameUtil.Send(listener, method, 5, "login failed"); return; }
            userID = loginAnswer.Split(',')[0];
            GameUtil.Send(listener, method, 2, loginAnswer);
        }

        public void callFuncWithParam(string functionName, GameParam param)
        {
            // A switch signs in the device's next account (code 15).
            if (functionName == "accountSwitch")
            {
                loginAnswer = Answer(int.Parse(loginAnswer.Split(',')[0]) + 1);
                userID = loginAnswer.Split(',')[0];
                GameUtil.Send(listener, method, 15, loginAnswer);
            }
            if (functionName != "logout") return;
            userID = string.Empty;
            GameUtil.Send(listener, method, 7, "logout");
        }
    }

    public class GameIAP
    {
        static GameIAP instance;
        public static GameIAP getInstance() { return instance ?? (instance = new GameIAP()); }
        MonoBehaviour listener;
        string method;
        string orderId = string.Empty;
        // The channel's answer to the next payment: null means it fails (code 1), unpaid.
        public string payAnswerOrderId;
        public readonly List<Dictionary<string, string>> payments = new List<Dictionary<string, string>>();
        public void setListener(MonoBehaviour listener, string method) { this.listener = listener; this.method = method; }
        public List<string> getPluginId() { return new List<string> { "iap" }; }
        public string getOrderId(string pluginId) { return orderId; }
        public void resetPayState() { orderId = string.Empty; }

        public void payForProduct(Dictionary<string, string> info, string pluginId)
        {
            payments.Add(info);
            if (payAnswerOrderId == null) { GameUtil.Send(listener, method, 1, "pay failed"); return; }
            orderId = payAnswerOrderId;
            payAnswerOrderId = null;
            GameUtil.Send(listener, method, 0, "pay success");
        }
    }

    public class GameAnalytics
    {
        static GameAnalytics instance;
        public static GameAnalytics getInstance() { return instance ?? (instance = new GameAnalytics()); }
        public bool inSession;
        public long sessionContinueMillis = 30000;
        public readonly List<KeyValuePair<string, GameParam>> events = new List<KeyValuePair<string, GameParam>>();
        public void startSession() { inSession = true; }
        public void stopSession() { inSession = false; }
        public void setSessionContinueMillis(long millis) { sessionContinueMillis = millis; }
        public void callFuncWithParam(string functionName, GameParam param) { events.Add(new KeyValuePair<string, GameParam>(functionName, param)); }
    }

    public class GameCrash
    {
        static GameCrash instance;
        public static GameCrash getInstance() { return instance ?? (instance = new GameCrash()); }
        public string userIdentifier = string.Empty;
        public readonly List<string> reports = new List<string>();
        public void setUserIdentifier(string identifier) { userIdentifier = identifier; }
        public void reportException(string message, string exception) { reports.Add(message + "\n" + exception); }
        public void leaveBreadcrumb(string breadcrumb) { reports.Add(breadcrumb); }
    }
}
