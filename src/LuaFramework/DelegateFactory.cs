using System;
using System.Collections.Generic;
using LuaInterface;

// Makes C# delegates that call a Lua function, for the delegate types the wrap classes cast to. The delegate's
// Target is a LuaDelegate, so a wrap can find and remove a Lua handler again.
public static class DelegateFactory
{
    class Handler : LuaDelegate
    {
        public Handler(LuaFunction func) : base(func) { }
        public void Call() { func.Call(); }
        public void CallNoti(NotiData data) { func.Call(data); }
        public void CallObjects(UnityEngine.Object[] objs) { func.Call(new object[] { objs }); }
        public void CallEvent(object sender, EventArgs e) { func.Call(sender, e); }
    }

    static readonly Dictionary<Type, string> methods = new Dictionary<Type, string> {
        { typeof(Action), "Call" },
        { typeof(Action<NotiData>), "CallNoti" },
        { typeof(Action<UnityEngine.Object[]>), "CallObjects" },
        { typeof(EventHandler), "CallEvent" },
    };

    public static Delegate CreateDelegate(Type t, LuaFunction func)
    {
        if (func == null) return null;
        return Delegate.CreateDelegate(t, new Handler(func), methods[t]);
    }
}
