/// <summary>
/// Exposes SkillModelClass to Lua through the tolua bridge. Register builds a Lua class table for
/// the type with a parameterless constructor New, a SetValue method that takes LitJson data, a
/// __tostring hook, and a long set of properties that Lua can only read. Each property getter is a
/// static native callback: it takes the instance from Lua stack slot 1, reads one member, pushes it
/// back as a Lua integer, number, string or pushed array, and returns how many results it pushed.
/// Every callback catches C# exceptions and turns them into Lua errors.
/// </summary>
public class SkillModelClassWrap
{
	/// <summary>
	/// Installs all bindings for SkillModelClass on the given state. Everything registered between
	/// BeginClass and EndClass attaches to that one class table, so any new RegFunction or RegVar
	/// line has to stay inside that pair.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Declares System.Object as the base type and passes no extra argument in the third slot,
		// so Lua sees SkillModelClass as deriving directly from object with no other inherited
		// bindings.
		L.BeginClass(typeof(SkillModelClass), typeof(System.Object), null);
		// Lua calls this with colon syntax, obj:SetValue(json), so the instance arrives as
		// argument 1 and the JSON data as argument 2.
		L.RegFunction("SetValue", (LuaInterface.LuaCSFunction)SetValue);
		// Lua-side constructor. The static C# callback behind it accepts only a call with no
		// arguments.
		L.RegFunction("New", (LuaInterface.LuaCSFunction)_CreateSkillModelClass);
		// Reuses tolua's shared ToString hook, so tostring(obj) in Lua returns the C# object's
		// string form.
		L.RegFunction("__tostring", (LuaInterface.LuaCSFunction)LuaInterface.ToLua.op_ToString);
		// Every RegVar in this block passes null as the setter, so Lua can read these properties
		// but gets no write callback. To make one writable, add a set_ callback and pass it in
		// place of null.
		L.RegVar("NoMoveNum", (LuaInterface.LuaCSFunction)get_NoMoveNum, null);
		L.RegVar("NoMoveTowTurn", (LuaInterface.LuaCSFunction)get_NoMoveTowTurn, null);
		L.RegVar("SkillID", (LuaInterface.LuaCSFunction)get_SkillID, null);
		L.RegVar("Name", (LuaInterface.LuaCSFunction)get_Name, null);
		L.RegVar("Icon", (LuaInterface.LuaCSFunction)get_Icon, null);
		L.RegVar("Intro", (LuaInterface.LuaCSFunction)get_Intro, null);
		// The byte-typed fields from here on are handed back as Lua numbers, not integers. See
		// get_Type for how that conversion works.
		L.RegVar("Type", (LuaInterface.LuaCSFunction)get_Type, null);
		L.RegVar("AttCategory", (LuaInterface.LuaCSFunction)get_AttCategory, null);
		L.RegVar("IsChange", (LuaInterface.LuaCSFunction)get_IsChange, null);
		L.RegVar("AttRange", (LuaInterface.LuaCSFunction)get_AttRange, null);
		L.RegVar("AttSoldier", (LuaInterface.LuaCSFunction)get_AttSoldier, null);
		L.RegVar("DamageRange", (LuaInterface.LuaCSFunction)get_DamageRange, null);
		L.RegVar("DamageRangeType", (LuaInterface.LuaCSFunction)get_DamageRangeType, null);
		L.RegVar("DamageTurn", (LuaInterface.LuaCSFunction)get_DamageTurn, null);
		L.RegVar("DamageType", (LuaInterface.LuaCSFunction)get_DamageType, null);
		L.RegVar("NotMove", (LuaInterface.LuaCSFunction)get_NotMove, null);
		L.RegVar("BaseDamage", (LuaInterface.LuaCSFunction)get_BaseDamage, null);
		L.RegVar("DamageDel", (LuaInterface.LuaCSFunction)get_DamageDel, null);
		L.RegVar("DamageSpurting", (LuaInterface.LuaCSFunction)get_DamageSpurting, null);
		L.RegVar("MagDefDelRate", (LuaInterface.LuaCSFunction)get_MagDefDelRate, null);
		L.RegVar("PhyDefDelRate", (LuaInterface.LuaCSFunction)get_PhyDefDelRate, null);
		L.RegVar("MagDefAddRate", (LuaInterface.LuaCSFunction)get_MagDefAddRate, null);
		L.RegVar("PhyDefAddRate", (LuaInterface.LuaCSFunction)get_PhyDefAddRate, null);
		L.RegVar("BuffTurn", (LuaInterface.LuaCSFunction)get_BuffTurn, null);
		L.RegVar("DelNumToFriend", (LuaInterface.LuaCSFunction)get_DelNumToFriend, null);
		L.RegVar("AddNumToFriend", (LuaInterface.LuaCSFunction)get_AddNumToFriend, null);
		// This is the only property backed by an array rather than a scalar or string. Its getter
		// pushes it with the generic ToLua.Push instead of a primitive push call.
		L.RegVar("ArrHurtReduceby", (LuaInterface.LuaCSFunction)get_ArrHurtReduceby, null);
		L.RegVar("HurtReduceRate", (LuaInterface.LuaCSFunction)get_HurtReduceRate, null);
		L.RegVar("MovePointAdd", (LuaInterface.LuaCSFunction)get_MovePointAdd, null);
		L.RegVar("TargetNextMoveStatus", (LuaInterface.LuaCSFunction)get_TargetNextMoveStatus, null);
		L.RegVar("SelfNextMove", (LuaInterface.LuaCSFunction)get_SelfNextMove, null);
		L.RegVar("SoundAtt", (LuaInterface.LuaCSFunction)get_SoundAtt, null);
		L.RegVar("SoundDef", (LuaInterface.LuaCSFunction)get_SoundDef, null);
		L.RegVar("ParticleAtt", (LuaInterface.LuaCSFunction)get_ParticleAtt, null);
		L.RegVar("ParticleDef", (LuaInterface.LuaCSFunction)get_ParticleDef, null);
		L.RegVar("Attanim", (LuaInterface.LuaCSFunction)get_Attanim, null);
		L.RegVar("CellChangeType", (LuaInterface.LuaCSFunction)get_CellChangeType, null);
		L.RegVar("NeedSelfSoldierNum", (LuaInterface.LuaCSFunction)get_NeedSelfSoldierNum, null);
		L.RegVar("NeedOtherUnitNum", (LuaInterface.LuaCSFunction)get_NeedOtherUnitNum, null);
		L.RegVar("ChangeNumRate", (LuaInterface.LuaCSFunction)get_ChangeNumRate, null);
		L.RegVar("HurtAddRate", (LuaInterface.LuaCSFunction)get_HurtAddRate, null);
		L.RegVar("Actioncontinue", (LuaInterface.LuaCSFunction)get_Actioncontinue, null);
		L.RegVar("Hurtreduceactionto", (LuaInterface.LuaCSFunction)get_Hurtreduceactionto, null);
		L.RegVar("Hurtaddactionto", (LuaInterface.LuaCSFunction)get_Hurtaddactionto, null);
		L.RegVar("ActionCondition", (LuaInterface.LuaCSFunction)get_ActionCondition, null);
		L.RegVar("ConditionValue", (LuaInterface.LuaCSFunction)get_ConditionValue, null);
		L.RegVar("MagDefDelActionTo", (LuaInterface.LuaCSFunction)get_MagDefDelActionTo, null);
		L.RegVar("MagDefAddActionTo", (LuaInterface.LuaCSFunction)get_MagDefAddActionTo, null);
		L.RegVar("PhyDefDelActionTo", (LuaInterface.LuaCSFunction)get_PhyDefDelActionTo, null);
		L.RegVar("PhyDefAddActionTo", (LuaInterface.LuaCSFunction)get_PhyDefAddActionTo, null);
		L.RegVar("ParticleAttAdd", (LuaInterface.LuaCSFunction)get_ParticleAttAdd, null);
		L.RegVar("ParticleDefAdd", (LuaInterface.LuaCSFunction)get_ParticleDefAdd, null);
		L.RegVar("AttWithShowEff", (LuaInterface.LuaCSFunction)get_AttWithShowEff, null);
		// Closes the class table. Registrations made after this call would not belong to
		// SkillModelClass.
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks a static method that native Lua code will call back into. Ahead-of-time
	/// runtimes such as IL2CPP need it to generate the reverse-call entry point, so every callback
	/// here carries it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSkillModelClass(System.IntPtr L)
	{
		try
		{
			// Counts all values on the Lua stack for this call. A call to SkillModelClass.New()
			// with no arguments gives 0.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only the empty-argument form is supported. For example, New(5) gives a count of 1
			// and falls through to the error below.
			if (count == 0)
			{
				SkillModelClass obj = new SkillModelClass();
				// Wraps the new instance as Lua userdata on the stack. The return value of 1 tells
				// Lua that one result is waiting to be taken.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}

			// Any other argument count raises a Lua error with this message. No object is created
			// in that case.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SkillModelClass.New");
		}
		catch (System.Exception e)
		{
			// Turns the C# exception into a Lua error so it never unwinds through Lua's native
			// frames. The same pattern closes every callback in this class.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
  		}
	}

	/// <summary>
	/// Forwards a LitJson.JsonData value from Lua to the instance's own SetValue. What that method
	/// does with the data lies outside this wrapper.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetValue(System.IntPtr L)
	{
		try
		{
			// Requires exactly two stack values, self plus the JSON argument. obj.SetValue() with
			// no argument gives a count of 1 and fails here before any cast.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Checks that slot 1 is a SkillModelClass and fails with a Lua-facing error otherwise.
			// This catches a dot-call such as obj.SetValue(json), where the JSON lands in slot 1
			// instead of the object.
			SkillModelClass obj = (SkillModelClass)LuaInterface.ToLua.CheckObject(L, 1, typeof(SkillModelClass));
			// Slot 2 must be LitJson JsonData. A plain Lua table or string is rejected, so Lua
			// code has to pass a JsonData object it got from C#.
			LitJson.JsonData arg0 = (LitJson.JsonData)LuaInterface.ToLua.CheckObject(L, 2, typeof(LitJson.JsonData));
			obj.SetValue(arg0);
			// Zero results: the call returns nothing to Lua.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
  		}
	}

	/// <summary>
	/// Pattern shared by every getter below: read self from slot 1, copy one member, push it, and
	/// return 1. Each getter reads the member at call time, so Lua sees the object's current value
	/// rather than a snapshot taken at registration.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_NoMoveNum(System.IntPtr L)
	{
		// Declared outside the try block so the catch can tell whether a non-null object was
		// obtained before the failure.
		object o = null;

		try
		{
			// Unlike SetValue, this does no type check up front. A wrong type surfaces as an
			// InvalidCastException on the next line, and its message is passed on through the
			// catch.
			o = LuaInterface.ToLua.ToObject(L, 1);
			// If slot 1 yields null, casting null to a class type still succeeds. The failure
			// happens only when the member is read on the following line.
			SkillModelClass obj = (SkillModelClass)o;
			// int members go out through lua_pushinteger so they reach Lua as integers. For
			// example, a NoMoveNum of 2 is read as 2.
			int ret = obj.NoMoveNum;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// If o is still null, from a nil self or a failed lookup, the error reads like Lua's
			// own nil-index message naming the property. Otherwise the original exception message
			// is kept, for example the cast error from a wrong self type.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index NoMoveNum on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_NoMoveTowTurn(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			int ret = obj.NoMoveTowTurn;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// Same nil-versus-other error choice as get_NoMoveNum. Only the property name inside
			// the message differs.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index NoMoveTowTurn on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_SkillID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// SkillID is an int and goes through the integer push, the same as NoMoveNum.
			int ret = obj.SkillID;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SkillID on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Name(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// String members are pushed with lua_pushstring, so Lua receives a Lua string, not
			// userdata wrapping the C# string.
			string ret = obj.Name;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Name on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Icon(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// Same string path as Name.
			string ret = obj.Icon;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Icon on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Intro(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// Same string path as Name and Icon.
			string ret = obj.Intro;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Intro on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Type(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// A byte can hold only 0 to 255. lua_pushnumber widens it to a Lua number, so a stored
			// Type of 3 arrives in Lua as 3.
			System.Byte ret = obj.Type;
			// These byte members use the number push rather than the integer push used for int
			// members. Comparing or indexing with these values in Lua still works as ordinary
			// numbers.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Type on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_AttCategory(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// Byte field, pushed on the number path described in get_Type.
			System.Byte ret = obj.AttCategory;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AttCategory on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsChange(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// Byte field, so Lua code testing this value compares against a number in 0 to 255 and
			// not against a boolean.
			System.Byte ret = obj.IsChange;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsChange on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_AttRange(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// Byte field, so the value in Lua is limited to 0 to 255.
			System.Byte ret = obj.AttRange;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AttRange on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_AttSoldier(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			System.Byte ret = obj.AttSoldier;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AttSoldier on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_DamageRange(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			System.Byte ret = obj.DamageRange;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index DamageRange on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_DamageRangeType(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// Byte field, pushed through lua_pushnumber like the others of its kind.
			System.Byte ret = obj.DamageRangeType;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index DamageRangeType on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_DamageTurn(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// Byte field. Values above 255 cannot be stored in it, whatever Lua code expects.
			System.Byte ret = obj.DamageTurn;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index DamageTurn on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_DamageType(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			System.Byte ret = obj.DamageType;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index DamageType on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_NotMove(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			System.Byte ret = obj.NotMove;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index NotMove on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_BaseDamage(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// int member, so the full 32-bit signed range, including negative values, reaches Lua
			// through the integer push.
			int ret = obj.BaseDamage;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BaseDamage on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_DamageDel(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// int member, pushed as an integer like BaseDamage.
			int ret = obj.DamageDel;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index DamageDel on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_DamageSpurting(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			int ret = obj.DamageSpurting;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index DamageSpurting on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_MagDefDelRate(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// int member on the integer path.
			int ret = obj.MagDefDelRate;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MagDefDelRate on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_PhyDefDelRate(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			int ret = obj.PhyDefDelRate;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index PhyDefDelRate on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_MagDefAddRate(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			int ret = obj.MagDefAddRate;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MagDefAddRate on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_PhyDefAddRate(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			int ret = obj.PhyDefAddRate;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index PhyDefAddRate on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_BuffTurn(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// int member, pushed as an integer.
			int ret = obj.BuffTurn;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BuffTurn on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_DelNumToFriend(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			int ret = obj.DelNumToFriend;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index DelNumToFriend on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_AddNumToFriend(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// int member, pushed as an integer.
			int ret = obj.AddNumToFriend;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AddNumToFriend on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ArrHurtReduceby(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// The member is an array of bytes, so it cannot go through a primitive push.
			System.Byte[] ret = obj.ArrHurtReduceby;
			// The generic ToLua.Push overload picks how to represent the array in Lua. This getter
			// adds no conversion of its own and, like the others, reports one result.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// Same nil-versus-other error rule as the scalar getters, even though the pushed value
			// here is an array.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ArrHurtReduceby on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_HurtReduceRate(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// Back to a single byte on the number path, unlike the array in ArrHurtReduceby.
			System.Byte ret = obj.HurtReduceRate;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index HurtReduceRate on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_MovePointAdd(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// int member, so it uses the integer push even though the byte getters around it use
			// the number push.
			int ret = obj.MovePointAdd;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MovePointAdd on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_TargetNextMoveStatus(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// Byte field, pushed as a number.
			System.Byte ret = obj.TargetNextMoveStatus;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index TargetNextMoveStatus on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_SelfNextMove(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			System.Byte ret = obj.SelfNextMove;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SelfNextMove on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_SoundAtt(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// String member, pushed as a Lua string like Name.
			string ret = obj.SoundAtt;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SoundAtt on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_SoundDef(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// String member on the same path as SoundAtt.
			string ret = obj.SoundDef;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SoundDef on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ParticleAtt(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// String member, pushed as a Lua string.
			string ret = obj.ParticleAtt;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ParticleAtt on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ParticleDef(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// String member, pushed as a Lua string.
			string ret = obj.ParticleDef;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ParticleDef on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Attanim(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// Byte field, not a string, even though it sits among the sound and particle string
			// members.
			System.Byte ret = obj.Attanim;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Attanim on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_CellChangeType(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// Byte field, pushed as a number.
			System.Byte ret = obj.CellChangeType;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CellChangeType on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_NeedSelfSoldierNum(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// Byte field, so any count it holds is capped at 255.
			System.Byte ret = obj.NeedSelfSoldierNum;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index NeedSelfSoldierNum on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_NeedOtherUnitNum(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			System.Byte ret = obj.NeedOtherUnitNum;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index NeedOtherUnitNum on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChangeNumRate(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// Byte field, pushed as a number. Any scaling Lua applies to it is up to the calling
			// script.
			System.Byte ret = obj.ChangeNumRate;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ChangeNumRate on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_HurtAddRate(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			System.Byte ret = obj.HurtAddRate;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index HurtAddRate on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Actioncontinue(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// Byte field, pushed as a number.
			System.Byte ret = obj.Actioncontinue;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Actioncontinue on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Hurtreduceactionto(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			System.Byte ret = obj.Hurtreduceactionto;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Hurtreduceactionto on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Hurtaddactionto(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			System.Byte ret = obj.Hurtaddactionto;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Hurtaddactionto on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ActionCondition(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// Byte field. Lua reads it as a number in 0 to 255.
			System.Byte ret = obj.ActionCondition;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ActionCondition on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ConditionValue(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// Byte field, pushed as a number.
			System.Byte ret = obj.ConditionValue;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ConditionValue on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_MagDefDelActionTo(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			System.Byte ret = obj.MagDefDelActionTo;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MagDefDelActionTo on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_MagDefAddActionTo(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// Byte field, pushed as a number.
			System.Byte ret = obj.MagDefAddActionTo;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MagDefAddActionTo on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_PhyDefDelActionTo(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			System.Byte ret = obj.PhyDefDelActionTo;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index PhyDefDelActionTo on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_PhyDefAddActionTo(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			System.Byte ret = obj.PhyDefAddActionTo;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index PhyDefAddActionTo on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ParticleAttAdd(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// Byte field, despite the similar name to the string member ParticleAtt, so Lua
			// receives a number here.
			System.Byte ret = obj.ParticleAttAdd;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ParticleAttAdd on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ParticleDefAdd(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// Byte field. Its string-typed counterpart is ParticleDef.
			System.Byte ret = obj.ParticleDefAdd;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ParticleDefAdd on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_AttWithShowEff(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillModelClass obj = (SkillModelClass)o;
			// Last property registered in Register. It follows the same byte-to-number pattern as
			// the others.
			System.Byte ret = obj.AttWithShowEff;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// Error path as in every getter. A new getter added to this class should keep the same
			// message format with its own property name.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AttWithShowEff on a nil value" : e.Message);
		}
	}
}
