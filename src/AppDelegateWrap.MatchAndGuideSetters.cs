/*
 * Lets Lua code write individual fields of an AppDelegate instance, one static method per field.
 * Each method reads the target object from Lua stack slot 1 and the new value from slot 2,
 * converts the value to the field's C# type, stores it, and returns 0 because nothing is pushed
 * back. Numbers arrive from luaL_checknumber as doubles and are narrowed by casts. One-dimensional
 * numeric arrays go through CheckNumberArray, and other types are validated through CheckObject or
 * CheckUnityObject. Any exception becomes a Lua error, with a nil-index message when slot 1 held
 * no object; the methods share no state and need no call order.
 */
using System;
using LuaInterface;

public partial class AppDelegateWrap
{
	/// <summary>
	/// Marks the static method as a native callback so the Lua runtime can call it under
	/// ahead-of-time compilation; the later methods spell the same attribute with its Attribute
	/// suffix.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__dicStartSoldiersNum(IntPtr L)
	{
		// Declared before the try so the catch can tell whether a target was ever read; it stays
		// null when slot 1 is nil or reading it throws.
		object o = null;

		try
		{
			// Slot 1 is the receiving object and slot 2 the value to store; every setter here uses
			// this layout.
			o = ToLua.ToObject(L, 1);
			// A null o casts to a null obj without error, so the NullReferenceException comes at
			// the assignment below and reaches the catch with o still null.
			AppDelegate obj = (AppDelegate)o;
			// Slot 2 is checked against Dictionary<int,int> before anything is written, so a wrong
			// type throws and leaves the old dictionary in place.
			System.Collections.Generic.Dictionary<int,int> arg0 = (System.Collections.Generic.Dictionary<int,int>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int,int>));
			obj._dicStartSoldiersNum = arg0;
			// Zero tells Lua the setter pushes no return values.
			return 0;
		}
		catch(Exception e)
		{
			// A null o yields a message in the form of Lua's own error for indexing nil. Any other
			// failure, such as a wrong value type, reports the exception's own message.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _dicStartSoldiersNum on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_iMatchType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// If slot 1 holds an object that is not an AppDelegate, this cast throws
			// InvalidCastException; o is non-null, so the catch reports that message rather than
			// the nil-index one.
			AppDelegate obj = (AppDelegate)o;
			// The double is truncated toward zero, so 2.8 stores 2. The value should lie between 0
			// and 255, because C# leaves an out-of-range double-to-byte cast unspecified outside a
			// checked context.
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.iMatchType = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iMatchType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ZhanDouMC(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Conversion to int also truncates toward zero, so 7.9 stores 7 and -1.5 stores -1.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.ZhanDouMC = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ZhanDouMC on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_iPVPMatchIndex(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// This is a byte field, so the same 0 to 255 range and truncation apply as for
			// iMatchType.
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.iPVPMatchIndex = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iPVPMatchIndex on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_iMenghuoIndex(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Same byte narrowing: a Lua 12 stores 12, and 12.5 also stores 12.
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.iMenghuoIndex = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iMenghuoIndex on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_mapClassFight(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// CheckObject validates slot 2 against MapClass first, so the explicit cast only
			// restates the type that has already been checked.
			MapClass arg0 = (MapClass)ToLua.CheckObject(L, 2, typeof(MapClass));
			obj.mapClassFight = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mapClassFight on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_unionMapClassFight(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			UnionMapClass arg0 = (UnionMapClass)ToLua.CheckObject(L, 2, typeof(UnionMapClass));
			obj.unionMapClassFight = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index unionMapClassFight on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_iFightMapCellID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Uses the same truncating int conversion as ZhanDouMC, so the cell id must fit in 32
			// bits.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.iFightMapCellID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iFightMapCellID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_mapAutoShowTask(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Has the same MapClass type as mapClassFight but writes a separate field, so the two
			// can hold different maps.
			MapClass arg0 = (MapClass)ToLua.CheckObject(L, 2, typeof(MapClass));
			obj.mapAutoShowTask = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mapAutoShowTask on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_bossMapCellID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.bossMapCellID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bossMapCellID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_bossModelID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Unlike bossMapCellID, this field is a byte, so model ids must stay within 0 to 255.
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.bossModelID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bossModelID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_changeScore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// The score is stored with int truncation; a Lua value of -3.5 becomes -3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.changeScore = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index changeScore on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_arrMyAvarageLvl(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// One-dimensional numeric arrays go through CheckNumberArray, which yields the int[]
			// the field needs.
			int[] arg0 = ToLua.CheckNumberArray<int>(L, 2);
			obj.arrMyAvarageLvl = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrMyAvarageLvl on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_arrGetUnits(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Rectangular arrays are checked with CheckObject against the exact type int[,]. This
			// file uses CheckNumberArray only for one-dimensional arrays.
			int[,] arg0 = (int[,])ToLua.CheckObject(L, 2, typeof(int[,]));
			obj.arrGetUnits = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrGetUnits on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_arrGetUnit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Differs from arrGetUnits by being one-dimensional, hence the number-array path.
			int[] arg0 = ToLua.CheckNumberArray<int>(L, 2);
			obj.arrGetUnit = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrGetUnit on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_arrGuideStepMapOPen(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Elements become short, so each step value should fit in -32768 to 32767.
			short[] arg0 = ToLua.CheckNumberArray<short>(L, 2);
			obj.arrGuideStepMapOPen = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrGuideStepMapOPen on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_arrGuideStepMapOPenTo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Converted the same way as arrGuideStepMapOPen. The two arrays are set by separate
			// calls, so nothing here keeps their lengths equal.
			short[] arg0 = ToLua.CheckNumberArray<short>(L, 2);
			obj.arrGuideStepMapOPenTo = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrGuideStepMapOPenTo on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_arrGuideMapID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Only this field changes; arrGuideMapCellID is set by its own call.
			int[] arg0 = ToLua.CheckNumberArray<int>(L, 2);
			obj.arrGuideMapID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrGuideMapID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_arrGuideMapCellID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Set independently of arrGuideMapID, so if the two arrays are read by matching index,
			// Lua must keep their lengths aligned itself.
			int[] arg0 = ToLua.CheckNumberArray<int>(L, 2);
			obj.arrGuideMapCellID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrGuideMapCellID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_arrGuideStepMatchChange(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Short elements with the same range as the map-open step arrays.
			short[] arg0 = ToLua.CheckNumberArray<short>(L, 2);
			obj.arrGuideStepMatchChange = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrGuideStepMatchChange on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_arrGuideStepMatchChangeTo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Paired by name with arrGuideStepMatchChange, but replaced on its own; a Lua script
			// that updates both must make two calls.
			short[] arg0 = ToLua.CheckNumberArray<short>(L, 2);
			obj.arrGuideStepMatchChangeTo = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrGuideStepMatchChangeTo on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_arrGuideRecruitMapID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Set on its own, without reference to arrGuideRecruitUnitID.
			int[] arg0 = ToLua.CheckNumberArray<int>(L, 2);
			obj.arrGuideRecruitMapID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrGuideRecruitMapID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_arrGuideRecruitUnitID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Like arrGuideRecruitMapID, this int[] is set by a separate call, so nothing here
			// enforces that the two have equal lengths.
			int[] arg0 = ToLua.CheckNumberArray<int>(L, 2);
			obj.arrGuideRecruitUnitID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrGuideRecruitUnitID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_liMapLinkId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Slot 2 must be a List<int> object. The field is replaced as a whole, not appended
			// to.
			System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<int>));
			obj.liMapLinkId = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index liMapLinkId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_topInfoMainMap(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// MainMapTopInfo is checked with CheckUnityObject, the checker tolua uses for Unity
			// object types; baseScene below follows the same path.
			MainMapTopInfo arg0 = (MainMapTopInfo)ToLua.CheckUnityObject(L, 2, typeof(MainMapTopInfo));
			obj.topInfoMainMap = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index topInfoMainMap on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_listTopInfoOther(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Although its elements are MainMapTopInfo, the list itself is a plain generic object,
			// so it uses CheckObject.
			System.Collections.Generic.List<MainMapTopInfo> arg0 = (System.Collections.Generic.List<MainMapTopInfo>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<MainMapTopInfo>));
			obj.listTopInfoOther = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index listTopInfoOther on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_baseScene(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Base is checked with CheckUnityObject before the cast, so a value of another type
			// raises a Lua error and the scene field keeps its old value.
			Base arg0 = (Base)ToLua.CheckUnityObject(L, 2, typeof(Base));
			obj.baseScene = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index baseScene on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_iTaskHasAwardNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// A byte count, so it holds 0 to 255; a Lua 4.0 stores 4.
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.iTaskHasAwardNum = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iTaskHasAwardNum on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_iShowAirMapNow(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Stored as a truncated int, so 1.9 stores 1.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.iShowAirMapNow = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iShowAirMapNow on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_arrPayByUnit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Another rectangular int array, validated with CheckObject in the same way as
			// arrGetUnits.
			int[,] arg0 = (int[,])ToLua.CheckObject(L, 2, typeof(int[,]));
			obj.arrPayByUnit = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrPayByUnit on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_arrPayByStar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Each number is narrowed from double to float, so values keep only about seven
			// significant digits.
			float[] arg0 = ToLua.CheckNumberArray<float>(L, 2);
			obj.arrPayByStar = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrPayByStar on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_RecruitByUnit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// A rectangular float array has to match float[,] exactly in CheckObject. A
			// one-dimensional float[] would fail the check.
			float[,] arg0 = (float[,])ToLua.CheckObject(L, 2, typeof(float[,]));
			obj.RecruitByUnit = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RecruitByUnit on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_arrRecruitByStar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// The one-dimensional float counterpart of RecruitByUnit, read through
			// CheckNumberArray like arrPayByStar.
			float[] arg0 = ToLua.CheckNumberArray<float>(L, 2);
			obj.arrRecruitByStar = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrRecruitByStar on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ISwitchTab(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// The tab index is truncated to int, so 2.5 selects 2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.ISwitchTab = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ISwitchTab on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_StrNowLuaFile(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// Slot 2 is read as a string before the field is touched, so a failed check leaves the
			// previous value unchanged.
			string arg0 = ToLua.CheckString(L, 2);
			obj.StrNowLuaFile = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index StrNowLuaFile on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_GuideStep(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate obj = (AppDelegate)o;
			// The step is stored as a truncated int, so a Lua value of 10.6 becomes 10.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.GuideStep = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index GuideStep on a nil value" : e.Message);
		}
	}
}
