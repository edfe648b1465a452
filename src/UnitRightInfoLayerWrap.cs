/*
 * Exposes UnitRightInfoLayer to Lua through the ToLua binding. Register declares the class under
 * Base, maps six instance methods plus equality and tostring, and attaches getter/setter pairs for
 * twelve fields. Each callback receives the raw Lua state, reads self from stack slot 1 and any
 * argument from slot 2, calls the matching C# member, and returns how many values it pushed back
 * onto the Lua stack. Every failure is caught and handed to toluaL_exception, so managed
 * exceptions become Lua errors instead of unwinding through native Lua code. Lua sees none of
 * these members until Register has run.
 */
using System;

using LuaInterface;



public class UnitRightInfoLayerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Everything registered between BeginClass and EndClass is attached to
		// UnitRightInfoLayer's Lua metatable, and naming Base as the parent lets Lua lookups fall
		// back to Base's registration for members not listed here.
		L.BeginClass(typeof(UnitRightInfoLayer), typeof(Base), null);
		L.RegFunction("showRightLayer", showRightLayer);
		L.RegFunction("showChooseEqu", showChooseEqu);
		L.RegFunction("Back", Back);
		L.RegFunction("changeEqu", changeEqu);
		L.RegFunction("showRightModelLayer", showRightModelLayer);
		L.RegFunction("MsgDelegate", MsgDelegate);
		// Routing __eq to op_Equality makes Lua's == on two wrapped objects use Unity's object
		// comparison rather than plain userdata identity.
		L.RegFunction("__eq", op_Equality);
		// Tostring comes from the shared ToLua helper rather than from a method in this wrapper.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each RegVar pairs a getter and a setter: reading the field in Lua calls get_*, assigning
		// to it calls set_*.
		L.RegVar("tfStarParent", get_tfStarParent, set_tfStarParent);
		L.RegVar("tfSkillParent", get_tfSkillParent, set_tfSkillParent);
		L.RegVar("tfEquipParent", get_tfEquipParent, set_tfEquipParent);
		L.RegVar("tfProfessionaParent", get_tfProfessionaParent, set_tfProfessionaParent);
		L.RegVar("tfDetailTop", get_tfDetailTop, set_tfDetailTop);
		L.RegVar("tfScrollView", get_tfScrollView, set_tfScrollView);
		L.RegVar("ImgChip", get_ImgChip, set_ImgChip);
		L.RegVar("textChipNum", get_textChipNum, set_textChipNum);
		L.RegVar("utype", get_utype, set_utype);
		L.RegVar("textPro", get_textPro, set_textPro);
		L.RegVar("textName", get_textName, set_textName);
		L.RegVar("ImgRight", get_ImgRight, set_ImgRight);
		L.EndClass();
	}




	/// <summary>
	/// The attribute marks this static method as a native-callable Lua C function, which
	/// ahead-of-time compiled platforms need for callbacks from the Lua library.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int showRightLayer(IntPtr L)
	{
		try
		{
			// The count includes self in slot 1, so a Lua call obj:showRightLayer(u) passes 2
			// arguments; calling with a dot and omitting self fails this check.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// CheckObject raises an error unless slot 1 holds a UnitRightInfoLayer, so the method
			// is never invoked on a value of another type.
			UnitRightInfoLayer obj = (UnitRightInfoLayer)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnitRightInfoLayer));
			UnitClass arg0 = (UnitClass)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnitClass));
			obj.showRightLayer(arg0);
			// Returns 0 because nothing is pushed back to Lua.
			return 0;
		}
		catch (System.Exception e)
		{
			// Any exception from the argument checks or from showRightLayer itself is converted
			// into a Lua error here.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int showChooseEqu(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnitRightInfoLayer));
			// luaL_checknumber yields a double and the cast truncates toward zero, so 2.9 from Lua
			// arrives as 2 and -1.5 as -1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.showChooseEqu(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Back(IntPtr L)
	{
		try
		{
			// Only self is expected, so Lua must call obj:Back() with no extra arguments; any
			// count other than 1 fails.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnitRightInfoLayer));
			obj.Back();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int changeEqu(IntPtr L)
	{
		try
		{
			// Like Back, changeEqu takes no argument besides self.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnitRightInfoLayer));
			obj.changeEqu();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int showRightModelLayer(IntPtr L)
	{
		try
		{
			// Two slots: self plus the model object.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnitRightInfoLayer));
			// Slot 2 must hold a UnitModelClass, a different type from the UnitClass that
			// showRightLayer checks for.
			UnitModelClass arg0 = (UnitModelClass)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnitModelClass));
			obj.showRightModelLayer(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int MsgDelegate(IntPtr L)
	{
		try
		{
			// Self plus the stream makes 2 arguments.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnitRightInfoLayer));
			// The stream is type-checked before MsgDelegate runs, so a wrong value from Lua never
			// reaches the handler.
			NetBitStream arg0 = (NetBitStream)LuaInterface.ToLua.CheckObject(L, 2, typeof(NetBitStream));
			obj.MsgDelegate(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so the cast throws if either side is not a
			// UnityEngine.Object; that exception is caught below.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's overloaded == compares the underlying engine objects and treats a destroyed
			// object as equal to null, so the result can differ from raw reference equality.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// One boolean is pushed, so 1 is returned.
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_tfStarParent(IntPtr L)
	{
		// o is declared outside the try so the catch can tell whether self was nil.
		object o = null;

		try
		{
			// Unlike the methods above, getters use ToObject, which does not reject nil: a nil
			// self gives null, the cast succeeds, and the field read then throws
			// NullReferenceException.
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			UnityEngine.Transform ret = obj.tfStarParent;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			// When self was nil the Lua error names the field being read; a non-null self of the
			// wrong type throws InvalidCastException instead, and that exception's message is
			// kept.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tfStarParent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_tfSkillParent(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			// Same path as get_tfStarParent, reading a different Transform field.
			UnityEngine.Transform ret = obj.tfSkillParent;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tfSkillParent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_tfEquipParent(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			// Pushes the Transform currently stored in the field and returns one value.
			UnityEngine.Transform ret = obj.tfEquipParent;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tfEquipParent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_tfProfessionaParent(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			UnityEngine.Transform ret = obj.tfProfessionaParent;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			// The nil-self message again names this specific field so the Lua error points to the
			// failed read.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tfProfessionaParent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_tfDetailTop(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			UnityEngine.Transform ret = obj.tfDetailTop;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tfDetailTop on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_tfScrollView(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			UnityEngine.Transform ret = obj.tfScrollView;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tfScrollView on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ImgChip(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			// This getter reads a UI Image field rather than a Transform; the stack handling is
			// unchanged.
			UnityEngine.UI.Image ret = obj.ImgChip;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ImgChip on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_textChipNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			// Reads the Text component field and pushes it as the single return value.
			UnityEngine.UI.Text ret = obj.textChipNum;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index textChipNum on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_utype(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			// Unlike the component getters, this one reads a UnitType value and pushes it through
			// the matching ToLua overload.
			UnitType ret = obj.utype;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index utype on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_textPro(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			UnityEngine.UI.Text ret = obj.textPro;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			// Same error handling as the other getters: nil self yields the field-specific
			// message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index textPro on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_textName(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			UnityEngine.UI.Text ret = obj.textName;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index textName on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ImgRight(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			// Last getter; it follows the same one-value pattern as the rest.
			UnityEngine.UI.Image ret = obj.ImgRight;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ImgRight on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_tfStarParent(IntPtr L)
	{
		// Setters also keep o outside the try so a nil self can be reported by field name.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			// Slot 2 is checked against Transform before the assignment, so a wrong-type value
			// raises an error and leaves the field unchanged.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.tfStarParent = arg0;
			// Setters push nothing, so they return 0.
			return 0;
		}
		catch(System.Exception e)
		{
			// A wrong-type value in slot 2 leaves o non-null, so its exception message is passed
			// through unchanged instead of the nil-self text.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tfStarParent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_tfSkillParent(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			// Same check-then-assign order as set_tfStarParent, guarding tfSkillParent.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.tfSkillParent = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tfSkillParent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_tfEquipParent(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.tfEquipParent = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tfEquipParent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_tfProfessionaParent(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			// The Transform check runs before the field is touched, keeping the old value on
			// failure.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.tfProfessionaParent = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tfProfessionaParent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_tfDetailTop(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.tfDetailTop = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tfDetailTop on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_tfScrollView(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.tfScrollView = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tfScrollView on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ImgChip(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			// Image setters check against UnityEngine.UI.Image, so passing a Text or a Transform
			// is rejected.
			UnityEngine.UI.Image arg0 = (UnityEngine.UI.Image)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Image));
			obj.ImgChip = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ImgChip on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_textChipNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			// The value must be a UnityEngine.UI.Text component before it replaces textChipNum.
			UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			obj.textChipNum = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index textChipNum on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_utype(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			UnitType arg0 = (UnitType)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnitType));
			obj.utype = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index utype on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_textPro(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			// Check-then-assign again, here for textPro.
			UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			obj.textPro = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index textPro on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_textName(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			obj.textName = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index textName on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ImgRight(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnitRightInfoLayer obj = (UnitRightInfoLayer)o;
			// Last setter; as in all the others, the argument is validated before ImgRight is
			// overwritten.
			UnityEngine.UI.Image arg0 = (UnityEngine.UI.Image)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Image));
			obj.ImgRight = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			// A nil self reports the field name ImgRight; any other failure keeps the original
			// exception text.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ImgRight on a nil value" : e.Message);
		}
	}
}
