// Stand-in for the ToLua plug-in: LuaState (modules, classes, enums, objects as userdata) on the KeraLua Lua 5.4 VM.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using KeraLua;

namespace LuaInterface
{
    /// <summary>
    /// Runs a Lua 5.4 VM through KeraLua and exposes C# types to it. Modules and classes are tables
    /// that the Lua boot chunk builds and the registry references. Objects are userdata that carry
    /// an index into a managed object list. Exceptions in C# functions come back through a Lua
    /// wrapper, which raises them as Lua errors.
    /// </summary>
    public delegate int LuaCSFunction(IntPtr L);

    /// <summary>
    /// Only the function type is defined here, with Lua's value 6; ToLua's enum also lists the
    /// other Lua types, such as nil and table.
    /// </summary>
    public enum LuaTypes { LUA_TFUNCTION = 6 }

    public class LuaException : Exception
    {
        public LuaException(string msg, Exception inner = null) : base(msg, inner) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type t) { }
    }

    public class LuaState : IDisposable
    {
        // C# functions never raise Lua errors themselves (no longjmp through managed frames): they return this
        // sentinel and a message, and the Lua closure around them raises the error.
        const string Boot = @"
local ERR = ...
local rawget, error, select, setmetatable, tostring = rawget, error, select, setmetatable, tostring
local function chk(...) if ... == ERR then error(select(2, ...), 2) end return ... end
local function wrap(f) return function(...) return chk(f(...)) end end
local function lookup(cls, o, k)
  local c = cls
  repeat
    local v = rawget(c, k)
    if v ~= nil then return v end
    local g = rawget(c, '.get')[k]
    if g then return g(o) end
    c = rawget(c, '.base')
  until not c
  error('field or property ' .. tostring(k) .. ' does not exist in ' .. rawget(cls, '.name'), 2)
end
local function assign(cls, o, k, v)
  local c = cls
  repeat
    local s = rawget(c, '.set')[k]
    if s then return s(o, v) end
    c = rawget(c, '.base')
  until not c
  error('field or property ' .. tostring(k) .. ' cannot be set on ' .. rawget(cls, '.name'), 2)
end
local function newclass(name, gc, eq, tostr)
  local cls = { ['.get'] = {}, ['.set'] = {}, ['.name'] = name, __gc = gc, __eq = wrap(eq), __tostring = wrap(tostr) }
  cls.__index = function(o, k) return lookup(cls, o, k) end
  cls.__newindex = function(o, k, v) return assign(cls, o, k, v) end
  return setmetatable(cls, { __index = cls.__index, __newindex = cls.__newindex })
end
return wrap, newclass, setmetatable({}, { __mode = 'v' })";

        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        internal readonly Lua lua;
        public IntPtr L { get { return lua.Handle; } }
        internal int errRef, wrapRef, newClassRef, uboxRef;
        readonly List<Delegate> keep = new List<Delegate>();
        readonly Dictionary<Type, int> classes = new Dictionary<Type, int>();
        readonly List<object> objs = new List<object> { null };
        readonly Stack<int> free = new Stack<int>();
        readonly Dictionary<object, int> indexOf = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly Stack<int> modules = new Stack<int>();
        int current;
        LuaCSFunction gc, eq;

        public LuaState()
        {
            lua = new Lua();
            lua.Encoding = System.Text.Encoding.UTF8;
            states[L] = this;
            lua.NewTable();
            errRef = lua.Ref(LuaRegistry.Index);
            if (lua.LoadString(Boot, "LuaState") != LuaStatus.OK) throw new LuaException(lua.ToString(-1, false));
            lua.RawGetInteger(LuaRegistry.Index, errRef);
            lua.Call(1, 3);
            uboxRef = lua.Ref(LuaRegistry.Index);
            newClassRef = lua.Ref(LuaRegistry.Index);
            wrapRef = lua.Ref(LuaRegistry.Index);
            gc = Collect;
            eq = l => { LuaDLL.lua_pushboolean(l, Equals(ToLua.ToObject(l, 1), ToLua.ToObject(l, 2))); return 1; };
            BeginModule(null);
            BeginClass(typeof(EventObject), null);
            RegFunction("__add", l => EventObject.Op(l, EventOp.Add));
            RegFunction("__sub", l => EventObject.Op(l, EventOp.Sub));
            EndClass();
            BeginModule("System");
            BeginClass(typeof(object), null);
            RegFunction("ToString", ToLua.op_ToString);
            EndClass();
            EndModule();
            EndModule();
        }

        public static LuaState Get(IntPtr L)
        {
            LuaState s;
            return states.TryGetValue(L, out s) ? s : states[Lua.FromIntPtr(L).MainThread.Handle];
        }

        public void AddSearchPath(string dir)
        {
            lua.GetGlobal("package");
            lua.PushString(Path.Combine(dir, "?.lua") + ";" + GetPackagePath());
            lua.SetField(-2, "path");
            lua.Pop(1);
        }

        string GetPackagePath()
        {
            lua.GetGlobal("package");
            lua.GetField(-1, "path");
            string p = lua.ToString(-1, false);
            lua.Pop(2);
            return p;
        }

        public void DoFile(string fileName)
        {
            string name = fileName.EndsWith(".lua") ? fileName.Substring(0, fileName.Length - 4) : fileName;
            foreach (string pattern in GetPackagePath().Split(';'))
            {
                string path = pattern.Replace("?", name);
                if (pattern.Length > 0 && File.Exists(path)) { DoString(File.ReadAllText(path), "@" + path); return; }
            }
            throw new LuaException("cannot open " + fileName);
        }

        public void DoString(string chunk, string chunkName = "LuaState.cs")
        {
            int top = lua.GetTop();
            if (lua.LoadString(chunk, chunkName) != LuaStatus.OK || lua.PCall(0, 0, 0) != LuaStatus.OK)
            {
                string msg = lua.ToString(-1, false);
                lua.SetTop(top);
                throw new LuaException(msg);
            }
        }

        public LuaFunction GetFunction(string name)
        {
            lua.PushGlobalTable();
            foreach (string part in name.Split('.'))
            {
                if (lua.Type(-1) != LuaType.Table) { lua.Pop(1); return null; }
                lua.PushString(part);
                lua.RawGet(-2);
                lua.Remove(-2);
            }
            if (lua.Type(-1) != LuaType.Function) { lua.Pop(1); return null; }
            return new LuaFunction(lua.Ref(LuaRegistry.Index), this);
        }

        public void BeginModule(string name)
        {
            if (name == null) lua.PushGlobalTable();
            else
            {
                lua.RawGetInteger(LuaRegistry.Index, modules.Peek());
                lua.PushString(name);
                lua.RawGet(-2);
                if (lua.Type(-1) != LuaType.Table)
                {
                    lua.Pop(1);
                    lua.NewTable();
                    lua.PushString(name);
                    lua.PushCopy(-2);
                    lua.RawSet(-4);
                }
                lua.Remove(-2);
            }
            modules.Push(lua.Ref(LuaRegistry.Index));
        }

        public void EndModule()
        {
            lua.Unref(LuaRegistry.Index, modules.Pop());
        }

        public int BeginClass(Type t, Type baseType, string name = null)
        {
            if (modules.Count == 0) throw new LuaException("BeginClass " + t.Name + " outside a module");
            current = ClassRef(t);
            lua.RawGetInteger(LuaRegistry.Index, current);
            if (baseType != null)
            {
                lua.PushString(".base");
                lua.RawGetInteger(LuaRegistry.Index, ClassRef(baseType));
                lua.RawSet(-3);
            }
            lua.RawGetInteger(LuaRegistry.Index, modules.Peek());
            lua.PushString(name ?? t.Name);
            lua.PushCopy(-3);
            lua.RawSet(-3);
            lua.Pop(2);
            return current;
        }

        public void EndClass() { current = 0; }
        public int BeginEnum(Type t) { return BeginClass(t, null); }
        public void EndEnum() { current = 0; }

        public void RegFunction(string name, LuaCSFunction f)
        {
            lua.RawGetInteger(LuaRegistry.Index, current != 0 ? current : modules.Peek());
            lua.PushString(name);
            PushWrapped(f);
            lua.RawSet(-3);
            lua.Pop(1);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            lua.RawGetInteger(LuaRegistry.Index, current);
            foreach (var p in new[] { (".get", get), (".set", set) })
            {
                if (p.Item2 == null) continue;
                lua.GetField(-1, p.Item1);
                lua.PushString(name);
                PushWrapped(p.Item2);
                lua.RawSet(-3);
                lua.Pop(1);
            }
            lua.Pop(1);
        }

        public void DelayDispose(LuaFunction func) { func?.Dispose(); }

        internal void PushWrapped(LuaCSFunction f)
        {
            KeraLua.LuaFunction k = l =>
            {
                try { return f(l); }
                catch (Exception e) { return LuaDLL.toluaL_exception(l, e); }
            };
            keep.Add(k);
            lua.RawGetInteger(LuaRegistry.Index, wrapRef);
            lua.PushCFunction(k);
            lua.Call(1, 1);
        }

        int ClassRef(Type t)
        {
            int r;
            if (classes.TryGetValue(t, out r)) return r;
            lua.RawGetInteger(LuaRegistry.Index, newClassRef);
            lua.PushString(t.FullName);
            KeraLua.LuaFunction g = l => gc(l);
            keep.Add(g);
            lua.PushCFunction(g);
            PushRaw(eq);
            PushRaw(ToLua.op_ToString);
            lua.Call(4, 1);
            return classes[t] = lua.Ref(LuaRegistry.Index);
        }

        void PushRaw(LuaCSFunction f)
        {
            KeraLua.LuaFunction k = l => { try { return f(l); } catch (Exception e) { return LuaDLL.toluaL_exception(l, e); } };
            keep.Add(k);
            lua.PushCFunction(k);
        }

        int MetaFor(Type t)
        {
            for (Type b = t; b != null; b = b.BaseType)
            {
                int r;
                if (classes.TryGetValue(b, out r)) return r;
            }
            return ClassRef(typeof(object));
        }

        internal void PushUserData(IntPtr l, object o, bool cache)
        {
            Lua s = Lua.FromIntPtr(l);
            int idx;
            if (cache && indexOf.TryGetValue(o, out idx))
            {
                s.RawGetInteger(LuaRegistry.Index, uboxRef);
                s.RawGetInteger(-1, idx);
                s.Remove(-2);
                if (s.Type(-1) == LuaType.UserData) return;
                s.Pop(1);
            }
            idx = free.Count > 0 ? free.Pop() : objs.Count;
            if (idx == objs.Count) objs.Add(o); else objs[idx] = o;
            Marshal.WriteInt32(s.NewUserData(4), idx);
            s.RawGetInteger(LuaRegistry.Index, MetaFor(o.GetType()));
            s.SetMetaTable(-2);
            if (!cache) return;
            indexOf[o] = idx;
            s.RawGetInteger(LuaRegistry.Index, uboxRef);
            s.PushCopy(-2);
            s.RawSetInteger(-2, idx);
            s.Pop(1);
        }

        internal int IndexAt(IntPtr l, int pos)
        {
            Lua s = Lua.FromIntPtr(l);
            return s.Type(pos) == LuaType.UserData ? Marshal.ReadInt32(s.ToUserData(pos)) : 0;
        }

        internal object ObjectAt(IntPtr l, int pos) { return objs[IndexAt(l, pos)]; }
        internal void SetObjectAt(IntPtr l, int pos, object o) { int i = IndexAt(l, pos); if (i != 0) objs[i] = o; }

        int Collect(IntPtr l)
        {
            int idx = IndexAt(l, 1), j;
            object o = objs[idx];
            objs[idx] = null;
            free.Push(idx);
            if (o != null && indexOf.TryGetValue(o, out j) && j == idx) indexOf.Remove(o);
            return 0;
        }

        public void Dispose()
        {
            states.Remove(L);
            lua.Dispose();
        }
    }
}
