/*
 * Exposes DayTaskRewardModelClass to Lua in the same way as the day-task model wrapper: a
 * constructor that takes no arguments, a SetValue that passes a LitJson.JsonData to the instance,
 * and four fields with getters only. One field is an int and three are int arrays, and the arrays
 * go back through ToLua.Push as general arrays. Each callback returns the number of values it
 * pushed and reports exceptions to Lua through toluaL_exception.
 */
using System;
using LuaInterface;

/// <summary>
/// 每日任务奖励模型类的Lua绑定。
/// 向脚本层注册构造、数据填充方法及只读字段。
/// </summary>
public class DayTaskRewardModelClassWrap {
    /// <summary>
    /// 注册到Lua
    /// </summary>
    /// <param name="L">Lua状态</param>
    public static void Register(LuaState L) {
        // BeginClass opens registration for this type and EndClass closes it, so every
        // registration below has to stay between the two.
        L.BeginClass(typeof(DayTaskRewardModelClass), typeof(object), null);
        L.RegFunction("SetValue", SetValue);
        L.RegFunction("New", _CreateDayTaskRewardModelClass);
        L.RegFunction("__tostring", ToLua.op_ToString);
        // The null setter makes each field read-only from script; a script can read ArrNum but has
        // no registered way to replace it.
        L.RegVar("NeedLiveness", get_NeedLiveness, null);
        L.RegVar("ArrType", get_ArrType, null);
        L.RegVar("ArrModelID", get_ArrModelID, null);
        L.RegVar("ArrNum", get_ArrNum, null);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int _CreateDayTaskRewardModelClass(IntPtr L) {
        try {
            // Any argument count other than zero, e.g. New({}) with a count of 1, skips
            // construction and raises the Lua error.
            int count = LuaDLL.lua_gettop(L);
            if (count == 0) {
                DayTaskRewardModelClass obj = new DayTaskRewardModelClass();
                ToLua.PushObject(L, obj);
                return 1;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DayTaskRewardModelClass.New");
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int SetValue(IntPtr L) {
        try {
            // Requires the instance at index 1 and the JsonData at index 2, as a colon call
            // obj:SetValue(json) supplies them; with a count of 1 or 3 it throws, and the catch
            // turns that into a Lua error.
            ToLua.CheckArgsCount(L, 2);
            DayTaskRewardModelClass obj = (DayTaskRewardModelClass)ToLua.CheckObject(L, 1, typeof(DayTaskRewardModelClass));
            LitJson.JsonData arg0 = (LitJson.JsonData)ToLua.CheckObject(L, 2, typeof(LitJson.JsonData));
            obj.SetValue(arg0);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_NeedLiveness(IntPtr L) {
        object o = null;
        try {
            // With no type check here, a nil self leaves o null and the field access throws. A
            // value of another type throws at the cast instead, and the catch tells these two
            // cases apart.
            o = ToLua.ToObject(L, 1);
            DayTaskRewardModelClass obj = (DayTaskRewardModelClass)o;
            int ret = obj.NeedLiveness;
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index NeedLiveness on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_ArrType(IntPtr L) {
        object o = null;
        try {
            o = ToLua.ToObject(L, 1);
            DayTaskRewardModelClass obj = (DayTaskRewardModelClass)o;
            int[] ret = obj.ArrType;
            // The cast to Array picks ToLua's general array overload for the int[] instead of a
            // typed one.
            ToLua.Push(L, (Array)ret);
            return 1;
        } catch (Exception e) {
            // A null o yields the nil-index message naming ArrType; any other failure passes the
            // exception's message through.
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ArrType on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_ArrModelID(IntPtr L) {
        object o = null;
        try {
            o = ToLua.ToObject(L, 1);
            DayTaskRewardModelClass obj = (DayTaskRewardModelClass)o;
            int[] ret = obj.ArrModelID;
            // Pushed the same way as ArrType, through the general Array overload.
            ToLua.Push(L, (Array)ret);
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ArrModelID on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_ArrNum(IntPtr L) {
        object o = null;
        try {
            o = ToLua.ToObject(L, 1);
            DayTaskRewardModelClass obj = (DayTaskRewardModelClass)o;
            int[] ret = obj.ArrNum;
            // Same array push as the other two array fields; the nil-index message below names
            // ArrNum.
            ToLua.Push(L, (Array)ret);
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ArrNum on a nil value" : e.Message);
        }
    }
}
