/*
 * Exposes the Unity component ArmyCampDetail to Lua through the tolua binding layer, with Base as
 * its Lua-side parent. Register builds a Lua class table that maps each Lua-visible name to one
 * static callback in this class. Every callback works the same way: it reads the instance from
 * stack slot 1 and any arguments from the slots after it, calls the matching member, pushes any
 * result, and returns how many values it pushed. A managed exception is caught and passed to
 * toluaL_exception, so it reaches the script as a Lua error and does not escape the callback.
 * Register has to run before Lua scripts use any of these names.
 */
using LuaInterface;
using System;
using UnityEngine;
public class ArmyCampDetailWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass opens the class table for ArmyCampDetail and links it to Base's registration.
		// Every RegFunction and RegVar call below goes into this table until EndClass closes it.
		L.BeginClass(typeof(ArmyCampDetail), typeof(Base));
		// Each Lua name is paired with its callback by hand. Renaming a method on ArmyCampDetail
		// means changing both the string here and the wrapper below. Scripts call these with colon
		// syntax, so the instance arrives as the first argument.
		L.RegFunction("ApplicationIn", new LuaCSFunction(ArmyCampDetailWrap.ApplicationIn));
		L.RegFunction("ApplicationOut", new LuaCSFunction(ArmyCampDetailWrap.ApplicationOut));
		L.RegFunction("ShowFrame", new LuaCSFunction(ArmyCampDetailWrap.ShowFrame));
		L.RegFunction("SetNewerGuide", new LuaCSFunction(ArmyCampDetailWrap.SetNewerGuide));
		L.RegFunction("CardToDetail", new LuaCSFunction(ArmyCampDetailWrap.CardToDetail));
		L.RegFunction("DetailToCard", new LuaCSFunction(ArmyCampDetailWrap.DetailToCard));
		L.RegFunction("ShowEquipUp", new LuaCSFunction(ArmyCampDetailWrap.ShowEquipUp));
		L.RegFunction("showPersonModel", new LuaCSFunction(ArmyCampDetailWrap.showPersonModel));
		L.RegFunction("ChangeMaterial", new LuaCSFunction(ArmyCampDetailWrap.ChangeMaterial));
		L.RegFunction("refreshPerson", new LuaCSFunction(ArmyCampDetailWrap.refreshPerson));
		L.RegFunction("ImgGreen_Onclick", new LuaCSFunction(ArmyCampDetailWrap.ImgGreen_Onclick));
		L.RegFunction("showStarEffect", new LuaCSFunction(ArmyCampDetailWrap.showStarEffect));
		// Binding __eq sends Lua's == on these objects to op_Equality below, which uses Unity's
		// object comparison.
		L.RegFunction("__eq", new LuaCSFunction(ArmyCampDetailWrap.op_Equality));
		// __tostring uses the shared ToLua helper, so this class has no formatting of its own.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// RegVar pairs a getter callback with a setter callback for a field. This lets Lua read
		// and assign the field as if it were a plain table field.
		L.RegVar("goCamara", new LuaCSFunction(ArmyCampDetailWrap.get_goCamara), new LuaCSFunction(ArmyCampDetailWrap.set_goCamara));
		L.RegVar("gameobj", new LuaCSFunction(ArmyCampDetailWrap.get_gameobj), new LuaCSFunction(ArmyCampDetailWrap.set_gameobj));
		L.RegVar("objArmyAdd", new LuaCSFunction(ArmyCampDetailWrap.get_objArmyAdd), new LuaCSFunction(ArmyCampDetailWrap.set_objArmyAdd));
		L.RegVar("arrPersonPre", new LuaCSFunction(ArmyCampDetailWrap.get_arrPersonPre), new LuaCSFunction(ArmyCampDetailWrap.set_arrPersonPre));
		L.RegVar("arrMaterial", new LuaCSFunction(ArmyCampDetailWrap.get_arrMaterial), new LuaCSFunction(ArmyCampDetailWrap.set_arrMaterial));
		L.RegVar("arrMaterialNan", new LuaCSFunction(ArmyCampDetailWrap.get_arrMaterialNan), new LuaCSFunction(ArmyCampDetailWrap.set_arrMaterialNan));
		L.RegVar("arrMaterialNv", new LuaCSFunction(ArmyCampDetailWrap.get_arrMaterialNv), new LuaCSFunction(ArmyCampDetailWrap.set_arrMaterialNv));
		L.EndClass();
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ApplicationIn(IntPtr L)
	{
		int result;
		try
		{
			// CheckArgsCount requires exactly two values, the instance and the flag. A call with
			// more or fewer arguments raises an error before ApplicationIn runs.
			ToLua.CheckArgsCount(L, 2);
			// CheckObject checks that slot 1 holds an ArmyCampDetail. If a script uses dot syntax
			// and leaves out the instance, the call fails here and no wrong object is passed on.
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)ToLua.CheckObject(L, 1, typeof(ArmyCampDetail));
			bool resolution = LuaDLL.luaL_checkboolean(L, 2);
			armyCampDetail.ApplicationIn(resolution);
			// Returning 0 tells Lua that nothing was pushed, so the Lua call produces no values.
			result = 0;
		}
		catch (Exception e)
		{
			// toluaL_exception raises the caught exception as a Lua error, and its return value
			// becomes this callback's result.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ApplicationOut(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)ToLua.CheckObject(L, 1, typeof(ArmyCampDetail));
			armyCampDetail.ApplicationOut();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowFrame(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)ToLua.CheckObject(L, 1, typeof(ArmyCampDetail));
			// CheckString turns slot 2 into a C# string, or raises a Lua error when it cannot.
			string frameName = ToLua.CheckString(L, 2);
			armyCampDetail.ShowFrame(frameName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetNewerGuide(IntPtr L)
	{
		int result;
		try
		{
			// Four slots are required: the instance, a GameObject, a number and a string.
			ToLua.CheckArgsCount(L, 4);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)ToLua.CheckObject(L, 1, typeof(ArmyCampDetail));
			// CheckUnityObject checks slot 2 against GameObject before the cast is applied.
			GameObject obj = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
			// luaL_checknumber returns a double, and the cast to int truncates toward zero. For
			// example, a Lua value of 3.7 becomes 3 and -2.5 becomes -2.
			int guideId = (int)LuaDLL.luaL_checknumber(L, 3);
			string behaviour = ToLua.CheckString(L, 4);
			armyCampDetail.SetNewerGuide(obj, guideId, behaviour);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CardToDetail(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)ToLua.CheckObject(L, 1, typeof(ArmyCampDetail));
			armyCampDetail.CardToDetail();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DetailToCard(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)ToLua.CheckObject(L, 1, typeof(ArmyCampDetail));
			armyCampDetail.DetailToCard();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowEquipUp(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)ToLua.CheckObject(L, 1, typeof(ArmyCampDetail));
			armyCampDetail.ShowEquipUp();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int showPersonModel(IntPtr L)
	{
		int result;
		try
		{
			// Among ArmyCampDetail's registered methods, showPersonModel is the only one that
			// returns a value. It takes three slots in and pushes one value out.
			ToLua.CheckArgsCount(L, 3);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)ToLua.CheckObject(L, 1, typeof(ArmyCampDetail));
			UnitClass unit = (UnitClass)ToLua.CheckObject(L, 2, typeof(UnitClass));
			// The Transform is checked with CheckUnityObject, the same way as the GameObject
			// arguments elsewhere in this class.
			Transform parent = (Transform)ToLua.CheckUnityObject(L, 3, typeof(Transform));
			GameObject obj = armyCampDetail.showPersonModel(unit, parent);
			// Push wraps the returned GameObject for Lua. Returning 1 makes it the single result
			// of the Lua call.
			ToLua.Push(L, obj);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChangeMaterial(IntPtr L)
	{
		int result;
		try
		{
			// Two slots are required: the instance, and the UnitClass whose materials are being
			// changed. Nothing is returned.
			ToLua.CheckArgsCount(L, 2);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)ToLua.CheckObject(L, 1, typeof(ArmyCampDetail));
			UnitClass unit = (UnitClass)ToLua.CheckObject(L, 2, typeof(UnitClass));
			armyCampDetail.ChangeMaterial(unit);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int refreshPerson(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)ToLua.CheckObject(L, 1, typeof(ArmyCampDetail));
			armyCampDetail.refreshPerson();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ImgGreen_Onclick(IntPtr L)
	{
		int result;
		try
		{
			// Two slots are required: the instance, and the UnitClass passed to the click handler.
			// Nothing is returned.
			ToLua.CheckArgsCount(L, 2);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)ToLua.CheckObject(L, 1, typeof(ArmyCampDetail));
			UnitClass unit = (UnitClass)ToLua.CheckObject(L, 2, typeof(UnitClass));
			armyCampDetail.ImgGreen_Onclick(unit);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int showStarEffect(IntPtr L)
	{
		int result;
		try
		{
			// Three slots are required: the instance, the GameObject to act on, and a boolean
			// flag.
			ToLua.CheckArgsCount(L, 3);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)ToLua.CheckObject(L, 1, typeof(ArmyCampDetail));
			GameObject obj = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
			bool flag = LuaDLL.luaL_checkboolean(L, 3);
			armyCampDetail.showStarEffect(obj, flag);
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
			// Both operands are read with ToObject, not CheckObject. A value that is not a
			// UnityEngine.Object therefore fails at the cast below, and that failure becomes a Lua
			// error.
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object left = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object right = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses Unity's overloaded == on UnityEngine.Object, so an object that has been
			// destroyed compares equal to a null operand.
			bool value = left == right;
			// One boolean is pushed, so the callback returns 1.
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_goCamara(IntPtr L)
	{
		// obj is declared before the try block so that the catch block can tell whether slot 1
		// held an object.
		object obj = null;
		int result;
		try
		{
			// ToObject does no type check. A value of the wrong type fails at the cast, and a nil
			// instance gives null, which fails when the field is read.
			obj = ToLua.ToObject(L, 1);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)obj;
			Camera goCamara = armyCampDetail.goCamara;
			ToLua.Push(L, goCamara);
			result = 1;
		}
		catch (Exception e)
		{
			// When obj is null, the error reads as an attempt to index a nil value, the way Lua
			// reports indexing nil. Otherwise the exception's own message, such as a failed cast,
			// is kept.
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index goCamara on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gameobj(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)obj;
			GameObject gameobj = armyCampDetail.gameobj;
			ToLua.Push(L, gameobj);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index gameobj on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_objArmyAdd(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)obj;
			GameObject objArmyAdd = armyCampDetail.objArmyAdd;
			// The same getter pattern as goCamara applies to each field below; only the field and
			// its type change.
			ToLua.Push(L, objArmyAdd);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index objArmyAdd on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_arrPersonPre(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)obj;
			GameObject[] arrPersonPre = armyCampDetail.arrPersonPre;
			// Push hands the whole array to Lua as a single value.
			ToLua.Push(L, arrPersonPre);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index arrPersonPre on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_arrMaterial(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)obj;
			Material[] arrMaterial = armyCampDetail.arrMaterial;
			ToLua.Push(L, arrMaterial);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index arrMaterial on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_arrMaterialNan(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)obj;
			Material[] arrMaterialNan = armyCampDetail.arrMaterialNan;
			ToLua.Push(L, arrMaterialNan);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index arrMaterialNan on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_arrMaterialNv(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)obj;
			Material[] arrMaterialNv = armyCampDetail.arrMaterialNv;
			ToLua.Push(L, arrMaterialNv);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index arrMaterialNv on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_goCamara(IntPtr L)
	{
		// In every setter, slot 1 holds the instance being assigned to and slot 2 holds the new
		// value.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)obj;
			// CheckUnityObject checks the Camera type before the field is overwritten. A value of
			// the wrong type raises an error and leaves the current camera in place.
			Camera goCamara = (Camera)ToLua.CheckUnityObject(L, 2, typeof(Camera));
			armyCampDetail.goCamara = goCamara;
			result = 0;
		}
		catch (Exception e)
		{
			// The message uses the same nil-instance wording as the getter, so failed reads and
			// writes on nil report the same way.
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index goCamara on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gameobj(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)obj;
			GameObject gameobj = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
			armyCampDetail.gameobj = gameobj;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index gameobj on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_objArmyAdd(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)obj;
			GameObject objArmyAdd = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
			armyCampDetail.objArmyAdd = objArmyAdd;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index objArmyAdd on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_arrPersonPre(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)obj;
			// CheckObjectArray converts slot 2 into a GameObject array. The field then takes that
			// array as a whole; its elements are not updated one by one.
			GameObject[] arrPersonPre = ToLua.CheckObjectArray<GameObject>(L, 2);
			armyCampDetail.arrPersonPre = arrPersonPre;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index arrPersonPre on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_arrMaterial(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)obj;
			// The material arrays are set the same way. Assigning replaces the array reference the
			// field holds, so an array Lua fetched earlier through the getter is no longer the
			// field's array.
			Material[] arrMaterial = ToLua.CheckObjectArray<Material>(L, 2);
			armyCampDetail.arrMaterial = arrMaterial;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index arrMaterial on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_arrMaterialNan(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)obj;
			// This is the same replacement rule as arrMaterial, applied to arrMaterialNan.
			Material[] arrMaterialNan = ToLua.CheckObjectArray<Material>(L, 2);
			armyCampDetail.arrMaterialNan = arrMaterialNan;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index arrMaterialNan on a nil value");
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_arrMaterialNv(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ArmyCampDetail armyCampDetail = (ArmyCampDetail)obj;
			// This is the same replacement rule as arrMaterial, applied to arrMaterialNv.
			Material[] arrMaterialNv = ToLua.CheckObjectArray<Material>(L, 2);
			armyCampDetail.arrMaterialNv = arrMaterialNv;
			result = 0;
		}
		catch (Exception e)
		{
			// As in every setter, a nil instance gives the indexing-nil message, and any other
			// failure keeps the exception's text.
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index arrMaterialNv on a nil value");
		}
		return result;
	}
}
