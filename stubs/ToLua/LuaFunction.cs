// Stand-in for the ToLua plug-in: LuaFunction, LuaDelegate, EventObject/EventOp and LuaMisc on KeraLua.
using System;
using System.Reflection;
using KeraLua;

namespace LuaInterface
{
    /// <summary>
    /// Calls a Lua function held by a registry reference on the KeraLua VM, compares two references
    /// by raw Lua equality, and releases the reference on Dispose.
    /// </summary>
    public class LuaFunction : IDisposable
    {
        internal int reference;
        readonly LuaState state;

        public LuaFunction(int reference, LuaState state) { this.reference = reference; this.state = state; }

        public object[] Call(params object[] args)
        {
            Lua s = state.lua;
            int top = s.GetTop();
            s.RawGetInteger(LuaRegistry.Index, reference);
            foreach (object a in args ?? new object[] { null }) ToLua.Push(s.Handle, a);
            if (s.PCall(s.GetTop() - top - 1, -1, 0) != LuaStatus.OK)
            {
                string msg = s.ToString(-1, false);
                s.SetTop(top);
                throw new LuaException(msg);
            }
            object[] ret = new object[s.GetTop() - top];
            for (int i = 0; i < ret.Length; i++) ret[i] = ToLua.ToVarObject(s.Handle, top + 1 + i);
            s.SetTop(top);
            return ret;
        }

        public void Dispose()
        {
            if (reference > 0) state.lua.Unref(LuaRegistry.Index, reference);
            reference = 0;
        }

        public static bool operator ==(LuaFunction a, LuaFunction b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            Lua s = a.state.lua;
            s.RawGetInteger(LuaRegistry.Index, a.reference);
            s.RawGetInteger(LuaRegistry.Index, b.reference);
            bool eq = s.RawEqual(-1, -2);
            s.Pop(2);
            return eq;
        }

        public static bool operator !=(LuaFunction a, LuaFunction b) { return !(a == b); }
        public override bool Equals(object o) { return o is LuaFunction f && this == f; }
        public override int GetHashCode() { return 0; }
    }

    public class LuaDelegate
    {
        public LuaFunction func;
        public LuaDelegate(LuaFunction func) { this.func = func; }
    }

    public enum EventOp { None, Add, Sub }

    public class EventObject
    {
        public EventOp op = EventOp.None;
        public LuaFunction func;
        public string name;

        public EventObject(string name) { this.name = name; }

        // The __add / __sub metamethods: `obj.Event = obj.Event + f` hands the EventObject with op and func to the setter.
        internal static int Op(IntPtr L, EventOp op)
        {
            EventObject ev = (EventObject)ToLua.CheckObject(L, 1, typeof(EventObject));
            ev.func = ToLua.ToLuaFunction(L, 2);
            if (ev.func == null) throw LuaDLL.ArgError(L, 2, "function");
            ev.op = op;
            ToLua.PushObject(L, ev);
            return 1;
        }
    }

    public static class LuaMisc
    {
        public static Delegate GetEventHandler(object obj, Type t, string eventName)
        {
            FieldInfo f = t.GetField(eventName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            return (Delegate)f.GetValue(obj);
        }
    }
}
