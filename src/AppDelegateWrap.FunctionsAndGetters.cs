/*
 * Lets Lua scripts call AppDelegate's instance methods and read its fields through ToLua. Each
 * static callback takes the Lua state L, reads its arguments from the Lua stack, calls or reads
 * the matching AppDelegate member, pushes any result and returns how many values it pushed.
 * Instance callbacks expect the AppDelegate itself in stack slot 1 and their arguments from slot 2
 * on, which is how a Lua colon call supplies them. Overloaded methods pick an overload by the
 * total stack size, self included; the others demand an exact count. Every callback catches C#
 * exceptions and hands them to toluaL_exception, so none leaves the callback as a C# exception.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

// The part of AppDelegateWrap that its Register names but the other parts lack: the method callbacks and the getters.
public partial class AppDelegateWrap
{
	/// <summary>
	/// MonoPInvokeCallback marks this static method as callable from native Lua code, which
	/// ahead-of-time builds need for any delegate handed to native code. LoadScene has three
	/// overloads, chosen by stack size: 2 means self plus a scene string, 3 adds one boolean, and 4
	/// adds two booleans.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadScene(IntPtr L)
	{
		try
		{
			// lua_gettop counts every value on the stack, the receiver included. A nil passed
			// explicitly still counts, so obj:LoadScene("a", nil) lands in the three-value branch
			// and then meets the boolean check on slot 3.
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				// Slot 1 must hold an AppDelegate. Anything else stops the call here with an error
				// before LoadScene runs.
				AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
				string arg0 = ToLua.CheckString(L, 2);
				obj.LoadScene(arg0);
				// Returning 0 tells Lua that the call produced no values.
				return 0;
			}
			else if (count == 3)
			{
				AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
				string arg0 = ToLua.CheckString(L, 2);
				// Slot 3 must pass luaL_checkboolean before the two-argument overload is called.
				bool arg1 = LuaDLL.luaL_checkboolean(L, 3);
				obj.LoadScene(arg0, arg1);
				return 0;
			}
			else if (count == 4)
			{
				AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
				string arg0 = ToLua.CheckString(L, 2);
				bool arg1 = LuaDLL.luaL_checkboolean(L, 3);
				bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
				// The arguments keep their stack order: slot 2 is the first parameter, slot 3 the
				// second and slot 4 the third.
				obj.LoadScene(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				// Any other stack size, such as 0, 1 or 5, reaches this branch and raises a Lua
				// error that names the method.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: AppDelegate.LoadScene");
			}
		}
		catch (Exception e)
		{
			// The caught C# exception becomes an error raised in L, so the script sees a Lua
			// error, not a C# exception crossing into native code.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// This is a fixed-arity wrapper: it takes only the receiver, passes no arguments and returns
	/// nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadSceneEnd(IntPtr L)
	{
		try
		{
			// CheckArgsCount raises an error unless the stack holds exactly one value, so an extra
			// argument is rejected, not ignored.
			ToLua.CheckArgsCount(L, 1);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			obj.LoadSceneEnd();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the receiver and forwards to ShowLuaPanelOK; no value goes back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowLuaPanelOK(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			obj.ShowLuaPanelOK();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Needs exactly two stack values: the receiver and one boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CloseLuaPanel(IntPtr L)
	{
		try
		{
			// The count passed to CheckArgsCount includes the receiver, which is why one parameter
			// means 2 here.
			ToLua.CheckArgsCount(L, 2);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.CloseLuaPanel(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the receiver and calls ClearMyMapAirList with no arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearMyMapAirList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			obj.ClearMyMapAirList();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the receiver and calls ClearRecoverList. Any extra value fails the count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearRecoverList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			obj.ClearRecoverList();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the receiver and calls ClearMyMainMapList.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearMyMainMapList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			obj.ClearMyMainMapList();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the receiver and calls ClearMyBaseUnitList.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearMyBaseUnitList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			obj.ClearMyBaseUnitList();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Needs the receiver plus one number, which is narrowed to int before ClearMyItemList is
	/// called.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearMyItemList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			// luaL_checknumber yields a double and the cast truncates toward zero, so 2.9 becomes
			// 2 and -2.9 becomes -2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.ClearMyItemList(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Reads one number from slot 2, truncates it to int and passes it to getInt. The int result is
	/// the single value returned to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getInt(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int o = obj.getInt(arg0);
			// Pushing one value and returning 1 must agree. The return count tells Lua how many of
			// the top stack values are results.
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Needs exactly three stack values: the receiver and two numbers, each truncated to int and
	/// passed in order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setIntValue(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// Slot 3 becomes the second parameter. For example, obj:setIntValue(5, 7.8) calls
			// setIntValue(5, 7).
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			obj.setIntValue(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the receiver and returns the int from getServerTime as one Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getServerTime(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			int o = obj.getServerTime();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the receiver and returns GetJunXiangLimit's int as one Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetJunXiangLimit(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			int o = obj.GetJunXiangLimit();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// SetCoinAndYuanBao has two overloads, chosen by stack size: 3 passes two ints and 4 passes
	/// three. Each number is truncated toward zero.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetCoinAndYuanBao(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// With three values on the stack, that is the receiver and two numbers, the
			// two-parameter overload runs.
			if (count == 3)
			{
				AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
				int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
				obj.SetCoinAndYuanBao(arg0, arg1);
				return 0;
			}
			else if (count == 4)
			{
				AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
				int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
				int arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
				obj.SetCoinAndYuanBao(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				// Stack sizes other than 3 or 4 end here with an error naming SetCoinAndYuanBao.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: AppDelegate.SetCoinAndYuanBao");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// ChangeTopInfo has two overloads: no arguments, or one boolean. The stack size including the
	/// receiver selects between them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChangeTopInfo(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// A bare obj:ChangeTopInfo() leaves only the receiver on the stack, so the count is 1.
			if (count == 1)
			{
				AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
				obj.ChangeTopInfo();
				return 0;
			}
			else if (count == 2)
			{
				AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
				bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
				obj.ChangeTopInfo(arg0);
				return 0;
			}
			else
			{
				// A count of 0, meaning no receiver at all, or 3 and above ends here.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: AppDelegate.ChangeTopInfo");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the receiver and calls ShowRechargeLayer. Nothing is returned to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowRechargeLayer(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			obj.ShowRechargeLayer();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the receiver and calls ShowQianDao.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowQianDao(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			obj.ShowQianDao();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the receiver and returns GetCoinNum's int as one Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCoinNum(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			int o = obj.GetCoinNum();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the receiver and returns GetYuanBaoNum's int as one Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetYuanBaoNum(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			int o = obj.GetYuanBaoNum();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Needs the receiver plus one number, truncated to int, for ShowArmyDetail.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowArmyDetail(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.ShowArmyDetail(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// GetToolListByCategory takes one or two numbers, each narrowed to short, and returns a
	/// List&lt;BagItemClass&gt; to Lua. A stack size of 2 selects the one-argument overload and 3
	/// selects the two-argument one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetToolListByCategory(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
				// The cast to short drops the fractional part, so 4.5 becomes 4.
				short arg0 = (short)LuaDLL.luaL_checknumber(L, 2);
				List<BagItemClass> o = obj.GetToolListByCategory(arg0);
				// The list goes to Lua through PushObject, and the callback reports exactly one
				// result.
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 3)
			{
				AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
				short arg0 = (short)LuaDLL.luaL_checknumber(L, 2);
				short arg1 = (short)LuaDLL.luaL_checknumber(L, 3);
				List<BagItemClass> o = obj.GetToolListByCategory(arg0, arg1);
				ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				// Any stack size other than 2 or 3 raises an error naming GetToolListByCategory.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: AppDelegate.GetToolListByCategory");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Needs the receiver and a UnitClass, and returns IfImageGreeAdd2's boolean as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IfImageGreeAdd2(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			// The second object is type-checked just like the receiver, so passing a number or a
			// different class in slot 2 raises an error.
			UnitClass arg0 = (UnitClass)ToLua.CheckObject(L, 2, typeof(UnitClass));
			bool o = obj.IfImageGreeAdd2(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Needs the receiver plus one number, which is narrowed to byte for ChangeWorldMapAirShow.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChangeWorldMapAirShow(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			// The cast to byte drops the fractional part, so 2.6 becomes 2.
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.ChangeWorldMapAirShow(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Needs the receiver plus one number, truncated to int, for SaveDateToSdk.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SaveDateToSdk(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SaveDateToSdk(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the receiver and calls DoExit. Nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DoExit(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			obj.DoExit();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the receiver and returns GetChannelID's int as one Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetChannelID(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			int o = obj.GetChannelID();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// SetAroundMaskShow has three overloads, chosen by stack size: 1 means no arguments, 2 means
	/// one boolean and 3 means two booleans.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetAroundMaskShow(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
				obj.SetAroundMaskShow();
				return 0;
			}
			else if (count == 2)
			{
				AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
				bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
				obj.SetAroundMaskShow(arg0);
				return 0;
			}
			else if (count == 3)
			{
				AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
				bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
				// Both flags must be real booleans. Slot 2 feeds the first parameter and slot 3
				// the second.
				bool arg1 = LuaDLL.luaL_checkboolean(L, 3);
				obj.SetAroundMaskShow(arg0, arg1);
				return 0;
			}
			else
			{
				// A stack size of 0, or of 4 and above, ends here with an error.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: AppDelegate.SetAroundMaskShow");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Backs equality between two Unity objects from Lua. It takes exactly two values and returns
	/// one boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject, unlike CheckObject, accepts a nil on either side. A value that is not a
			// UnityEngine.Object makes this cast throw, and the catch turns that into a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, under which a destroyed Unity object
			// compares equal to null. Comparing a destroyed object with nil therefore yields true.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Getter for the instance field iClubID: it reads the receiver from slot 1 and pushes one
	/// value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iClubID(IntPtr L)
	{
		// o is declared outside the try so that the catch can tell a nil receiver from other
		// failures.
		object o = null;

		try
		{
			// For a nil in slot 1, o stays null, and the cast lets null through. Reading iClubID
			// then throws, and the catch sees o == null.
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			uint ret = self.iClubID;
			// iClubID is a uint. lua_pushnumber takes it as a double, which holds every uint
			// exactly, so 4000000000 stays 4000000000.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// A nil receiver gives the message "attempt to index iClubID on a nil value". A
			// receiver of the wrong type fails the cast instead, and that exception's own message
			// is reported.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iClubID on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Same pattern as get_iClubID, but the int goes through lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iSoldierID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.iSoldierID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iSoldierID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iGuideStepSecond(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.iGuideStepSecond;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iGuideStepSecond on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads the static AppDelegate.iServerTimeSpan. No receiver is read, so the value is the same
	/// whatever is passed, and no nil-receiver message is needed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iServerTimeSpan(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushinteger(L, AppDelegate.iServerTimeSpan);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Instance int getter for iServerID. A nil receiver gets the nil-index message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iServerID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.iServerID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iServerID on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Instance getter that pushes strServerName as a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_strServerName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			string ret = self.strServerName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index strServerName on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Instance int getter for iMapCount.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iMapCount(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.iMapCount;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iMapCount on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Instance int getters follow from here. Each pairs its own field name with the nil-index
	/// message it reports.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iReward7(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.iReward7;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iReward7 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iReward30(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.iReward30;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iReward30 on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Instance int getter for iSign30, with the same nil handling as the other instance getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iSign30(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.iSign30;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iSign30 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iFirstReward(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.iFirstReward;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iFirstReward on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iOnReward(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.iOnReward;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iOnReward on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Instance int getter for iShowChatPanel.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iShowChatPanel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.iShowChatPanel;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iShowChatPanel on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iOnRewardTimer(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.iOnRewardTimer;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iOnRewardTimer on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// mapNow is a MapClass object, so it goes to Lua through PushObject, not through a primitive
	/// push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mapNow(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			MapClass ret = self.mapNow;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mapNow on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Instance getter that pushes isInside as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isInside(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			bool ret = self.isInside;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isInside on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Instance boolean getter for isQianDao.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isQianDao(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			bool ret = self.isQianDao;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isQianDao on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iCanRecoverModelID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.iCanRecoverModelID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iCanRecoverModelID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iPackageID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.iPackageID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iPackageID on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Instance boolean getter for bGZup. The other getters up to iUnionPanel push ints.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bGZup(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			bool ret = self.bGZup;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bGZup on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iOldGZlevel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.iOldGZlevel;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iOldGZlevel on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iExpedition(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.iExpedition;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iExpedition on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iGarrison(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.iGarrison;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iGarrison on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iRecruit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.iRecruit;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iRecruit on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iCreate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.iCreate;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iCreate on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iHaveHelp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.iHaveHelp;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iHaveHelp on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iHaveApply(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.iHaveApply;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iHaveApply on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iUnionPanel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.iUnionPanel;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iUnionPanel on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Static boolean getter for blnIphoteX. Like the other static getters, it never touches the
	/// stack's contents.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_blnIphoteX(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushboolean(L, AppDelegate.blnIphoteX);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Static getter that pushes fCanvasWidth with lua_pushnumber, so scripts receive it as a Lua
	/// number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fCanvasWidth(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushnumber(L, AppDelegate.fCanvasWidth);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fCanvasHeight(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushnumber(L, AppDelegate.fCanvasHeight);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Static number getter for fCanvasWidthMax.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fCanvasWidthMax(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushnumber(L, AppDelegate.fCanvasWidthMax);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Static number getter for fPanelWidthReal.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fPanelWidthReal(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushnumber(L, AppDelegate.fPanelWidthReal);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// fHomeHeight goes through lua_pushinteger, unlike the three canvas values above, so Lua
	/// receives it as an integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fHomeHeight(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushinteger(L, AppDelegate.fHomeHeight);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Static integer getter for iSizeMaskWidth.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iSizeMaskWidth(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushinteger(L, AppDelegate.iSizeMaskWidth);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Instance getter that hands the List&lt;int&gt; in listMyUpCard to Lua through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_listMyUpCard(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			System.Collections.Generic.List<int> ret = self.listMyUpCard;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index listMyUpCard on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iAccountID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.iAccountID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iAccountID on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Instance getter that pushes strToken as a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_strToken(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			string ret = self.strToken;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index strToken on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iLoginTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.iLoginTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iLoginTime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// The three getters starting here push the single objects clubClassMy, unionClassMy and
	/// cityClassMy through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_clubClassMy(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			ClubClass ret = self.clubClassMy;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index clubClassMy on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_unionClassMy(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			UnionClass ret = self.unionClassMy;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index unionClassMy on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cityClassMy(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			MainCityClubClass ret = self.cityClassMy;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cityClassMy on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// The dictionary getters from here on share one shape: read the field from the receiver, push
	/// it with PushObject, and return 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dicMainMapList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			System.Collections.Generic.Dictionary<int, MapClass> ret = self.dicMainMapList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMainMapList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dicMapAirList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			System.Collections.Generic.Dictionary<int, MapAirClass> ret = self.dicMapAirList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMapAirList on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// dicUpModelid maps int to int and is pushed as one object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dicUpModelid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			System.Collections.Generic.Dictionary<int, int> ret = self.dicUpModelid;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicUpModelid on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dicMyBaseUnitList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			System.Collections.Generic.Dictionary<int, UnitClass> ret = self.dicMyBaseUnitList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMyBaseUnitList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dicMyEquipList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			System.Collections.Generic.Dictionary<int, BagItemClass> ret = self.dicMyEquipList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMyEquipList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dicMyDebrisList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			System.Collections.Generic.Dictionary<int, BagItemClass> ret = self.dicMyDebrisList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMyDebrisList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dicMyUpItemList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			System.Collections.Generic.Dictionary<int, BagItemClass> ret = self.dicMyUpItemList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMyUpItemList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dicMyToolList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			System.Collections.Generic.Dictionary<int, BagItemClass> ret = self.dicMyToolList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMyToolList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dicUnitRecoverList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// The value type here is a List of SoldierRecoverClass per int key, pushed as a single
			// object.
			System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<SoldierRecoverClass>> ret = self.dicUnitRecoverList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicUnitRecoverList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dicAllUnitUpList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// This is a three-level nesting: int keys, Lists, and string-to-string dictionaries,
			// all pushed as one object.
			System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>> ret = self.dicAllUnitUpList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicAllUnitUpList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dicMyMainTaskList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			System.Collections.Generic.Dictionary<int, TaskClass> ret = self.dicMyMainTaskList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMyMainTaskList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dicMySecTaskList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			System.Collections.Generic.Dictionary<int, TaskClass> ret = self.dicMySecTaskList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMySecTaskList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dicMyCollect(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			System.Collections.Generic.Dictionary<int, Collect> ret = self.dicMyCollect;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMyCollect on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dicMyRecruit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			System.Collections.Generic.Dictionary<int, Recruit> ret = self.dicMyRecruit;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMyRecruit on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dicRecruinUnit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			System.Collections.Generic.Dictionary<int, UnitClass> ret = self.dicRecruinUnit;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicRecruinUnit on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dicMyBaseUnitLinkList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// The key type here is uint, as it is in dicMainMapLinkList below.
			System.Collections.Generic.Dictionary<uint, UnitClass> ret = self.dicMyBaseUnitLinkList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMyBaseUnitLinkList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dicMainMapLinkList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			System.Collections.Generic.Dictionary<uint, MapClass> ret = self.dicMainMapLinkList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicMainMapLinkList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dicUnionMapShowList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			System.Collections.Generic.Dictionary<int, UnionMapClass> ret = self.dicUnionMapShowList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicUnionMapShowList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dicUnionMapList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// dicUnionMapList nests one dictionary per int key, each mapping int to UnionMapClass.
			System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, UnionMapClass>> ret = self.dicUnionMapList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicUnionMapList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dicUnionAirOfficialList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, UnionAirOfficialClass>> ret = self.dicUnionAirOfficialList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicUnionAirOfficialList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dicUnionAirShopBuyList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			System.Collections.Generic.Dictionary<int, int> ret = self.dicUnionAirShopBuyList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicUnionAirShopBuyList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dicActiveBag(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			System.Collections.Generic.Dictionary<int, ActiveBag> ret = self.dicActiveBag;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dicActiveBag on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// The double underscore comes from joining get_ with the field name _dicStartSoldiersNum,
	/// which itself starts with an underscore.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__dicStartSoldiersNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			System.Collections.Generic.Dictionary<int,int> ret = self._dicStartSoldiersNum;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _dicStartSoldiersNum on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// iMatchType is a byte. lua_pushnumber widens it to a double, so the value 0 to 255 arrives
	/// unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iMatchType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			byte ret = self.iMatchType;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iMatchType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ZhanDouMC(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// ZhanDouMC is an int and is pushed as a Lua integer.
			int ret = self.ZhanDouMC;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ZhanDouMC on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iPVPMatchIndex(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// iPVPMatchIndex is a byte pushed as a number, as in get_iMatchType.
			byte ret = self.iPVPMatchIndex;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iPVPMatchIndex on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iMenghuoIndex(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// iMenghuoIndex is also a byte pushed as a number.
			byte ret = self.iMenghuoIndex;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iMenghuoIndex on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Instance getter that pushes mapClassFight, a MapClass, through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mapClassFight(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			MapClass ret = self.mapClassFight;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mapClassFight on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Instance getter that pushes unionMapClassFight, a UnionMapClass, through PushObject. A nil
	/// receiver reports the nil-index message for that field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_unionMapClassFight(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			UnionMapClass ret = self.unionMapClassFight;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index unionMapClassFight on a nil value" : e.Message);
		}
	}
}
