/// <summary>
/// Exposes UnionMapClass to Lua scripts through ToLua. Register builds one Lua class table whose
/// entries route to the static callbacks below. Those cover construction, the SetValue call, a
/// __tostring metamethod and seventeen properties, ten read-write and seven read-only. Every
/// callback takes its arguments from the Lua stack, reaches the C# object and pushes any result
/// back. It returns the number of values it left for Lua. Any exception is handed to
/// toluaL_exception inside the callback, so it becomes a Lua error instead of escaping into native
/// code.
/// </summary>
public class UnionMapClassWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Everything registered before EndClass goes into this class table; passing typeof(object)
		// as the base means no other wrapped class supplies inherited members.
		L.BeginClass(typeof(UnionMapClass), typeof(object));
		L.RegFunction("SetValue", new LuaInterface.LuaCSFunction(UnionMapClassWrap.SetValue));
		// Lua scripts create instances with UnionMapClass.New(), which only works with no
		// arguments, as _CreateUnionMapClass shows.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(UnionMapClassWrap._CreateUnionMapClass));
		// Printing or tostring() on an instance goes through ToLua's shared op_ToString, not a
		// wrapper defined here.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter, so Lua reads and assignments such as
		// obj.ModelID = 5 go to get_ModelID and set_ModelID.
		L.RegVar("ModelID", new LuaInterface.LuaCSFunction(UnionMapClassWrap.get_ModelID), new LuaInterface.LuaCSFunction(UnionMapClassWrap.set_ModelID));
		L.RegVar("ModelClass", new LuaInterface.LuaCSFunction(UnionMapClassWrap.get_ModelClass), new LuaInterface.LuaCSFunction(UnionMapClassWrap.set_ModelClass));
		L.RegVar("MyNeedNum", new LuaInterface.LuaCSFunction(UnionMapClassWrap.get_MyNeedNum), new LuaInterface.LuaCSFunction(UnionMapClassWrap.set_MyNeedNum));
		L.RegVar("NpcNeedNum", new LuaInterface.LuaCSFunction(UnionMapClassWrap.get_NpcNeedNum), new LuaInterface.LuaCSFunction(UnionMapClassWrap.set_NpcNeedNum));
		L.RegVar("MapLinkID", new LuaInterface.LuaCSFunction(UnionMapClassWrap.get_MapLinkID), new LuaInterface.LuaCSFunction(UnionMapClassWrap.set_MapLinkID));
		L.RegVar("MapCellID", new LuaInterface.LuaCSFunction(UnionMapClassWrap.get_MapCellID), new LuaInterface.LuaCSFunction(UnionMapClassWrap.set_MapCellID));
		L.RegVar("NpcNum", new LuaInterface.LuaCSFunction(UnionMapClassWrap.get_NpcNum), new LuaInterface.LuaCSFunction(UnionMapClassWrap.set_NpcNum));
		L.RegVar("ArrNPCList", new LuaInterface.LuaCSFunction(UnionMapClassWrap.get_ArrNPCList), new LuaInterface.LuaCSFunction(UnionMapClassWrap.set_ArrNPCList));
		L.RegVar("IDifficulty", new LuaInterface.LuaCSFunction(UnionMapClassWrap.get_IDifficulty), new LuaInterface.LuaCSFunction(UnionMapClassWrap.set_IDifficulty));
		// A null setter makes the property read-only from Lua. That holds for ArmCategory, the
		// four Owner entries, EndTime and AirID, which have no set_ callback here.
		L.RegVar("ArmCategory", new LuaInterface.LuaCSFunction(UnionMapClassWrap.get_ArmCategory), null);
		L.RegVar("OwnerCID", new LuaInterface.LuaCSFunction(UnionMapClassWrap.get_OwnerCID), null);
		L.RegVar("OwnerName", new LuaInterface.LuaCSFunction(UnionMapClassWrap.get_OwnerName), null);
		L.RegVar("OwnerUnionID", new LuaInterface.LuaCSFunction(UnionMapClassWrap.get_OwnerUnionID), null);
		L.RegVar("OwnerUnionName", new LuaInterface.LuaCSFunction(UnionMapClassWrap.get_OwnerUnionName), null);
		L.RegVar("EndTime", new LuaInterface.LuaCSFunction(UnionMapClassWrap.get_EndTime), null);
		L.RegVar("IStrength", new LuaInterface.LuaCSFunction(UnionMapClassWrap.get_IStrength), new LuaInterface.LuaCSFunction(UnionMapClassWrap.set_IStrength));
		L.RegVar("AirID", new LuaInterface.LuaCSFunction(UnionMapClassWrap.get_AirID), null);
		// Closes the table opened by BeginClass; registrations must stay between the two calls.
		L.EndClass();
	}
	/// <summary>
	/// The attribute lets native Lua code call this static method directly under ahead-of-time
	/// compilation; every callback in the class carries it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateUnionMapClass(System.IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop gives the argument count, which is how the constructor tells New() apart
			// from New(x).
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				// Only the parameterless constructor is reachable from Lua; the new object is
				// pushed as userdata and the single result is reported by returning 1.
				UnionMapClass o = new UnionMapClass();
				LuaInterface.ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				// Any argument, e.g. UnionMapClass.New(1) with a count of 1, is rejected with a
				// Lua error instead of being ignored.
				result = LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UnionMapClass.New");
			}
		}
		catch (System.Exception e)
		{
			// Passing null as the message leaves toluaL_exception to build the error text from the
			// exception itself.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetValue(System.IntPtr L)
	{
		int result;
		try
		{
			// The count of 3 includes the instance itself, so Lua must call obj:SetValue(stream,
			// header) with colon syntax; a dot call with two arguments fails here.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			// CheckObject raises a Lua error if a slot holds the wrong type, so a bad instance,
			// stream or header stops the call before SetValue runs.
			UnionMapClass unionMapClass = (UnionMapClass)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnionMapClass));
			NetBitStream stream = (NetBitStream)LuaInterface.ToLua.CheckObject(L, 2, typeof(NetBitStream));
			MessageIdentifiers.MessageHeader header = (MessageIdentifiers.MessageHeader)LuaInterface.ToLua.CheckObject(L, 3, typeof(MessageIdentifiers.MessageHeader));
			// All reading from the stream is done by UnionMapClass.SetValue; this wrapper pushes
			// nothing and returns 0.
			unionMapClass.SetValue(stream, header);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ModelID(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Slot 1 holds the instance the property was read on, unlike SetValue, which uses the
			// checked CheckObject.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			// If slot 1 yields null, this cast still succeeds and the property read on the next
			// line throws; the catch below turns that into a nil-index message.
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			System.Int32 modelID = unionMapClass.ModelID;
			LuaInterface.LuaDLL.lua_pushinteger(L, modelID);
			result = 1;
		}
		catch (System.Exception e)
		{
			// A null object gives the fixed "attempt to index ModelID on a nil value" text;
			// otherwise the exception's own message is passed on, e.g. for a failed cast.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index ModelID on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ModelClass(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			MapModelClass modelClass = unionMapClass.ModelClass;
			// ModelClass is a reference type, so it goes back as a userdata wrapper via PushObject
			// instead of as a plain Lua value.
			LuaInterface.ToLua.PushObject(L, modelClass);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index ModelClass on a nil value" : e.Message);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MyNeedNum(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			System.Byte myNeedNum = unionMapClass.MyNeedNum;
			// Byte values are widened to double and pushed as Lua numbers, so Lua sees 0 to 255;
			// the Int32 getters use lua_pushinteger instead.
			LuaInterface.LuaDLL.lua_pushnumber(L, (double)myNeedNum);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index MyNeedNum on a nil value" : e.Message);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_NpcNeedNum(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			System.Byte npcNeedNum = unionMapClass.NpcNeedNum;
			// Same byte-to-number path as MyNeedNum.
			LuaInterface.LuaDLL.lua_pushnumber(L, (double)npcNeedNum);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index NpcNeedNum on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MapLinkID(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			System.Int32 mapLinkID = unionMapClass.MapLinkID;
			// Int32 values go through lua_pushinteger and reach Lua as whole numbers.
			LuaInterface.LuaDLL.lua_pushinteger(L, mapLinkID);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index MapLinkID on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MapCellID(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			System.Int32 mapCellID = unionMapClass.MapCellID;
			LuaInterface.LuaDLL.lua_pushinteger(L, mapCellID);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index MapCellID on a nil value" : e.Message);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_NpcNum(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			System.Byte npcNum = unionMapClass.NpcNum;
			// NpcNum is a byte like the other count fields and comes back as a number.
			LuaInterface.LuaDLL.lua_pushnumber(L, (double)npcNum);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index NpcNum on a nil value" : e.Message);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ArrNPCList(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			UnitClass[] arrNPCList = unionMapClass.ArrNPCList;
			// The cast to System.Array selects ToLua's array overload of Push, so Lua gets the
			// UnitClass[] as an array object.
			LuaInterface.ToLua.Push(L, (System.Array)arrNPCList);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index ArrNPCList on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IDifficulty(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			System.Int32 iDifficulty = unionMapClass.IDifficulty;
			LuaInterface.LuaDLL.lua_pushinteger(L, iDifficulty);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index IDifficulty on a nil value" : e.Message);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ArmCategory(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			System.Byte armCategory = unionMapClass.ArmCategory;
			// ArmCategory is read-only from Lua, yet its getter follows the same byte path as the
			// writable counts.
			LuaInterface.LuaDLL.lua_pushnumber(L, (double)armCategory);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index ArmCategory on a nil value" : e.Message);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OwnerCID(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			System.Int32 ownerCID = unionMapClass.OwnerCID;
			// OwnerCID is read-only from Lua; a set attempt never reaches this wrapper.
			LuaInterface.LuaDLL.lua_pushinteger(L, ownerCID);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index OwnerCID on a nil value" : e.Message);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OwnerName(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			System.String ownerName = unionMapClass.OwnerName;
			// The C# string is pushed with lua_pushstring, so Lua receives a string value.
			LuaInterface.LuaDLL.lua_pushstring(L, ownerName);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index OwnerName on a nil value" : e.Message);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OwnerUnionID(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			System.Int32 ownerUnionID = unionMapClass.OwnerUnionID;
			LuaInterface.LuaDLL.lua_pushinteger(L, ownerUnionID);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index OwnerUnionID on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OwnerUnionName(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			System.String ownerUnionName = unionMapClass.OwnerUnionName;
			// Same string path as OwnerName.
			LuaInterface.LuaDLL.lua_pushstring(L, ownerUnionName);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index OwnerUnionName on a nil value" : e.Message);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_EndTime(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			System.Int32 endTime = unionMapClass.EndTime;
			// EndTime is an Int32 and, having no setter, can only be read from Lua.
			LuaInterface.LuaDLL.lua_pushinteger(L, endTime);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index EndTime on a nil value" : e.Message);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IStrength(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			System.Int32 iStrength = unionMapClass.IStrength;
			// IStrength is readable and writable, unlike the Owner and EndTime entries.
			LuaInterface.LuaDLL.lua_pushinteger(L, iStrength);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index IStrength on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_AirID(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			System.Int32 airID = unionMapClass.AirID;
			// AirID is the last read-only property registered.
			LuaInterface.LuaDLL.lua_pushinteger(L, airID);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index AirID on a nil value" : e.Message);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_ModelID(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// In the setters, slot 1 is the instance being assigned to and slot 2 is the new
			// value.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			// luaL_checknumber raises a Lua error for non-numbers; the cast to int drops any
			// fraction toward zero, so obj.ModelID = 7.9 stores 7.
			System.Int32 modelID = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			unionMapClass.ModelID = modelID;
			// Returning 0 tells Lua the assignment pushes no values.
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index ModelID on a nil value" : e.Message);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_ModelClass(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			// A value that is not a MapModelClass raises a Lua error here, before the property is
			// touched.
			MapModelClass modelClass = (MapModelClass)LuaInterface.ToLua.CheckObject(L, 2, typeof(MapModelClass));
			unionMapClass.ModelClass = modelClass;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index ModelClass on a nil value" : e.Message);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_MyNeedNum(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			// The number is cast straight to byte with no range check here; the fraction is
			// dropped, so 12.6 stores 12.
			System.Byte myNeedNum = (byte)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			unionMapClass.MyNeedNum = myNeedNum;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index MyNeedNum on a nil value" : e.Message);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_NpcNeedNum(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			// Same byte conversion as set_MyNeedNum.
			System.Byte npcNeedNum = (byte)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			unionMapClass.NpcNeedNum = npcNeedNum;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index NpcNeedNum on a nil value" : e.Message);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_MapLinkID(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			// Truncating cast to int, as in set_ModelID.
			System.Int32 mapLinkID = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			unionMapClass.MapLinkID = mapLinkID;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index MapLinkID on a nil value" : e.Message);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_MapCellID(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			// Same checked-number-then-int conversion as the other Int32 setters.
			System.Int32 mapCellID = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			unionMapClass.MapCellID = mapCellID;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index MapCellID on a nil value" : e.Message);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_NpcNum(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			// Byte conversion as in set_MyNeedNum; only values from 0 to 255 fit the field.
			System.Byte npcNum = (byte)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			unionMapClass.NpcNum = npcNum;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index NpcNum on a nil value" : e.Message);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_ArrNPCList(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			// CheckObjectArray turns the Lua argument into a UnitClass[] and raises a Lua error if
			// it cannot.
			UnitClass[] arrNPCList = LuaInterface.ToLua.CheckObjectArray<UnitClass>(L, 2);
			// The array produced by CheckObjectArray is assigned as it is.
			unionMapClass.ArrNPCList = arrNPCList;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index ArrNPCList on a nil value" : e.Message);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_IDifficulty(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			// Truncating conversion as in set_ModelID, e.g. -2.5 stores -2.
			System.Int32 iDifficulty = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			unionMapClass.IDifficulty = iDifficulty;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index IDifficulty on a nil value" : e.Message);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_IStrength(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			UnionMapClass unionMapClass = (UnionMapClass)obj;
			// Last writable property; same int conversion and zero-result return as the other
			// Int32 setters.
			System.Int32 iStrength = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			unionMapClass.IStrength = iStrength;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index IStrength on a nil value" : e.Message);
		}
		return result;
	}
}
