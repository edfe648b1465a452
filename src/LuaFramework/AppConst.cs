using UnityEngine;

namespace LuaFramework {
    // The game's settings: platform (0 editor/PC, 1 iOS, 2 Android), app state, pay switch, the
    // gate and game server addresses, and the folder LuaManager reads scripts from.
    public class AppConst {
        public static int iAppPlatform = 0;
        public static int iAppNowStates = 0;   // Contans.APP_STATES_NORMAL
        public static bool bPayMoney = true;

        public static string GateSocketAddress = "127.0.0.1";
        public static int GateSocketPort = 28001;
        public static string SocketAddress = "127.0.0.1";
        public static int SocketPort = 28002;

        private static string _luaDir;
        public static string LuaDir {
            get { return _luaDir ?? EngineLoop.DataPath + "/lua"; }
            set { _luaDir = value; }
        }
    }
}
