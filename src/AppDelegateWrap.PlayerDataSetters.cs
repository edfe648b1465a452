/*
 * Lets Lua scripts write fields of AppDelegate. Each method reads the new value from Lua stack
 * slot 2, converts it to the field's C# type, assigns it, and returns 0 because nothing is pushed
 * back. Instance setters first take the target object from slot 1 and cast it to AppDelegate;
 * static setters never read slot 1 and write the class-level field. Every method catches any
 * exception and passes it to LuaDLL.toluaL_exception, so the failure reaches the script as a Lua
 * error. The methods share no state with each other and need no particular call order; each one's
 * only effect is the single field it assigns.
 */
using System;
using UnityEngine;
using LuaInterface;

public partial class AppDelegateWrap
{
	/// <summary>
	/// MonoPInvokeCallback marks the static method as a LuaCSFunction callback that native code may
	/// invoke. Ahead-of-time compiled Unity builds need this mark on callbacks handed to the Lua
	/// runtime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iOldGZlevel(IntPtr L)
	{
		// o is declared outside the try so the catch can tell whether slot 1 yielded a receiver.
		// It stays null if ToObject returns null or throws before assigning.
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			// A null o casts without error, so a nil receiver only fails at the field write with a
			// NullReferenceException. A non-null object of another type throws
			// InvalidCastException here instead, and the catch keeps that exception's own message.
			AppDelegate obj = (AppDelegate)o;
			// The Lua number arrives as a double, and the int cast truncates toward zero: 3.9
			// becomes 3 and -2.7 becomes -2. In the default unchecked context, a value outside the
			// int range gives an unspecified result rather than an exception.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.iOldGZlevel = arg0;
			// Zero is the count of results pushed onto the Lua stack; a setter gives the script
			// nothing back.
			return 0;
		}
		catch (Exception e)
		{
			// The message choice tests o, not the exception type. Any failure with a null
			// receiver, even one thrown while reading slot 2, is reported as indexing a nil value;
			// otherwise e.Message is passed through unchanged.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iOldGZlevel on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iExpedition(IntPtr L)
	{
		object o = null;
		try
		{
			// Slot 1 is read as the receiver and slot 2 as the value, in the same order as
			// set_iOldGZlevel.
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.iExpedition = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iExpedition on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Uses the attribute's full class name. C# resolves MonoPInvokeCallbackAttribute and
	/// MonoPInvokeCallback to the same attribute, so this setter is marked exactly like the others.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_iGarrison(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// The same truncating conversion applies here: a Lua value of 12.5 stores 12 in
			// iGarrison.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.iGarrison = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iGarrison on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iRecruit(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// If this conversion throws, the catch runs before the assignment, so iRecruit keeps
			// its previous value.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.iRecruit = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iRecruit on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iCreate(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// The same int truncation and error path as set_iOldGZlevel.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.iCreate = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iCreate on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iHaveHelp(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Uses the same conversion as the other int setters: 1.0 stores 1 and 0.4 stores 0.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.iHaveHelp = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iHaveHelp on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iHaveApply(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// The number is stored as given; nothing here restricts it to 0 or 1 or to any other
			// range.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.iHaveApply = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iHaveApply on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iUnionPanel(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Any int the conversion produces is assigned, negative values included.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.iUnionPanel = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iUnionPanel on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// The static setters from here on never read slot 1, so the catch has no nil-receiver case to
	/// report.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_blnIphoteX(IntPtr L)
	{
		try
		{
			// luaL_checkboolean reads slot 2 as a Lua boolean. The static field is one value
			// shared by every AppDelegate instance.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			AppDelegate.blnIphoteX = arg0;
			return 0;
		}
		catch (Exception e)
		{
			// There is no receiver to test, so the exception goes to Lua with no replacement
			// message.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fCanvasWidth(IntPtr L)
	{
		try
		{
			// The double is narrowed to float, so digits beyond about seven significant places are
			// rounded away. Unlike the int setters, no truncation to a whole number happens here.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			AppDelegate.fCanvasWidth = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fCanvasHeight(IntPtr L)
	{
		try
		{
			// Stored independently of fCanvasWidth; this method does not recompute or compare any
			// other canvas field.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			AppDelegate.fCanvasHeight = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fCanvasWidthMax(IntPtr L)
	{
		try
		{
			// Assigned as given; nothing here compares it with fCanvasWidth or clamps it.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			AppDelegate.fCanvasWidthMax = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fPanelWidthReal(IntPtr L)
	{
		try
		{
			// The same float narrowing as fCanvasWidth; a Lua value of 0.1 is stored as the
			// nearest float.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			AppDelegate.fPanelWidthReal = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fHomeHeight(IntPtr L)
	{
		try
		{
			// This value goes through an int cast, so 88.6 from Lua is stored as 88 even though
			// the field name starts with f.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			AppDelegate.fHomeHeight = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iSizeMaskWidth(IntPtr L)
	{
		try
		{
			// Truncated to a whole int before the static field is written.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			AppDelegate.iSizeMaskWidth = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_listMyUpCard(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// CheckObject is given the expected List<int> type, and its result is cast to that
			// type. This method makes no copy of the list; the field receives the reference that
			// CheckObject returns.
			System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<int>));
			obj.listMyUpCard = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index listMyUpCard on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iAccountID(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// An account number above int.MaxValue, held in a Lua double, does not fit this cast;
			// see the range note in set_iOldGZlevel.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.iAccountID = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iAccountID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_strToken(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// CheckString reads slot 2 as a string. This method stores the result as is, with no
			// trimming or length check.
			string arg0 = ToLua.CheckString(L, 2);
			obj.strToken = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index strToken on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iLoginTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Like the other integer setters, this drops any fractional part of the Lua number.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.iLoginTime = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iLoginTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_clubClassMy(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Passing typeof(ClubClass) lets CheckObject validate slot 2 against that class before
			// the explicit cast.
			ClubClass arg0 = (ClubClass)ToLua.CheckObject(L, 2, typeof(ClubClass));
			obj.clubClassMy = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index clubClassMy on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_unionClassMy(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Validated against UnionClass in the same way, then stored by reference.
			UnionClass arg0 = (UnionClass)ToLua.CheckObject(L, 2, typeof(UnionClass));
			obj.unionClassMy = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index unionClassMy on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cityClassMy(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// The field is cityClassMy, but the checked and cast type is MainCityClubClass, not
			// ClubClass.
			MainCityClubClass arg0 = (MainCityClubClass)ToLua.CheckObject(L, 2, typeof(MainCityClubClass));
			obj.cityClassMy = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cityClassMy on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dicMainMapList(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// The whole dictionary is replaced, not merged. After this assignment, entries of the
			// previous dicMainMapList are no longer reachable through the field.
			System.Collections.Generic.Dictionary<int, MapClass> arg0 = (System.Collections.Generic.Dictionary<int, MapClass>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, MapClass>));
			obj.dicMainMapList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMainMapList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dicMapAirList(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Replaces the air-map dictionary as a whole, with the same reference semantics as
			// dicMainMapList.
			System.Collections.Generic.Dictionary<int, MapAirClass> arg0 = (System.Collections.Generic.Dictionary<int, MapAirClass>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, MapAirClass>));
			obj.dicMapAirList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMapAirList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dicUpModelid(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// An int-to-int map, checked against Dictionary<int, int>. dicUnionAirShopBuyList has
			// the same type, so only the setter name decides which field is written.
			System.Collections.Generic.Dictionary<int, int> arg0 = (System.Collections.Generic.Dictionary<int, int>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, int>));
			obj.dicUpModelid = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicUpModelid on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dicMyBaseUnitList(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Int-keyed units. dicMyBaseUnitLinkList holds the same values but with uint keys, so
			// the two dictionaries are distinct C# types.
			System.Collections.Generic.Dictionary<int, UnitClass> arg0 = (System.Collections.Generic.Dictionary<int, UnitClass>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, UnitClass>));
			obj.dicMyBaseUnitList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMyBaseUnitList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dicMyEquipList(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// dicMyEquipList, dicMyDebrisList, dicMyUpItemList and dicMyToolList all take
			// Dictionary<int, BagItemClass>. The type argument therefore cannot catch a script
			// passing one of these maps to the wrong setter.
			System.Collections.Generic.Dictionary<int, BagItemClass> arg0 = (System.Collections.Generic.Dictionary<int, BagItemClass>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, BagItemClass>));
			obj.dicMyEquipList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMyEquipList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dicMyDebrisList(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Same type and path as the equipment setter; only the target field differs.
			System.Collections.Generic.Dictionary<int, BagItemClass> arg0 = (System.Collections.Generic.Dictionary<int, BagItemClass>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, BagItemClass>));
			obj.dicMyDebrisList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMyDebrisList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dicMyUpItemList(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Another Dictionary<int, BagItemClass>. Replacing it does not affect the other three
			// bag dictionaries.
			System.Collections.Generic.Dictionary<int, BagItemClass> arg0 = (System.Collections.Generic.Dictionary<int, BagItemClass>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, BagItemClass>));
			obj.dicMyUpItemList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMyUpItemList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dicMyToolList(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// The last of the four bag setters. The catch message names dicMyToolList, so errors
			// can be traced to this field.
			System.Collections.Generic.Dictionary<int, BagItemClass> arg0 = (System.Collections.Generic.Dictionary<int, BagItemClass>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, BagItemClass>));
			obj.dicMyToolList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMyToolList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dicUnitRecoverList(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Each key maps to a List<SoldierRecoverClass>. Only the outer dictionary reference is
			// assigned, and the lists inside are left as that object holds them.
			System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<SoldierRecoverClass>> arg0 = (System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<SoldierRecoverClass>>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<SoldierRecoverClass>>));
			obj.dicUnitRecoverList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicUnitRecoverList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dicAllUnitUpList(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Three generic levels deep. The field receives the outer dictionary, and its inner
			// lists and string maps are whatever that object already contains.
			System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>> arg0 = (System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>>));
			obj.dicAllUnitUpList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicAllUnitUpList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dicMyMainTaskList(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// dicMyMainTaskList and dicMySecTaskList share the type Dictionary<int, TaskClass>, so
			// only the setter called keeps them apart.
			System.Collections.Generic.Dictionary<int, TaskClass> arg0 = (System.Collections.Generic.Dictionary<int, TaskClass>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, TaskClass>));
			obj.dicMyMainTaskList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMyMainTaskList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dicMySecTaskList(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Mirrors set_dicMyMainTaskList but writes the secondary task field.
			System.Collections.Generic.Dictionary<int, TaskClass> arg0 = (System.Collections.Generic.Dictionary<int, TaskClass>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, TaskClass>));
			obj.dicMySecTaskList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMySecTaskList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dicMyCollect(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Checked against Dictionary<int, Collect> and assigned without copying.
			System.Collections.Generic.Dictionary<int, Collect> arg0 = (System.Collections.Generic.Dictionary<int, Collect>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, Collect>));
			obj.dicMyCollect = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMyCollect on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dicMyRecruit(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Checked against Dictionary<int, Recruit>. This is separate from the int field
			// iRecruit, which set_iRecruit writes.
			System.Collections.Generic.Dictionary<int, Recruit> arg0 = (System.Collections.Generic.Dictionary<int, Recruit>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, Recruit>));
			obj.dicMyRecruit = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMyRecruit on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dicRecruinUnit(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// The name dicRecruinUnit is used as it stands; it takes the same Dictionary<int,
			// UnitClass> type as dicMyBaseUnitList.
			System.Collections.Generic.Dictionary<int, UnitClass> arg0 = (System.Collections.Generic.Dictionary<int, UnitClass>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, UnitClass>));
			obj.dicRecruinUnit = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicRecruinUnit on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dicMyBaseUnitLinkList(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Checked against Dictionary<uint, UnitClass>. A Dictionary<int, UnitClass> is a
			// different C# type, so the int-keyed unit map cannot be passed here.
			System.Collections.Generic.Dictionary<uint, UnitClass> arg0 = (System.Collections.Generic.Dictionary<uint, UnitClass>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<uint, UnitClass>));
			obj.dicMyBaseUnitLinkList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMyBaseUnitLinkList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dicMainMapLinkList(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Uint-keyed, as with the base unit link map; the int-keyed dicMainMapList is a
			// different type from this one.
			System.Collections.Generic.Dictionary<uint, MapClass> arg0 = (System.Collections.Generic.Dictionary<uint, MapClass>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<uint, MapClass>));
			obj.dicMainMapLinkList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMainMapLinkList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dicUnionMapShowList(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// A flat int-keyed map of UnionMapClass, unlike dicUnionMapList below, which nests one
			// more dictionary level.
			System.Collections.Generic.Dictionary<int, UnionMapClass> arg0 = (System.Collections.Generic.Dictionary<int, UnionMapClass>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, UnionMapClass>));
			obj.dicUnionMapShowList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicUnionMapShowList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dicUnionMapList(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Outer and inner maps are both int-keyed. Replacing the outer dictionary here does
			// not touch any inner dictionary object.
			System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, UnionMapClass>> arg0 = (System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, UnionMapClass>>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, UnionMapClass>>));
			obj.dicUnionMapList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicUnionMapList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dicUnionAirOfficialList(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Same two-level shape as dicUnionMapList, with UnionAirOfficialClass values.
			System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, UnionAirOfficialClass>> arg0 = (System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, UnionAirOfficialClass>>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, UnionAirOfficialClass>>));
			obj.dicUnionAirOfficialList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicUnionAirOfficialList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dicUnionAirShopBuyList(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Checked against Dictionary<int, int>, the same type as dicUpModelid.
			System.Collections.Generic.Dictionary<int, int> arg0 = (System.Collections.Generic.Dictionary<int, int>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, int>));
			obj.dicUnionAirShopBuyList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicUnionAirShopBuyList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dicActiveBag(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// The last setter, checked against Dictionary<int, ActiveBag>. Like every instance
			// setter here, a nil receiver yields the nil-index message from the catch below.
			System.Collections.Generic.Dictionary<int, ActiveBag> arg0 = (System.Collections.Generic.Dictionary<int, ActiveBag>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, ActiveBag>));
			obj.dicActiveBag = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicActiveBag on a nil value" : e.Message);
		}
	}
}
