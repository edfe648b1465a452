using LuaInterface;

namespace LuaFramework {
    // Holds the game's Lua state: binds the wrap classes, runs scripts from AppConst.LuaDir and calls Lua functions by name.
    public class LuaManager : Manager {
        private LuaState lua;

        void Awake() {
            lua = new LuaState();
            LuaBinder.Bind(lua);
            lua.AddSearchPath(AppConst.LuaDir);
        }

        public void DoFile(string filename) {
            lua.DoFile(filename);
        }

        // funcName is "Module.Function"; a function that no script defined answers null.
        public object[] CallFunction(string funcName, params object[] args) {
            LuaFunction func = lua.GetFunction(funcName);
            if (func == null) return null;
            try {
                return func.Call(args);
            } finally {
                func.Dispose();
            }
        }

        void OnDestroy() {
            if (lua != null) lua.Dispose();
            lua = null;
        }
    }
}
