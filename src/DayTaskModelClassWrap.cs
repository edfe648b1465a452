/*
 * Exposes DayTaskModelClass to Lua: Register builds the script-side class, and the private
 * callbacks do the work when a script calls New, SetValue or reads a field. Each callback takes
 * its arguments from the Lua stack, returns how many values it pushed, and turns any exception
 * into a Lua error through toluaL_exception. SetValue hands a LitJson.JsonData straight to the
 * instance, and the four fields are readable but cannot be assigned from script.
 */
using System;
using LuaInterface;

/// <summary>
/// 每日任务模型类的Lua绑定。
/// 向脚本层注册构造、数据填充方法及只读字段。
/// </summary>
public class DayTaskModelClassWrap {
    /// <summary>
    /// 注册到Lua
    /// </summary>
    /// <param name="L">Lua状态</param>
    public static void Register(LuaState L) {
        // Every RegFunction and RegVar call must sit between BeginClass and EndClass to attach to
        // this type; moving one outside that pair would leave it off the class.
        L.BeginClass(typeof(DayTaskModelClass), typeof(object), null);
        L.RegFunction("SetValue", SetValue);
        L.RegFunction("New", _CreateDayTaskModelClass);
        L.RegFunction("__tostring", ToLua.op_ToString);
        // Passing null as the setter leaves each of these fields without a setter, so scripts can
        // read them but not assign them.
        L.RegVar("ModelID", get_ModelID, null);
        L.RegVar("LivenessNums", get_LivenessNums, null);
        L.RegVar("NumMax", get_NumMax, null);
        L.RegVar("Intro", get_Intro, null);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int _CreateDayTaskModelClass(IntPtr L) {
        try {
            // Only a call with no arguments constructs; New(5) sees a count of 1 and falls through
            // to the Lua error below.
            int count = LuaDLL.lua_gettop(L);
            if (count == 0) {
                DayTaskModelClass obj = new DayTaskModelClass();
                ToLua.PushObject(L, obj);
                return 1;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DayTaskModelClass.New");
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int SetValue(IntPtr L) {
        try {
            // Exactly two stack values are needed: the instance at index 1, which
            // obj:SetValue(json) supplies through colon syntax, and the JSON at index 2. Nothing
            // is pushed back, so it returns 0.
            ToLua.CheckArgsCount(L, 2);
            DayTaskModelClass obj = (DayTaskModelClass)ToLua.CheckObject(L, 1, typeof(DayTaskModelClass));
            LitJson.JsonData arg0 = (LitJson.JsonData)ToLua.CheckObject(L, 2, typeof(LitJson.JsonData));
            obj.SetValue(arg0);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_ModelID(IntPtr L) {
        object o = null;
        try {
            // ToObject does not check the type: a nil self leaves o null, and reading the property
            // then throws. A value of another type fails the cast on the next line.
            o = ToLua.ToObject(L, 1);
            DayTaskModelClass obj = (DayTaskModelClass)o;
            int ret = obj.ModelID;
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        } catch (Exception e) {
            // A null o means the script indexed nil, so it gets the nil-index message; any other
            // failure, such as a bad cast, passes on the exception's own message.
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ModelID on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_LivenessNums(IntPtr L) {
        object o = null;
        try {
            o = ToLua.ToObject(L, 1);
            DayTaskModelClass obj = (DayTaskModelClass)o;
            int ret = obj.LivenessNums;
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        } catch (Exception e) {
            // Same null-versus-other split as ModelID, naming LivenessNums in the nil case.
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LivenessNums on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_NumMax(IntPtr L) {
        object o = null;
        try {
            o = ToLua.ToObject(L, 1);
            DayTaskModelClass obj = (DayTaskModelClass)o;
            int ret = obj.NumMax;
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index NumMax on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_Intro(IntPtr L) {
        object o = null;
        try {
            o = ToLua.ToObject(L, 1);
            DayTaskModelClass obj = (DayTaskModelClass)o;
            string ret = obj.Intro;
            // The string goes back to Lua as a plain Lua string, not as a wrapped object.
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Intro on a nil value" : e.Message);
        }
    }
}
