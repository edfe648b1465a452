// Stand-in for the ToLua plug-in: the ToLua, LuaDLL and TypeChecker helpers that the wrap classes call, on KeraLua.
using System;
using System.Collections.Generic;
using KeraLua;

namespace LuaInterface
{
    public static class LuaDLL
    {
        static Lua S(IntPtr L) { return Lua.FromIntPtr(L); }

        public static int lua_gettop(IntPtr L) { return S(L).GetTop(); }
        public static LuaTypes lua_type(IntPtr L, int idx) { return (LuaTypes)(int)S(L).Type(idx); }
        public static int lua_isuserdata(IntPtr L, int idx) { return S(L).IsUserData(idx) ? 1 : 0; }
        public static double lua_tonumber(IntPtr L, int idx) { return S(L).ToNumber(idx); }
        public static void lua_pushinteger(IntPtr L, long n) { S(L).PushInteger(n); }
        public static void lua_pushnumber(IntPtr L, double n) { S(L).PushNumber(n); }
        public static void lua_pushboolean(IntPtr L, bool b) { S(L).PushBoolean(b); }
        public static void lua_pushnil(IntPtr L) { S(L).PushNil(); }

        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null) S(L).PushNil(); else S(L).PushString(s);
        }

        public static double luaL_checknumber(IntPtr L, int idx)
        {
            // A wrong type throws a C# LuaException here, while Lua's own luaL_checknumber raises
            // a Lua error instead.
            if (!S(L).IsNumber(idx)) throw ArgError(L, idx, "number");
            return S(L).ToNumber(idx);
        }

        public static bool luaL_checkboolean(IntPtr L, int idx)
        {
            if (S(L).Type(idx) != LuaType.Boolean) throw ArgError(L, idx, "boolean");
            return S(L).ToBoolean(idx);
        }

        internal static LuaException ArgError(IntPtr L, int idx, string expected)
        {
            // The message leaves out the function name that Lua's luaL_argerror puts after the
            // argument number.
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", idx, expected, S(L).TypeName(idx)));
        }

        // Returns the error sentinel and the message; the Lua closure around every C# function raises it.
        public static int luaL_throw(IntPtr L, string msg)
        {
            Lua s = S(L);
            s.RawGetInteger(LuaRegistry.Index, LuaState.Get(L).errRef);
            s.PushString(msg);
            return 2;
        }

        public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
        {
            return luaL_throw(L, msg ?? e.Message);
        }
    }

    public static class ToLua
    {
        public static object ToObject(IntPtr L, int pos) { return LuaState.Get(L).ObjectAt(L, pos); }

        public static object ToVarObject(IntPtr L, int pos)
        {
            Lua s = Lua.FromIntPtr(L);
            switch (s.Type(pos))
            {
                case LuaType.Number: return s.ToNumber(pos);
                case LuaType.String: return s.ToString(pos, false);
                case LuaType.Boolean: return s.ToBoolean(pos);
                case LuaType.UserData: return ToObject(L, pos);
                case LuaType.Function: return ToLuaFunction(L, pos);
                // A table comes back as null in this stub, unlike ToLua, which turns a Lua table
                // into a LuaTable object.
                default: return null;
            }
        }

        public static string ToString(IntPtr L, int pos)
        {
            Lua s = Lua.FromIntPtr(L);
            return s.IsStringOrNumber(pos) ? s.ToString(pos, false) : null;
        }

        public static LuaFunction ToLuaFunction(IntPtr L, int pos)
        {
            Lua s = Lua.FromIntPtr(L);
            if (s.Type(pos) != LuaType.Function) return null;
            s.PushCopy(pos);
            return new LuaFunction(s.Ref(LuaRegistry.Index), LuaState.Get(L));
        }

        public static object CheckObject(IntPtr L, int pos, Type t)
        {
            Lua s = Lua.FromIntPtr(L);
            if (s.IsNil(pos) && !t.IsValueType) return null;
            object o = s.Type(pos) == LuaType.UserData ? ToObject(L, pos) : null;
            if (o == null || !t.IsInstanceOfType(o)) throw LuaDLL.ArgError(L, pos, t.FullName);
            return o;
        }

        public static object CheckUnityObject(IntPtr L, int pos, Type t)
        {
            object o = CheckObject(L, pos, t);
            return o as UnityEngine.Object == null ? null : o;
        }

        public static string CheckString(IntPtr L, int pos)
        {
            Lua s = Lua.FromIntPtr(L);
            if (s.IsNil(pos)) return null;
            if (!s.IsStringOrNumber(pos)) throw LuaDLL.ArgError(L, pos, "string");
            return s.ToString(pos, false);
        }

        static T[] CheckArray<T>(IntPtr L, int pos, Func<int, T> item)
        {
            Lua s = Lua.FromIntPtr(L);
            if (s.IsNil(pos)) return null;
            if (s.Type(pos) == LuaType.UserData && ToObject(L, pos) is T[] a) return a;
            if (s.Type(pos) != LuaType.Table) throw LuaDLL.ArgError(L, pos, typeof(T).Name + "[]");
            var list = new List<T>();
            int t = s.AbsIndex(pos);
            for (int i = 1; s.RawGetInteger(t, i) != LuaType.Nil; i++)
            {
                list.Add(item(s.GetTop()));
                s.Pop(1);
            }
            s.Pop(1);
            return list.ToArray();
        }

        public static string[] CheckStringArray(IntPtr L, int pos) { return CheckArray(L, pos, i => CheckString(L, i)); }

        public static T[] CheckNumberArray<T>(IntPtr L, int pos)
        {
            return CheckArray(L, pos, i => (T)Convert.ChangeType(LuaDLL.luaL_checknumber(L, i), typeof(T)));
        }

        public static T[] CheckObjectArray<T>(IntPtr L, int pos) { return CheckArray(L, pos, i => (T)CheckObject(L, i, typeof(T))); }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count) throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
        }

        public static void Push(IntPtr L, object o)
        {
            switch (o)
            {
                case null: LuaDLL.lua_pushnil(L); break;
                case string s: LuaDLL.lua_pushstring(L, s); break;
                case bool b: LuaDLL.lua_pushboolean(L, b); break;
                case Enum e: PushValue(L, e); break;
                case int or uint or short or ushort or byte or sbyte or long or ulong: LuaDLL.lua_pushinteger(L, Convert.ToInt64(o)); break;
                case ValueType v when v.GetType().IsPrimitive: LuaDLL.lua_pushnumber(L, Convert.ToDouble(v)); break;
                case ValueType v: PushValue(L, v); break;
                case LuaFunction f: Lua.FromIntPtr(L).RawGetInteger(LuaRegistry.Index, f.reference); break;
                case UnityEngine.Object u when u == null: LuaDLL.lua_pushnil(L); break;
                default: PushObject(L, o); break;
            }
        }

        public static void PushObject(IntPtr L, object o)
        {
            if (o == null) LuaDLL.lua_pushnil(L); else LuaState.Get(L).PushUserData(L, o, true);
        }

        public static void PushValue(IntPtr L, ValueType v) { LuaState.Get(L).PushUserData(L, v, false); }

        public static void SetBack(IntPtr L, int pos, object o) { LuaState.Get(L).SetObjectAt(L, pos, o); }

        public static int op_ToString(IntPtr L)
        {
            object o = ToObject(L, 1);
            LuaDLL.lua_pushstring(L, o == null ? "null" : o.ToString());
            return 1;
        }
    }

    public static class TypeChecker
    {
        public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
        {
            Lua s = Lua.FromIntPtr(L);
            for (int i = 0; i < types.Length; i++)
            {
                Type t = types[i];
                int pos = begin + i;
                LuaType lt = s.Type(pos);
                bool ok;
                if (t == typeof(string)) ok = lt == LuaType.String || lt == LuaType.Nil;
                else if (t == typeof(bool)) ok = lt == LuaType.Boolean;
                else if (t.IsPrimitive) ok = lt == LuaType.Number;
                else if (t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t)) ok = lt == LuaType.Function || lt == LuaType.Nil;
                else if (lt == LuaType.Nil) ok = !t.IsValueType;
                else if (t.IsArray && lt == LuaType.Table) ok = true;
                else ok = lt == LuaType.UserData && t.IsInstanceOfType(ToLua.ToObject(L, pos));
                if (!ok) return false;
            }
            return true;
        }
    }
}
