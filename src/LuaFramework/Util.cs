namespace LuaFramework {
    // Helpers of the framework that the game's C# calls.
    public static class Util {
        // Calls the Lua function module.func through the LuaManager that GameManager registered.
        public static object[] CallMethod(string module, string func, params object[] args) {
            LuaManager luaMgr = AppFacade.Instance.GetManager<LuaManager>("LuaManager");
            if (luaMgr == null) return null;
            return luaMgr.CallFunction(module + "." + func, args);
        }
    }
}
