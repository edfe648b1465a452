/*
 * Exposes the SkillInfoTitle component to Lua scripts through the ToLua binding layer. Register
 * builds the Lua class table, inheriting from BaseTitle, and binds three methods, equality, string
 * conversion and five field accessors to the static callbacks below. Each callback reads its
 * arguments from the Lua stack, calls the matching C# member and returns how many values it pushed
 * back. Every callback catches exceptions and turns them into Lua errors through toluaL_exception,
 * so a C# failure surfaces as a script error.
 */
using System;
using LuaInterface;

public class SkillInfoTitleWrap
{
	/// <summary>
	/// The RegFunction and RegVar calls only attach to the class while they sit between BeginClass
	/// and EndClass. Passing BaseTitle as the base lets Lua reach members registered for that base
	/// type.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(SkillInfoTitle), typeof(BaseTitle), null);
		L.RegFunction("Show", new LuaCSFunction(SkillInfoTitleWrap.Show));
		L.RegFunction("ShowModel", new LuaCSFunction(SkillInfoTitleWrap.ShowModel));
		L.RegFunction("Hide", new LuaCSFunction(SkillInfoTitleWrap.Hide));
		// Lua's == on two instances calls op_Equality, which uses Unity's object comparison
		// instead of Lua reference identity.
		L.RegFunction("__eq", new LuaCSFunction(SkillInfoTitleWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// RegVar pairs a getter and a setter, so the field can be both read and assigned from Lua.
		L.RegVar("tfInfo", new LuaCSFunction(SkillInfoTitleWrap.get_tfInfo), new LuaCSFunction(SkillInfoTitleWrap.set_tfInfo));
		L.RegVar("textName", new LuaCSFunction(SkillInfoTitleWrap.get_textName), new LuaCSFunction(SkillInfoTitleWrap.set_textName));
		L.RegVar("textInfo", new LuaCSFunction(SkillInfoTitleWrap.get_textInfo), new LuaCSFunction(SkillInfoTitleWrap.set_textInfo));
		L.RegVar("textDes", new LuaCSFunction(SkillInfoTitleWrap.get_textDes), new LuaCSFunction(SkillInfoTitleWrap.set_textDes));
		L.RegVar("textName1", new LuaCSFunction(SkillInfoTitleWrap.get_textName1), new LuaCSFunction(SkillInfoTitleWrap.set_textName1));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Show(IntPtr L)
	{
		int result;
		try
		{
			// The count includes the instance itself, because a colon call such as
			// title:Show(skill, true) passes title as argument 1, which makes 3 arguments.
			ToLua.CheckArgsCount(L, 3);
			SkillInfoTitle skillInfoTitle = (SkillInfoTitle)ToLua.CheckObject(L, 1, typeof(SkillInfoTitle));
			SkillClass skillclass = (SkillClass)ToLua.CheckObject(L, 2, typeof(SkillClass));
			bool flag = LuaDLL.luaL_checkboolean(L, 3);
			// Argument 3 has been checked as a boolean, and argument 2 has been checked against
			// SkillClass before this call.
			skillInfoTitle.Show(skillclass, flag);
			// Zero means nothing was pushed, so the call returns no values to Lua.
			result = 0;
		}
		catch (Exception e)
		{
			// The exception is reported to Lua as an error, and the value returned here is handed
			// back as the callback's result.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowModel(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			SkillInfoTitle skillInfoTitle = (SkillInfoTitle)ToLua.CheckObject(L, 1, typeof(SkillInfoTitle));
			SkillModelClass skillModelClass = (SkillModelClass)ToLua.CheckObject(L, 2, typeof(SkillModelClass));
			bool boolValue = LuaDLL.luaL_checkboolean(L, 3);
			// The Lua number arrives as a double and the cast truncates toward zero, so 2.7
			// becomes 2 and -2.7 becomes -2.
			int intValue = (int)LuaDLL.luaL_checknumber(L, 4);
			skillInfoTitle.ShowModel(skillModelClass, boolValue, intValue);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Hide(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SkillInfoTitle skillInfoTitle = (SkillInfoTitle)ToLua.CheckObject(L, 1, typeof(SkillInfoTitle));
			skillInfoTitle.Hide();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so a non-Unity value makes the cast throw, and the
			// catch reports that as a Lua error.
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == treats a destroyed object as equal to null, unlike plain
			// reference equality.
			bool flag = obj == obj2;
			LuaDLL.lua_pushboolean(L, flag);
			// One value, the boolean result, was pushed for Lua.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tfInfo(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// If Lua passes nil, obj stays null and the cast yields null, so reading the field
			// throws. The catch then reports "attempt to index ... on a nil value" instead of the
			// raw exception message.
			obj = ToLua.ToObject(L, 1);
			SkillInfoTitle skillInfoTitle = (SkillInfoTitle)obj;
			UnityEngine.Transform tfInfo = skillInfoTitle.tfInfo;
			// The cast to UnityEngine.Object picks ToLua's Unity object overload of Push.
			ToLua.Push(L, (UnityEngine.Object)tfInfo);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index tfInfo on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_textName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillInfoTitle skillInfoTitle = (SkillInfoTitle)obj;
			UnityEngine.UI.Text textName = skillInfoTitle.textName;
			// UnityEngine.UI.Text derives from UnityEngine.Object, so Push can take it without a
			// cast.
			ToLua.Push(L, textName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index textName on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_textInfo(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillInfoTitle skillInfoTitle = (SkillInfoTitle)obj;
			UnityEngine.UI.Text textInfo = skillInfoTitle.textInfo;
			ToLua.Push(L, textInfo);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index textInfo on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_textDes(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillInfoTitle skillInfoTitle = (SkillInfoTitle)obj;
			UnityEngine.UI.Text textDes = skillInfoTitle.textDes;
			ToLua.Push(L, textDes);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index textDes on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_textName1(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillInfoTitle skillInfoTitle = (SkillInfoTitle)obj;
			// This getter reads the textName1 field, although the local variable is named
			// textName.
			UnityEngine.UI.Text textName = skillInfoTitle.textName1;
			ToLua.Push(L, textName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index textName1 on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_tfInfo(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillInfoTitle skillInfoTitle = (SkillInfoTitle)obj;
			// CheckUnityObject validates argument 2 against Transform. A wrong type throws, and
			// the catch turns that into a Lua error.
			UnityEngine.Transform tfInfo = (UnityEngine.Transform)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			skillInfoTitle.tfInfo = tfInfo;
			// A setter pushes nothing, so it returns zero values.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index tfInfo on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_textName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillInfoTitle skillInfoTitle = (SkillInfoTitle)obj;
			// The new value is type-checked against Text before the assignment, so a failed check
			// leaves the field unchanged.
			UnityEngine.UI.Text textName = (UnityEngine.UI.Text)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			skillInfoTitle.textName = textName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index textName on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_textInfo(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillInfoTitle skillInfoTitle = (SkillInfoTitle)obj;
			UnityEngine.UI.Text textInfo = (UnityEngine.UI.Text)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			skillInfoTitle.textInfo = textInfo;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index textInfo on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_textDes(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillInfoTitle skillInfoTitle = (SkillInfoTitle)obj;
			UnityEngine.UI.Text textDes = (UnityEngine.UI.Text)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			skillInfoTitle.textDes = textDes;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index textDes on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_textName1(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SkillInfoTitle skillInfoTitle = (SkillInfoTitle)obj;
			UnityEngine.UI.Text textName = (UnityEngine.UI.Text)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			// Like the other setters, this assigns the field directly on the component, and the
			// change is visible to later C# reads.
			skillInfoTitle.textName1 = textName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index textName1 on a nil value");
		}
		return result;
	}
}
