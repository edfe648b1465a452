/*
 * Makes MingChengShopModelClass usable from Lua as a class with a zero-argument New constructor, a
 * SetValue method that takes a LitJson.JsonData, and seven read-only fields: six integers and the
 * ItemInfo string. Register must run on a LuaState before scripts use the type. It binds each
 * static callback below to a Lua name between BeginClass and EndClass. Every callback takes its
 * inputs from the Lua stack, with the instance at index 1. It pushes at most one value and returns
 * the number pushed. Exceptions are caught and raised as Lua errors instead of escaping into
 * native code.
 */
using System;
using LuaInterface;

public class MingChengShopModelClassWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(MingChengShopModelClass), typeof(object), null);
		L.RegFunction("SetValue", (LuaCSFunction)SetValue);
		L.RegFunction("New", (LuaCSFunction)_CreateMingChengShopModelClass);
		L.RegFunction("__tostring", (LuaCSFunction)ToLua.op_ToString);
		// Passing null as the setter leaves this field and the six after it read-only from Lua.
		L.RegVar("ID", (LuaCSFunction)get_ID, null);
		L.RegVar("Cost", (LuaCSFunction)get_Cost, null);
		L.RegVar("AirId", (LuaCSFunction)get_AirId, null);
		L.RegVar("NeedOffID", (LuaCSFunction)get_NeedOffID, null);
		L.RegVar("BuyCount", (LuaCSFunction)get_BuyCount, null);
		L.RegVar("NeedContribution", (LuaCSFunction)get_NeedContribution, null);
		L.RegVar("ItemInfo", (LuaCSFunction)get_ItemInfo, null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets native Lua code call back into this static method when the code is
	/// compiled ahead of time.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateMingChengShopModelClass(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// Only an empty argument list builds an object; New with any argument, for example
			// New(1), goes to the throw below.
			if (num == 0)
			{
				MingChengShopModelClass obj = new MingChengShopModelClass();
				ToLua.PushObject(L, obj);
				// Returns 1 because exactly one value, the new instance, sits on the stack for
				// Lua.
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: MingChengShopModelClass.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetValue(IntPtr L)
	{
		try
		{
			// A call from Lua as shop:SetValue(json) gives two stack values, the instance at index
			// 1 and the JsonData at index 2. Any other count is rejected before either value is
			// checked.
			ToLua.CheckArgsCount(L, 2);
			MingChengShopModelClass obj = (MingChengShopModelClass)ToLua.CheckObject(L, 1, typeof(MingChengShopModelClass));
			LitJson.JsonData jsonData = (LitJson.JsonData)ToLua.CheckObject(L, 2, typeof(LitJson.JsonData));
			// The object is filled from the JSON in place, and nothing is pushed, so the callback
			// returns 0.
			obj.SetValue(jsonData);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ID(IntPtr L)
	{
		// obj lives outside the try so the catch can see whether the receiver came back null.
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// A null obj passes this cast, and the property read then throws, which the catch maps
			// to "attempt to index ID on a nil value". A non-null value of another type fails here
			// with an invalid cast, and that exception's message is reported instead.
			MingChengShopModelClass mingChengShopModelClass = (MingChengShopModelClass)obj;
			int iD = mingChengShopModelClass.ID;
			// The int goes onto the stack as a Lua integer, and the 1 returned tells Lua one
			// result was pushed.
			LuaDLL.lua_pushinteger(L, iD);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index ID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Cost(IntPtr L)
	{
		object obj = null;
		try
		{
			// Cost, AirId, NeedOffID, BuyCount and NeedContribution repeat the ID getter step for
			// step, differing only in the property read and the field name in the nil message.
			obj = ToLua.ToObject(L, 1);
			MingChengShopModelClass mingChengShopModelClass = (MingChengShopModelClass)obj;
			int cost = mingChengShopModelClass.Cost;
			LuaDLL.lua_pushinteger(L, cost);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Cost on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AirId(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MingChengShopModelClass mingChengShopModelClass = (MingChengShopModelClass)obj;
			int airId = mingChengShopModelClass.AirId;
			LuaDLL.lua_pushinteger(L, airId);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index AirId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NeedOffID(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MingChengShopModelClass mingChengShopModelClass = (MingChengShopModelClass)obj;
			int needOffID = mingChengShopModelClass.NeedOffID;
			LuaDLL.lua_pushinteger(L, needOffID);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index NeedOffID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BuyCount(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MingChengShopModelClass mingChengShopModelClass = (MingChengShopModelClass)obj;
			int buyCount = mingChengShopModelClass.BuyCount;
			LuaDLL.lua_pushinteger(L, buyCount);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index BuyCount on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NeedContribution(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MingChengShopModelClass mingChengShopModelClass = (MingChengShopModelClass)obj;
			int needContribution = mingChengShopModelClass.NeedContribution;
			LuaDLL.lua_pushinteger(L, needContribution);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index NeedContribution on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ItemInfo(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MingChengShopModelClass mingChengShopModelClass = (MingChengShopModelClass)obj;
			// ItemInfo is the only string field here, so it is pushed with lua_pushstring instead
			// of lua_pushinteger.
			string itemInfo = mingChengShopModelClass.ItemInfo;
			LuaDLL.lua_pushstring(L, itemInfo);
			return 1;
		}
		catch (Exception e)
		{
			// The nil message names ItemInfo so a script error points to the field that was read
			// from a nil receiver.
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index ItemInfo on a nil value" : e.Message);
		}
	}
}
