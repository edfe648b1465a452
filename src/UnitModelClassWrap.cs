/*
 * Exposes UnitModelClass to Lua through ToLua. Register builds one class table holding a
 * constructor, a SetValue method, a string conversion and one read-only property per field. Native
 * Lua calls each bound static function with the state pointer. Every callback reads its inputs
 * from the Lua stack by slot number and returns how many values it pushed. Getters read their
 * field again on every access and push it with the Lua call that suits its C# type, and any C#
 * exception is caught and turned into a Lua error instead of escaping into native code.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no fields of its own; each callback works only on the Lua stack it is handed and on the
/// object found in slot 1.
/// </summary>
public class UnitModelClassWrap
{
	public static void Register(LuaState L)
	{
		// Opens the class table for UnitModelClass with System.Object as its base type; every
		// RegFunction and RegVar below goes into this table until EndClass closes it, so new
		// members must be registered between the two calls.
		L.BeginClass(typeof(UnitModelClass), typeof(System.Object));
		L.RegFunction("SetValue", SetValue);
		// Lua reaches the constructor as UnitModelClass.New, which maps to _CreateUnitModelClass
		// below.
		L.RegFunction("New", _CreateUnitModelClass);
		// Uses ToLua's shared op_ToString helper rather than a wrapper written in this class, so
		// tostring on an instance needs no code here.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each RegVar pairs a Lua name with a getter and a null setter, so this wrapper gives Lua
		// read access to these fields only.
		L.RegVar("fPays", get_fPays, null);
		L.RegVar("IconID", get_IconID, null);
		L.RegVar("ID", get_ID, null);
		L.RegVar("Name", get_Name, null);
		L.RegVar("Intro", get_Intro, null);
		L.RegVar("Type", get_Type, null);
		L.RegVar("SubType", get_SubType, null);
		L.RegVar("Gender", get_Gender, null);
		L.RegVar("Arms", get_Arms, null);
		L.RegVar("Num", get_Num, null);
		L.RegVar("Hurt", get_Hurt, null);
		L.RegVar("Life", get_Life, null);
		L.RegVar("AttType", get_AttType, null);
		L.RegVar("AttValue", get_AttValue, null);
		L.RegVar("AttAddValue", get_AttAddValue, null);
		// The array and list fields (ArrAttTarge, ArrEquip, ArrSkillID, ArrSkill, RecruitID,
		// Recruitodd) have getters that push the container as a whole instead of a single scalar.
		L.RegVar("ArrAttTarge", get_ArrAttTarge, null);
		L.RegVar("PhysicalDef", get_PhysicalDef, null);
		L.RegVar("MagicDef", get_MagicDef, null);
		L.RegVar("AttRange", get_AttRange, null);
		L.RegVar("CritRate", get_CritRate, null);
		L.RegVar("CritValue", get_CritValue, null);
		L.RegVar("MovePoint", get_MovePoint, null);
		L.RegVar("ArrEquip", get_ArrEquip, null);
		L.RegVar("SkillNum", get_SkillNum, null);
		L.RegVar("ArrSkillID", get_ArrSkillID, null);
		L.RegVar("ArrSkill", get_ArrSkill, null);
		L.RegVar("StarNeed", get_StarNeed, null);
		L.RegVar("ExpValue", get_ExpValue, null);
		L.RegVar("Armscardgid", get_Armscardgid, null);
		L.RegVar("Country", get_Country, null);
		L.RegVar("SpecialModel", get_SpecialModel, null);
		L.RegVar("WQModelID", get_WQModelID, null);
		L.RegVar("ZBModelID", get_ZBModelID, null);
		L.RegVar("ArmModelID", get_ArmModelID, null);
		L.RegVar("HandModelID", get_HandModelID, null);
		L.RegVar("WaistModelID", get_WaistModelID, null);
		L.RegVar("Fetters", get_Fetters, null);
		L.RegVar("RecruitID", get_RecruitID, null);
		L.RegVar("Recruitodd", get_Recruitodd, null);
		// Closes the class opened by BeginClass; the pair must stay balanced.
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks this static method as a callback that native Lua invokes through a
	/// function pointer, which ahead-of-time compiled platforms need to call back into managed
	/// code.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateUnitModelClass(System.IntPtr L)
	{
		// The try keeps managed exceptions from crossing into native Lua; the catch turns them
		// into a Lua error.
		try
		{
			// lua_gettop returns the number of values on the stack, which here is the argument
			// count: UnitModelClass.New() gives 0 and UnitModelClass.New(5) gives 1.
			int count = LuaDLL.lua_gettop(L);

			// Only the parameterless form is accepted. A colon call, UnitModelClass:New(), passes
			// the class table as an argument, so count becomes 1 and the call fails.
			if (count == 0)
			{
				UnitModelClass obj = new UnitModelClass();
				// PushObject wraps the new instance for Lua; returning 1 tells Lua that one result
				// is on the stack.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises a Lua error with this message; its return value is passed on
				// so the callback keeps its int signature.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UnitModelClass.New");
			}
		}
		catch(Exception e)
		{
			// toluaL_exception turns the C# exception into a Lua error that carries its message.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Bridges the instance method SetValue, taking its receiver from slot 1 and the JSON argument
	/// from slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetValue(System.IntPtr L)
	{
		try
		{
			// Exactly two stack values are required. A colon call, obj:SetValue(data), supplies
			// both the instance and the data, while obj.SetValue(data) leaves only one value and
			// fails this check.
			ToLua.CheckArgsCount(L, 2);
			// CheckObject verifies the type in each slot before the cast runs, so the casts here
			// only see values that passed that check.
			UnitModelClass obj = (UnitModelClass)ToLua.CheckObject(L, 1, typeof(UnitModelClass));
			LitJson.JsonData arg0 = (LitJson.JsonData)ToLua.CheckObject(L, 2, typeof(LitJson.JsonData));
			// All field loading is left to UnitModelClass.SetValue; the getters below return
			// whatever it stored on their next read.
			obj.SetValue(arg0);
			// Returns 0 because nothing was pushed, so Lua sees no result from the call.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Every getter in this class follows the same pattern: fetch slot 1, cast it, read one field,
	/// push it, and return 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_fPays(System.IntPtr L)
	{
		// o is declared outside the try so the catch can tell a missing instance apart from other
		// failures.
		object o = null;

		try
		{
			// ToObject fetches slot 1 with no type check. If the value is some other type, the
			// cast on the next line throws and the catch reports e.Message.
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			// When o is null the cast succeeds, and this field read throws a
			// NullReferenceException, which the catch reports as indexing fPays on a nil value.
			System.Single ret = obj.fPays;
			// fPays is a Single, and lua_pushnumber widens it to a double, so a stored 0.1f
			// reaches Lua as 0.100000001490116… rather than exactly 0.1.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// The nil-specific text replaces the exception message only when slot 1 yielded no
			// object; all other failures keep e.Message.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fPays on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IconID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Int32 ret = obj.IconID;
			// Int32 fields go through lua_pushinteger. The narrower byte and short fields further
			// down use lua_pushnumber, and every value they can hold fits in a Lua number exactly.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IconID on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// ID is read straight from the field on every call; nothing in this wrapper caches it or
	/// checks it for uniqueness.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Int32 ret = obj.ID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Name(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.String ret = obj.Name;
			// Strings go through lua_pushstring; the getter passes the field as read, with no
			// conversion on the C# side.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Name on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Intro(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.String ret = obj.Intro;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Intro on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Type(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			// A Byte holds 0 to 255 and is pushed as a number, so a stored 3 arrives in Lua as 3.
			System.Byte ret = obj.Type;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Type on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SubType(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Byte ret = obj.SubType;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SubType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Gender(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Byte ret = obj.Gender;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Gender on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Arms(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Byte ret = obj.Arms;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Arms on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Num(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			// A UInt16 covers 0 to 65535, and pushing it as a number keeps every one of those
			// values exact.
			System.UInt16 ret = obj.Num;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Num on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Hurt(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Int32 ret = obj.Hurt;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Hurt on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Life(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Int32 ret = obj.Life;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Life on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AttType(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Byte ret = obj.AttType;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AttType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AttValue(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Int32 ret = obj.AttValue;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AttValue on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AttAddValue(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			// Int16 is the only signed narrow field here, so negative values down to -32768 pass
			// through lua_pushnumber unchanged, as do positive ones up to 32767.
			System.Int16 ret = obj.AttAddValue;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AttAddValue on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ArrAttTarge(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Byte[] ret = obj.ArrAttTarge;
			// The byte array goes through the array overload of ToLua.Push rather than a
			// per-element loop here, so ToLua decides how Lua sees the elements.
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ArrAttTarge on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PhysicalDef(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Int32 ret = obj.PhysicalDef;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index PhysicalDef on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MagicDef(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Int32 ret = obj.MagicDef;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MagicDef on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AttRange(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			// AttRange is a Byte like Type, pushed as a number in the range 0 to 255.
			System.Byte ret = obj.AttRange;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AttRange on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CritRate(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			// CritRate is also a Byte, so it arrives in Lua as a whole number from 0 to 255 with
			// no scaling applied here.
			System.Byte ret = obj.CritRate;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CritRate on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CritValue(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Int32 ret = obj.CritValue;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CritValue on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MovePoint(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Byte ret = obj.MovePoint;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MovePoint on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ArrEquip(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Int32[] ret = obj.ArrEquip;
			// Uses the same array path as ArrAttTarge, but with Int32 elements.
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ArrEquip on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SkillNum(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			// SkillNum is its own Int32 field, read as stored; this getter does not derive it from
			// ArrSkillID or ArrSkill.
			System.Int32 ret = obj.SkillNum;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SkillNum on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ArrSkillID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Int32[] ret = obj.ArrSkillID;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ArrSkillID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ArrSkill(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			SkillModelClass[] ret = obj.ArrSkill;
			// The array holds SkillModelClass instances and is pushed through the same array
			// overload of Push as the numeric arrays.
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ArrSkill on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_StarNeed(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			// StarNeed is stored as a string, not a number, so Lua receives it as a string value.
			System.String ret = obj.StarNeed;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index StarNeed on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ExpValue(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Int32 ret = obj.ExpValue;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ExpValue on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Armscardgid(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Int32 ret = obj.Armscardgid;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Armscardgid on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Country(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Int32 ret = obj.Country;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Country on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SpecialModel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			// SpecialModel is a Byte pushed as a number, so Lua gets a value from 0 to 255.
			System.Byte ret = obj.SpecialModel;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SpecialModel on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_WQModelID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			// The model ID getters from here through WaistModelID all push Int32 values with
			// lua_pushinteger.
			System.Int32 ret = obj.WQModelID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index WQModelID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ZBModelID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Int32 ret = obj.ZBModelID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ZBModelID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ArmModelID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Int32 ret = obj.ArmModelID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ArmModelID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HandModelID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Int32 ret = obj.HandModelID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index HandModelID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_WaistModelID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Int32 ret = obj.WaistModelID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index WaistModelID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Fetters(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.String ret = obj.Fetters;
			// Fetters is passed to Lua as the string held in the field, with no parsing done on
			// the C# side.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Fetters on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RecruitID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Collections.Generic.List<System.Int32> ret = obj.RecruitID;
			// Lists use PushObject rather than the array overload of Push, so the List<int> goes
			// to Lua as a wrapped C# object instead of taking the array path.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RecruitID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Recruitodd(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnitModelClass obj = (UnitModelClass)o;
			System.Collections.Generic.List<System.Int32> ret = obj.Recruitodd;
			// Takes the same object path as RecruitID; the getter reads the field as it stands and
			// does no check against RecruitID.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// As in every getter, calling this with nil in slot 1 yields the error "attempt to
			// index Recruitodd on a nil value"; a non-null object of the wrong type yields the
			// cast exception's message instead.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Recruitodd on a nil value" : e.Message);
		}
	}
}
