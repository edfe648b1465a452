/*
 * Exposes UnitInfoLayer to Lua scripts through ToLua. Register builds a Lua class table whose
 * entries point at the static callbacks below. Each callback reads its arguments from the Lua
 * stack, calls or touches the matching UnitInfoLayer member, and pushes any result back. Method
 * callbacks take the layer itself as argument 1, as a Lua colon call supplies it. Field callbacks
 * come in getter/setter pairs that read the layer from slot 1 and, for setters, the new value from
 * slot 2. Register has to run on the LuaState before any script uses these members, and every
 * callback turns a managed exception into a Lua error.
 */
using System;
using System.Collections;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Holds no state of its own: every member is static and works only on the Lua stack handed in, so
/// one set of callbacks serves every UnitInfoLayer instance that scripts hold.
/// </summary>
public class UnitInfoLayerWrap
{
	/// <summary>
	/// Called once per LuaState during binding setup; scripts that index UnitInfoLayer members
	/// before this runs will not find them.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Opens the class table with BaseLayer as its base, so a member not registered here is
		// looked up through the BaseLayer binding. Every RegFunction and RegVar call until
		// EndClass attaches to this table, so new registrations must stay between the two calls.
		L.BeginClass(typeof(UnitInfoLayer), typeof(BaseLayer), null);
		// The string is the exact name Lua scripts call, case included; the mixed styles below,
		// such as showStarEffect beside ShowLayer, must be matched as written in script code.
		L.RegFunction("ShowLayerInMatch", new LuaCSFunction(UnitInfoLayerWrap.ShowLayerInMatch));
		L.RegFunction("ShowLayer", new LuaCSFunction(UnitInfoLayerWrap.ShowLayer));
		L.RegFunction("ShowEquipLayer", new LuaCSFunction(UnitInfoLayerWrap.ShowEquipLayer));
		L.RegFunction("ShowLayer_Card", new LuaCSFunction(UnitInfoLayerWrap.ShowLayer_Card));
		L.RegFunction("ShowLayerInfo", new LuaCSFunction(UnitInfoLayerWrap.ShowLayerInfo));
		L.RegFunction("showStarEffect", new LuaCSFunction(UnitInfoLayerWrap.showStarEffect));
		L.RegFunction("showEquipInfo", new LuaCSFunction(UnitInfoLayerWrap.showEquipInfo));
		L.RegFunction("ShowModelLayer", new LuaCSFunction(UnitInfoLayerWrap.ShowModelLayer));
		L.RegFunction("showTextEffect", new LuaCSFunction(UnitInfoLayerWrap.showTextEffect));
		L.RegFunction("FontSize", new LuaCSFunction(UnitInfoLayerWrap.FontSize));
		L.RegFunction("FontSize2", new LuaCSFunction(UnitInfoLayerWrap.FontSize2));
		L.RegFunction("ImgGreen_Onclick", new LuaCSFunction(UnitInfoLayerWrap.ImgGreen_Onclick));
		// Installs the __eq metamethod, so Lua's == on two UnitInfoLayer userdata runs op_Equality
		// instead of comparing the userdata handles.
		L.RegFunction("__eq", new LuaCSFunction(UnitInfoLayerWrap.op_Equality));
		// __tostring reuses ToLua's shared helper rather than a callback from this class.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter: reading layer.tfPanelInfo in Lua runs the
		// getter, and assigning to it runs the setter.
		L.RegVar("tfPanelInfo", new LuaCSFunction(UnitInfoLayerWrap.get_tfPanelInfo), new LuaCSFunction(UnitInfoLayerWrap.set_tfPanelInfo));
		L.RegVar("tfParent", new LuaCSFunction(UnitInfoLayerWrap.get_tfParent), new LuaCSFunction(UnitInfoLayerWrap.set_tfParent));
		L.RegVar("img_Type", new LuaCSFunction(UnitInfoLayerWrap.get_img_Type), new LuaCSFunction(UnitInfoLayerWrap.set_img_Type));
		L.RegVar("tfStarParent", new LuaCSFunction(UnitInfoLayerWrap.get_tfStarParent), new LuaCSFunction(UnitInfoLayerWrap.set_tfStarParent));
		L.RegVar("textName", new LuaCSFunction(UnitInfoLayerWrap.get_textName), new LuaCSFunction(UnitInfoLayerWrap.set_textName));
		L.RegVar("textLvl", new LuaCSFunction(UnitInfoLayerWrap.get_textLvl), new LuaCSFunction(UnitInfoLayerWrap.set_textLvl));
		L.RegVar("uType", new LuaCSFunction(UnitInfoLayerWrap.get_uType), new LuaCSFunction(UnitInfoLayerWrap.set_uType));
		L.RegVar("textNum", new LuaCSFunction(UnitInfoLayerWrap.get_textNum), new LuaCSFunction(UnitInfoLayerWrap.set_textNum));
		L.RegVar("textHurt", new LuaCSFunction(UnitInfoLayerWrap.get_textHurt), new LuaCSFunction(UnitInfoLayerWrap.set_textHurt));
		L.RegVar("textLife", new LuaCSFunction(UnitInfoLayerWrap.get_textLife), new LuaCSFunction(UnitInfoLayerWrap.set_textLife));
		L.RegVar("textAtt", new LuaCSFunction(UnitInfoLayerWrap.get_textAtt), new LuaCSFunction(UnitInfoLayerWrap.set_textAtt));
		L.RegVar("textAttAdd", new LuaCSFunction(UnitInfoLayerWrap.get_textAttAdd), new LuaCSFunction(UnitInfoLayerWrap.set_textAttAdd));
		L.RegVar("textPhysicalDef", new LuaCSFunction(UnitInfoLayerWrap.get_textPhysicalDef), new LuaCSFunction(UnitInfoLayerWrap.set_textPhysicalDef));
		L.RegVar("textMagicDef", new LuaCSFunction(UnitInfoLayerWrap.get_textMagicDef), new LuaCSFunction(UnitInfoLayerWrap.set_textMagicDef));
		L.RegVar("textCritRate", new LuaCSFunction(UnitInfoLayerWrap.get_textCritRate), new LuaCSFunction(UnitInfoLayerWrap.set_textCritRate));
		L.RegVar("textCritValue", new LuaCSFunction(UnitInfoLayerWrap.get_textCritValue), new LuaCSFunction(UnitInfoLayerWrap.set_textCritValue));
		L.RegVar("textAttRange", new LuaCSFunction(UnitInfoLayerWrap.get_textAttRange), new LuaCSFunction(UnitInfoLayerWrap.set_textAttRange));
		L.RegVar("textMoveDis", new LuaCSFunction(UnitInfoLayerWrap.get_textMoveDis), new LuaCSFunction(UnitInfoLayerWrap.set_textMoveDis));
		L.RegVar("gobPerBar", new LuaCSFunction(UnitInfoLayerWrap.get_gobPerBar), new LuaCSFunction(UnitInfoLayerWrap.set_gobPerBar));
		L.RegVar("Btn_PerUp", new LuaCSFunction(UnitInfoLayerWrap.get_Btn_PerUp), new LuaCSFunction(UnitInfoLayerWrap.set_Btn_PerUp));
		// iToolNum is the only plain integer field; its getter and setter use lua_pushinteger and
		// luaL_checknumber instead of the object push and check calls used for the other fields.
		L.RegVar("iToolNum", new LuaCSFunction(UnitInfoLayerWrap.get_iToolNum), new LuaCSFunction(UnitInfoLayerWrap.set_iToolNum));
		// Closes the class table opened by BeginClass; registrations placed after this line would
		// not belong to UnitInfoLayer.
		L.EndClass();
	}

	/// <summary>
	/// Marks the method as a native callback so the Lua runtime can call it through a function
	/// pointer, which ahead-of-time compiled platforms require.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowLayerInMatch(IntPtr L)
	{
		// The returned int is the count of values pushed onto the Lua stack for the caller: 0 for
		// the void calls and 1 for the value-returning ones.
		int result;
		try
		{
			// Exactly two slots are required: the layer and the unit. layer:ShowLayerInMatch(unit)
			// supplies both, while layer.ShowLayerInMatch(unit) supplies only one and fails this
			// check.
			ToLua.CheckArgsCount(L, 2);
			// CheckObject verifies that slot 1 holds a UnitInfoLayer, so a wrong receiver stops
			// here with a Lua error before any layer code runs.
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)ToLua.CheckObject(L, 1, typeof(UnitInfoLayer));
			UnitClass unitClass = (UnitClass)ToLua.CheckObject(L, 2, typeof(UnitClass));
			unitInfoLayer.ShowLayerInMatch(unitClass);
			result = 0;
		}
		catch (Exception e)
		{
			// Keeps the exception from unwinding through native Lua code; ToLua reports it to the
			// script as a Lua error, and its return value becomes this callback's result.
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowLayer(IntPtr L)
	{
		int result;
		try
		{
			// The count must be exactly two, so a call with an extra trailing argument such as
			// layer:ShowLayer(unit, true) is rejected rather than having the extra value ignored.
			ToLua.CheckArgsCount(L, 2);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)ToLua.CheckObject(L, 1, typeof(UnitInfoLayer));
			UnitClass unitClass = (UnitClass)ToLua.CheckObject(L, 2, typeof(UnitClass));
			unitInfoLayer.ShowLayer(unitClass);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowEquipLayer(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)ToLua.CheckObject(L, 1, typeof(UnitInfoLayer));
			// A value in slot 2 that is not a UnitClass raises a Lua error here, so ShowEquipLayer
			// is not reached with the wrong type.
			UnitClass unitClass = (UnitClass)ToLua.CheckObject(L, 2, typeof(UnitClass));
			unitInfoLayer.ShowEquipLayer(unitClass);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowLayer_Card(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)ToLua.CheckObject(L, 1, typeof(UnitInfoLayer));
			UnitClass unitClass = (UnitClass)ToLua.CheckObject(L, 2, typeof(UnitClass));
			unitInfoLayer.ShowLayer_Card(unitClass);
			// No value is pushed, so in Lua a call to this method evaluates to nothing.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowLayerInfo(IntPtr L)
	{
		int result;
		try
		{
			// As with the other layer methods, the receiver counts as one of the two arguments, so
			// Lua passes only the unit after the colon.
			ToLua.CheckArgsCount(L, 2);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)ToLua.CheckObject(L, 1, typeof(UnitInfoLayer));
			UnitClass unitClass = (UnitClass)ToLua.CheckObject(L, 2, typeof(UnitClass));
			unitInfoLayer.ShowLayerInfo(unitClass);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int showStarEffect(IntPtr L)
	{
		int result;
		try
		{
			// Three slots are required: the layer, the target GameObject and the flag, in that
			// order.
			ToLua.CheckArgsCount(L, 3);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)ToLua.CheckObject(L, 1, typeof(UnitInfoLayer));
			// CheckUnityObject requires a GameObject here; a component such as a Transform taken
			// from that object does not pass in its place.
			GameObject gob = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
			// Only a Lua boolean is accepted, so a number such as 1 or 0 is rejected rather than
			// being treated as true or false.
			bool isCross = LuaDLL.luaL_checkboolean(L, 3);
			unitInfoLayer.showStarEffect(gob, isCross);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int showEquipInfo(IntPtr L)
	{
		int result;
		try
		{
			// Takes the same UnitClass argument as ShowEquipLayer but is registered under a
			// lower-case name, so scripts must call it as showEquipInfo.
			ToLua.CheckArgsCount(L, 2);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)ToLua.CheckObject(L, 1, typeof(UnitInfoLayer));
			UnitClass unitClass = (UnitClass)ToLua.CheckObject(L, 2, typeof(UnitClass));
			unitInfoLayer.showEquipInfo(unitClass);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowModelLayer(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)ToLua.CheckObject(L, 1, typeof(UnitInfoLayer));
			// Argument 2 must be a UnitModelClass rather than the UnitClass the other show methods
			// take; passing a UnitClass fails this check.
			UnitModelClass unitModelClass = (UnitModelClass)ToLua.CheckObject(L, 2, typeof(UnitModelClass));
			unitInfoLayer.ShowModelLayer(unitModelClass);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int showTextEffect(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)ToLua.CheckObject(L, 1, typeof(UnitInfoLayer));
			// luaL_checknumber raises a Lua error for a non-number and otherwise returns a double,
			// and the cast truncates toward zero: 2.9 arrives as 2 and -1.5 as -1.
			int type = (int)LuaDLL.luaL_checknumber(L, 2);
			unitInfoLayer.showTextEffect(type);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FontSize(IntPtr L)
	{
		int result;
		try
		{
			// Only the layer itself is expected, so a call like layer:FontSize() is the sole
			// accepted form.
			ToLua.CheckArgsCount(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)ToLua.CheckObject(L, 1, typeof(UnitInfoLayer));
			IEnumerator o = unitInfoLayer.FontSize();
			// The enumerator FontSize returns is pushed to Lua as a value of its own, and the
			// callback returns 1 for that single value.
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FontSize2(IntPtr L)
	{
		int result;
		try
		{
			// Same argument shape as FontSize: the layer alone, with one value returned.
			ToLua.CheckArgsCount(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)ToLua.CheckObject(L, 1, typeof(UnitInfoLayer));
			IEnumerator o = unitInfoLayer.FontSize2();
			// Pushes the enumerator FontSize2 returned, which is why the result below is 1 and not
			// 0.
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ImgGreen_Onclick(IntPtr L)
	{
		int result;
		try
		{
			// The receiver is the only argument, so a Lua caller that passes an event value along
			// with the layer is rejected by this count check.
			ToLua.CheckArgsCount(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)ToLua.CheckObject(L, 1, typeof(UnitInfoLayer));
			unitInfoLayer.ImgGreen_Onclick();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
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
			// ToObject does no type check, so a value that is not a UnityEngine.Object fails the
			// cast with an exception, and the catch block below reports it as a Lua error.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Uses UnityEngine.Object's overloaded ==, so two references to the same object
			// compare equal and a destroyed object compares equal to null, unlike a plain
			// reference comparison.
			bool b = x == y;
			// The comparison result is pushed as a Lua boolean and counted as the one return
			// value.
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tfPanelInfo(IntPtr L)
	{
		// Declared outside the try so the catch block can tell whether the receiver was nil when
		// it builds the error message.
		object obj = null;
		int result;
		try
		{
			// Unlike the method callbacks, there is no argument-count check and no type check on
			// slot 1; any mismatch shows up as an exception from the cast or the field access.
			obj = ToLua.ToObject(L, 1);
			// Casting a null reference succeeds, so a nil receiver gets as far as the field read,
			// which throws a NullReferenceException.
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			UnityEngine.Transform o = unitInfoLayer.tfPanelInfo;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			// That nil case becomes the message "attempt to index tfPanelInfo on a nil value"; any
			// other failure, such as a receiver of the wrong type, keeps the exception's own
			// message.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index tfPanelInfo on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tfParent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Slot 1 is the table or userdata being indexed; for a field read Lua passes the
			// receiver and the key, and only the receiver is used here.
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			UnityEngine.Transform o = unitInfoLayer.tfParent;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index tfParent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_img_Type(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			// The getter hands back the Image component reference itself, so Lua code that changes
			// its properties changes the component the layer holds.
			UnityEngine.UI.Image o = unitInfoLayer.img_Type;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index img_Type on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tfStarParent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			// A nil receiver follows the same path as in the other getters: the cast passes, the
			// field read throws, and the catch substitutes the tfStarParent message.
			UnityEngine.Transform o = unitInfoLayer.tfStarParent;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index tfStarParent on a nil value" : e.Message);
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
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			UnityEngine.UI.Text o = unitInfoLayer.textName;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textName on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_textLvl(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			UnityEngine.UI.Text o = unitInfoLayer.textLvl;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textLvl on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_uType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			// This field is a UnitType rather than a UI component, and it goes out through the
			// same ToLua.Push call the component getters use.
			UnitType o = unitInfoLayer.uType;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index uType on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_textNum(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			// If the layer exists but the field is unassigned, the getter pushes that value as it
			// is and raises no error; only a nil receiver produces the nil message.
			UnityEngine.UI.Text o = unitInfoLayer.textNum;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textNum on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_textHurt(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			UnityEngine.UI.Text o = unitInfoLayer.textHurt;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textHurt on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_textLife(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			UnityEngine.UI.Text o = unitInfoLayer.textLife;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textLife on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_textAtt(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			UnityEngine.UI.Text o = unitInfoLayer.textAtt;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textAtt on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_textAttAdd(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			UnityEngine.UI.Text o = unitInfoLayer.textAttAdd;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textAttAdd on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_textPhysicalDef(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			UnityEngine.UI.Text o = unitInfoLayer.textPhysicalDef;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textPhysicalDef on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_textMagicDef(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			UnityEngine.UI.Text o = unitInfoLayer.textMagicDef;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textMagicDef on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_textCritRate(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			// Each getter names its own field in the nil-receiver message, so a script error
			// points at the field that was read.
			UnityEngine.UI.Text o = unitInfoLayer.textCritRate;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textCritRate on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_textCritValue(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			UnityEngine.UI.Text o = unitInfoLayer.textCritValue;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textCritValue on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_textAttRange(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			UnityEngine.UI.Text o = unitInfoLayer.textAttRange;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textAttRange on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_textMoveDis(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			UnityEngine.UI.Text o = unitInfoLayer.textMoveDis;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textMoveDis on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gobPerBar(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			// Returns the GameObject itself rather than one of its components, matching the type
			// the setter requires.
			UnityEngine.GameObject o = unitInfoLayer.gobPerBar;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index gobPerBar on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Btn_PerUp(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			// Pushes the Button component; a script can reach the button's own members through the
			// pushed value.
			UnityEngine.UI.Button o = unitInfoLayer.Btn_PerUp;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Btn_PerUp on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_iToolNum(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			int i = unitInfoLayer.iToolNum;
			// Pushed as a Lua integer, so scripts receive a whole number with no fractional part.
			LuaDLL.lua_pushinteger(L, i);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index iToolNum on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_tfPanelInfo(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			// Slot 2 holds the value being assigned and must be a Transform, or CheckUnityObject
			// raises an error before any assignment.
			Transform tfPanelInfo = (Transform)ToLua.CheckUnityObject(L, 2, typeof(Transform));
			unitInfoLayer.tfPanelInfo = tfPanelInfo;
			result = 0;
		}
		catch (Exception e)
		{
			// When the receiver was nil this message is used whatever failed, including a value in
			// slot 2 that did not pass its check.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index tfPanelInfo on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_tfParent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			// Same receiver-then-value order as set_tfPanelInfo; the new Transform replaces the
			// field only after the check succeeds.
			Transform tfParent = (Transform)ToLua.CheckUnityObject(L, 2, typeof(Transform));
			unitInfoLayer.tfParent = tfParent;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index tfParent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_img_Type(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			// The value must be a UnityEngine.UI.Image, the same type the getter returns, so a
			// value read from one layer's getter can be passed straight to another layer's setter.
			UnityEngine.UI.Image img_Type = (UnityEngine.UI.Image)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Image));
			unitInfoLayer.img_Type = img_Type;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index img_Type on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_tfStarParent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			Transform tfStarParent = (Transform)ToLua.CheckUnityObject(L, 2, typeof(Transform));
			unitInfoLayer.tfStarParent = tfStarParent;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index tfStarParent on a nil value" : e.Message);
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
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			// Assigning a different Text component moves the field to that component; the setter
			// does not touch the text of either component.
			UnityEngine.UI.Text textName = (UnityEngine.UI.Text)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			unitInfoLayer.textName = textName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textName on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_textLvl(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			UnityEngine.UI.Text textLvl = (UnityEngine.UI.Text)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			unitInfoLayer.textLvl = textLvl;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textLvl on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_uType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			// Slot 2 is checked against UnitType and cast before it is assigned to the field.
			UnitType uType = (UnitType)ToLua.CheckUnityObject(L, 2, typeof(UnitType));
			unitInfoLayer.uType = uType;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index uType on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_textNum(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			UnityEngine.UI.Text textNum = (UnityEngine.UI.Text)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			unitInfoLayer.textNum = textNum;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textNum on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_textHurt(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			// A failed check in slot 2 leaves textHurt unchanged, because the exception skips the
			// assignment below.
			UnityEngine.UI.Text textHurt = (UnityEngine.UI.Text)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			unitInfoLayer.textHurt = textHurt;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textHurt on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_textLife(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			UnityEngine.UI.Text textLife = (UnityEngine.UI.Text)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			unitInfoLayer.textLife = textLife;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textLife on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_textAtt(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			UnityEngine.UI.Text textAtt = (UnityEngine.UI.Text)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			unitInfoLayer.textAtt = textAtt;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textAtt on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_textAttAdd(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			UnityEngine.UI.Text textAttAdd = (UnityEngine.UI.Text)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			unitInfoLayer.textAttAdd = textAttAdd;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textAttAdd on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_textPhysicalDef(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			// The nil-receiver message names textPhysicalDef, which tells this failure apart from
			// the magic-defence setter that follows.
			UnityEngine.UI.Text textPhysicalDef = (UnityEngine.UI.Text)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			unitInfoLayer.textPhysicalDef = textPhysicalDef;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textPhysicalDef on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_textMagicDef(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			UnityEngine.UI.Text textMagicDef = (UnityEngine.UI.Text)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			unitInfoLayer.textMagicDef = textMagicDef;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textMagicDef on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_textCritRate(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			UnityEngine.UI.Text textCritRate = (UnityEngine.UI.Text)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			unitInfoLayer.textCritRate = textCritRate;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textCritRate on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_textCritValue(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			UnityEngine.UI.Text textCritValue = (UnityEngine.UI.Text)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			unitInfoLayer.textCritValue = textCritValue;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textCritValue on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_textAttRange(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			// Follows the same three steps as the other Text setters: read the receiver, check
			// that slot 2 is a Text, then assign.
			UnityEngine.UI.Text textAttRange = (UnityEngine.UI.Text)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			unitInfoLayer.textAttRange = textAttRange;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textAttRange on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_textMoveDis(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			UnityEngine.UI.Text textMoveDis = (UnityEngine.UI.Text)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			unitInfoLayer.textMoveDis = textMoveDis;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textMoveDis on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gobPerBar(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			// Requires the GameObject itself; passing its Transform or another component fails the
			// check and raises an error.
			UnityEngine.GameObject gobPerBar = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			unitInfoLayer.gobPerBar = gobPerBar;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index gobPerBar on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Btn_PerUp(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			// The checked value must be a UnityEngine.UI.Button, the same type the getter pushes.
			UnityEngine.UI.Button btn_PerUp = (UnityEngine.UI.Button)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Button));
			unitInfoLayer.Btn_PerUp = btn_PerUp;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Btn_PerUp on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_iToolNum(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnitInfoLayer unitInfoLayer = (UnitInfoLayer)obj;
			// A non-number raises a Lua error; otherwise the double is truncated toward zero, so
			// assigning 3.8 stores 3 and assigning -0.5 stores 0.
			int iToolNum = (int)LuaDLL.luaL_checknumber(L, 2);
			unitInfoLayer.iToolNum = iToolNum;
			result = 0;
		}
		catch (Exception e)
		{
			// The nil-receiver message names iToolNum; a non-number value with a valid receiver
			// keeps the message from the failed number check.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index iToolNum on a nil value" : e.Message);
		}
		return result;
	}
}
