/*
 * Exposes HeroCard instances to Lua scripts through the ToLua binding layer. Register declares the
 * Lua class with Base as its parent and maps each Lua-visible method, metamethod and field name to
 * one static callback here. Each callback receives the raw Lua state, reads its arguments by stack
 * index with the HeroCard receiver at index 1, forwards to the HeroCard member, and returns how
 * many values it pushed back. Every callback except get_CardClicked catches exceptions and hands
 * them to toluaL_exception, which raises them as Lua errors. The CardClicked event is reached
 * through a pair of calls: the getter hands out a named EventObject placeholder, and the setter
 * applies an add or subtract operation to the real event.
 */
using System;
using LuaInterface;

public class HeroCardWrap
{
	public static void Register(LuaState L)
	{
		// Passing Base as the second type links this class to Base's registration, so members
		// registered for Base are reached from a HeroCard value without entries here.
		L.BeginClass(typeof(HeroCard), typeof(Base));
		// Each RegFunction binds a Lua-side name to one static callback. The string is the name
		// Lua code calls, so renaming the string changes the Lua API, while renaming the C#
		// callback alone does not.
		L.RegFunction("ChangeStatusInMatch", new LuaCSFunction(HeroCardWrap.ChangeStatusInMatch));
		L.RegFunction("showCard", new LuaCSFunction(HeroCardWrap.showCard));
		L.RegFunction("ChangeScale", new LuaCSFunction(HeroCardWrap.ChangeScale));
		L.RegFunction("showImageAdd", new LuaCSFunction(HeroCardWrap.showImageAdd));
		L.RegFunction("showLockCard", new LuaCSFunction(HeroCardWrap.showLockCard));
		L.RegFunction("ShowCampCard", new LuaCSFunction(HeroCardWrap.ShowCampCard));
		L.RegFunction("showModelCard", new LuaCSFunction(HeroCardWrap.showModelCard));
		L.RegFunction("ShowCampModelCard", new LuaCSFunction(HeroCardWrap.ShowCampModelCard));
		L.RegFunction("setCardInfo", new LuaCSFunction(HeroCardWrap.setCardInfo));
		L.RegFunction("changeNum", new LuaCSFunction(HeroCardWrap.changeNum));
		L.RegFunction("SetLogoGray", new LuaCSFunction(HeroCardWrap.SetLogoGray));
		L.RegFunction("setChooseShow", new LuaCSFunction(HeroCardWrap.setChooseShow));
		L.RegFunction("AddMatchPlusIconParent", new LuaCSFunction(HeroCardWrap.AddMatchPlusIconParent));
		L.RegFunction("AddCardPlusIcon", new LuaCSFunction(HeroCardWrap.AddCardPlusIcon));
		L.RegFunction("RemoveCardPlusIcon", new LuaCSFunction(HeroCardWrap.RemoveCardPlusIcon));
		L.RegFunction("OnClick", new LuaCSFunction(HeroCardWrap.OnClick));
		L.RegFunction("showLockDetail", new LuaCSFunction(HeroCardWrap.showLockDetail));
		L.RegFunction("showDetail", new LuaCSFunction(HeroCardWrap.showDetail));
		// __eq is a Lua metamethod, so Lua's == on two HeroCard userdata values runs op_Equality
		// instead of comparing userdata identity.
		L.RegFunction("__eq", new LuaCSFunction(HeroCardWrap.op_Equality));
		// __tostring uses the shared ToLua helper rather than a callback in this class, so
		// tostring(card) in Lua goes through ToLua.op_ToString.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter and a setter under one field name. A Lua read such as
		// card.tfTransform runs get_tfTransform, and an assignment to it runs set_tfTransform.
		L.RegVar("tfTransform", new LuaCSFunction(HeroCardWrap.get_tfTransform), new LuaCSFunction(HeroCardWrap.set_tfTransform));
		L.RegVar("textHitPoint", new LuaCSFunction(HeroCardWrap.get_textHitPoint), new LuaCSFunction(HeroCardWrap.set_textHitPoint));
		L.RegVar("imgTop", new LuaCSFunction(HeroCardWrap.get_imgTop), new LuaCSFunction(HeroCardWrap.set_imgTop));
		L.RegVar("imgCardBG", new LuaCSFunction(HeroCardWrap.get_imgCardBG), new LuaCSFunction(HeroCardWrap.set_imgCardBG));
		L.RegVar("imgLogo", new LuaCSFunction(HeroCardWrap.get_imgLogo), new LuaCSFunction(HeroCardWrap.set_imgLogo));
		L.RegVar("unitType", new LuaCSFunction(HeroCardWrap.get_unitType), new LuaCSFunction(HeroCardWrap.set_unitType));
		L.RegVar("tfStarParent", new LuaCSFunction(HeroCardWrap.get_tfStarParent), new LuaCSFunction(HeroCardWrap.set_tfStarParent));
		L.RegVar("tfChoose", new LuaCSFunction(HeroCardWrap.get_tfChoose), new LuaCSFunction(HeroCardWrap.set_tfChoose));
		L.RegVar("imgButton", new LuaCSFunction(HeroCardWrap.get_imgButton), new LuaCSFunction(HeroCardWrap.set_imgButton));
		L.RegVar("processSlider", new LuaCSFunction(HeroCardWrap.get_processSlider), new LuaCSFunction(HeroCardWrap.set_processSlider));
		L.RegVar("textName", new LuaCSFunction(HeroCardWrap.get_textName), new LuaCSFunction(HeroCardWrap.set_textName));
		L.RegVar("imgChip", new LuaCSFunction(HeroCardWrap.get_imgChip), new LuaCSFunction(HeroCardWrap.set_imgChip));
		L.RegVar("imgGreen", new LuaCSFunction(HeroCardWrap.get_imgGreen), new LuaCSFunction(HeroCardWrap.set_imgGreen));
		L.RegVar("imgRecover", new LuaCSFunction(HeroCardWrap.get_imgRecover), new LuaCSFunction(HeroCardWrap.set_imgRecover));
		L.RegVar("unitClass", new LuaCSFunction(HeroCardWrap.get_unitClass), new LuaCSFunction(HeroCardWrap.set_unitClass));
		L.RegVar("solder", new LuaCSFunction(HeroCardWrap.get_solder), new LuaCSFunction(HeroCardWrap.set_solder));
		L.RegVar("unitModelClass", new LuaCSFunction(HeroCardWrap.get_unitModelClass), new LuaCSFunction(HeroCardWrap.set_unitModelClass));
		L.RegVar("ChooseStatus", new LuaCSFunction(HeroCardWrap.get_ChooseStatus), new LuaCSFunction(HeroCardWrap.set_ChooseStatus));
		// CardClicked is an event but is registered like a field. Reading it yields a placeholder
		// EventObject, and assigning to it goes through set_CardClicked, which accepts only add or
		// subtract operations.
		L.RegVar("CardClicked", new LuaCSFunction(HeroCardWrap.get_CardClicked), new LuaCSFunction(HeroCardWrap.set_CardClicked));
		// Closes the declaration opened by BeginClass, so every RegFunction and RegVar for
		// HeroCard must come before this call.
		L.EndClass();
	}

	/// <summary>
	/// Expects exactly two Lua values, the HeroCard receiver and a number, and CheckArgsCount
	/// rejects any other count. The number is read as a double and narrowed to byte, so a fraction
	/// is truncated: 3.9 becomes 3. Returns 0 because nothing is pushed back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChangeStatusInMatch(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Index 1 is the receiver supplied by Lua's colon call syntax. CheckObject rejects a
			// value that is not a HeroCard before the method is reached.
			HeroCard heroCard = (HeroCard)ToLua.CheckObject(L, 1, typeof(HeroCard));
			byte status = (byte)LuaDLL.luaL_checknumber(L, 2);
			heroCard.ChangeStatusInMatch(status);
			result = 0;
		}
		catch (Exception e)
		{
			// Any failure, including a rejected argument, is converted into a Lua error by
			// toluaL_exception, and its return value becomes this callback's result count.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// HeroCard.showCard is overloaded in C#, so this callback picks the overload at run time. With
	/// two values, it tests the stack from index 1 against (HeroCard, Solddetail) first and then
	/// against (HeroCard, UnitClass). The first pair that matches wins.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int showCard(IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop counts every value on the stack, including the receiver, so
			// card:showCard(s) gives 2.
			int num = LuaDLL.lua_gettop(L);
			// CheckTypes only tests types and does not raise an error. That is why the branches
			// read their values with the unchecked ToObject afterwards.
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(HeroCard), typeof(Solddetail)))
			{
				HeroCard heroCard = (HeroCard)ToLua.ToObject(L, 1);
				Solddetail solder = (Solddetail)ToLua.ToObject(L, 2);
				heroCard.showCard(solder);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(HeroCard), typeof(UnitClass)))
			{
				HeroCard heroCard2 = (HeroCard)ToLua.ToObject(L, 1);
				UnitClass unitClass = (UnitClass)ToLua.ToObject(L, 2);
				heroCard2.showCard(unitClass);
				result = 0;
			}
			else
			{
				// Any other count or type mix, such as card:showCard() with no argument, reaches
				// luaL_throw with a fixed message naming the method.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: HeroCard.showCard");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Reads the scale as a Lua number and narrows it from double to float, so very precise values
	/// lose digits, while a value such as 0.5 passes through unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChangeScale(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			HeroCard heroCard = (HeroCard)ToLua.CheckObject(L, 1, typeof(HeroCard));
			float scale = (float)LuaDLL.luaL_checknumber(L, 2);
			heroCard.ChangeScale(scale);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The flag at index 2 is read with luaL_checkboolean, so it must be passed as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int showImageAdd(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			HeroCard heroCard = (HeroCard)ToLua.CheckObject(L, 1, typeof(HeroCard));
			bool bshow = LuaDLL.luaL_checkboolean(L, 2);
			heroCard.showImageAdd(bshow);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Chooses an overload by argument count. Two values call showLockCard(unitClass), and three
	/// values with a number at index 3 call showLockCard(unitClass, cost). For example,
	/// card:showLockCard(u, 5) has a stack top of 3 and reaches the second branch with cost 5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int showLockCard(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(HeroCard), typeof(UnitClass)))
			{
				HeroCard heroCard = (HeroCard)ToLua.ToObject(L, 1);
				UnitClass unitClass = (UnitClass)ToLua.ToObject(L, 2);
				heroCard.showLockCard(unitClass);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(HeroCard), typeof(UnitClass), typeof(int)))
			{
				HeroCard heroCard2 = (HeroCard)ToLua.ToObject(L, 1);
				UnitClass unitClass2 = (UnitClass)ToLua.ToObject(L, 2);
				// lua_tonumber is used instead of luaL_checknumber because CheckTypes has already
				// confirmed that index 3 holds a number. The cast to int drops any fraction, so
				// 5.8 gives 5.
				int cost = (int)LuaDLL.lua_tonumber(L, 3);
				heroCard2.showLockCard(unitClass2, cost);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: HeroCard.showLockCard");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Unlike showLockCard, this binding has a single form and requires all three values. The unit
	/// must be a UnitClass object, and the cost must be a number, which is truncated to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowCampCard(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			HeroCard heroCard = (HeroCard)ToLua.CheckObject(L, 1, typeof(HeroCard));
			UnitClass unitClass = (UnitClass)ToLua.CheckObject(L, 2, typeof(UnitClass));
			int costNum = (int)LuaDLL.luaL_checknumber(L, 3);
			heroCard.ShowCampCard(unitClass, costNum);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Uses the same count-based dispatch as showLockCard, but the unit must be a UnitModelClass.
	/// Two values call the one-argument overload, and three values with a number third add the
	/// cost.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int showModelCard(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(HeroCard), typeof(UnitModelClass)))
			{
				HeroCard heroCard = (HeroCard)ToLua.ToObject(L, 1);
				UnitModelClass unit = (UnitModelClass)ToLua.ToObject(L, 2);
				heroCard.showModelCard(unit);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(HeroCard), typeof(UnitModelClass), typeof(int)))
			{
				HeroCard heroCard2 = (HeroCard)ToLua.ToObject(L, 1);
				UnitModelClass unitModelClass = (UnitModelClass)ToLua.ToObject(L, 2);
				int cost = (int)LuaDLL.lua_tonumber(L, 3);
				heroCard2.showModelCard(unitModelClass, cost);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: HeroCard.showModelCard");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes only the receiver and a UnitModelClass, with no cost argument, in contrast to
	/// ShowCampCard, which requires one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowCampModelCard(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			HeroCard heroCard = (HeroCard)ToLua.CheckObject(L, 1, typeof(HeroCard));
			UnitModelClass unit = (UnitModelClass)ToLua.CheckObject(L, 2, typeof(UnitModelClass));
			heroCard.ShowCampModelCard(unit);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The number at index 2 is truncated to int before the call, so Lua callers passing 2.0 or 2.9
	/// both reach setCardInfo(2).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setCardInfo(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			HeroCard heroCard = (HeroCard)ToLua.CheckObject(L, 1, typeof(HeroCard));
			int num = (int)LuaDLL.luaL_checknumber(L, 2);
			heroCard.setCardInfo(num);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// CheckObject validates that index 2 holds a UnitClass before changeNum runs. Exactly two
	/// values are accepted.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int changeNum(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			HeroCard heroCard = (HeroCard)ToLua.CheckObject(L, 1, typeof(HeroCard));
			UnitClass unitClass = (UnitClass)ToLua.CheckObject(L, 2, typeof(UnitClass));
			heroCard.changeNum(unitClass);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards one boolean flag read from index 2 to SetLogoGray. Nothing is returned to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetLogoGray(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			HeroCard heroCard = (HeroCard)ToLua.CheckObject(L, 1, typeof(HeroCard));
			bool isgray = LuaDLL.luaL_checkboolean(L, 2);
			heroCard.SetLogoGray(isgray);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards one boolean from index 2 to setChooseShow under the same two-argument rule as
	/// SetLogoGray.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setChooseShow(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			HeroCard heroCard = (HeroCard)ToLua.CheckObject(L, 1, typeof(HeroCard));
			bool bShow = LuaDLL.luaL_checkboolean(L, 2);
			heroCard.setChooseShow(bShow);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards one boolean from index 2 to AddMatchPlusIconParent. As with the other single-flag
	/// bindings, an extra or missing argument fails the count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddMatchPlusIconParent(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			HeroCard heroCard = (HeroCard)ToLua.CheckObject(L, 1, typeof(HeroCard));
			bool bOpen = LuaDLL.luaL_checkboolean(L, 2);
			heroCard.AddMatchPlusIconParent(bOpen);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Index 2 is read with CheckUnityObject, so the source Unit must be a Unity object. Index 3 is
	/// read with CheckString, which yields the skill identifier as a C# string. All three values
	/// are required.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddCardPlusIcon(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			HeroCard heroCard = (HeroCard)ToLua.CheckObject(L, 1, typeof(HeroCard));
			Unit fromUnit = (Unit)ToLua.CheckUnityObject(L, 2, typeof(Unit));
			string skillID = ToLua.CheckString(L, 3);
			heroCard.AddCardPlusIcon(fromUnit, skillID);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Applies exactly the same argument checks as AddCardPlusIcon: the receiver, a Unity Unit
	/// object and a skill string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveCardPlusIcon(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			HeroCard heroCard = (HeroCard)ToLua.CheckObject(L, 1, typeof(HeroCard));
			Unit fromUnit = (Unit)ToLua.CheckUnityObject(L, 2, typeof(Unit));
			string skillID = ToLua.CheckString(L, 3);
			heroCard.RemoveCardPlusIcon(fromUnit, skillID);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes only the receiver. Because CheckArgsCount is 1, a call such as card:OnClick(extra)
	/// fails instead of ignoring the extra value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnClick(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			HeroCard heroCard = (HeroCard)ToLua.CheckObject(L, 1, typeof(HeroCard));
			heroCard.OnClick();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The arguments follow the EventHandler shape. Index 2 is read with ToVarObject, so any Lua
	/// value may serve as the sender object, while index 3 must be an EventArgs instance. The
	/// caught exception is named e2 because e already holds the EventArgs argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int showLockDetail(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			HeroCard heroCard = (HeroCard)ToLua.CheckObject(L, 1, typeof(HeroCard));
			object obj = ToLua.ToVarObject(L, 2);
			EventArgs e = (EventArgs)ToLua.CheckObject(L, 3, typeof(EventArgs));
			heroCard.showLockDetail(obj, e);
			result = 0;
		}
		catch (Exception e2)
		{
			result = LuaDLL.toluaL_exception(L, e2, null);
		}
		return result;
	}

	/// <summary>
	/// Handles the sender and EventArgs exactly as showLockDetail does; only the HeroCard method
	/// called differs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int showDetail(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			HeroCard heroCard = (HeroCard)ToLua.CheckObject(L, 1, typeof(HeroCard));
			object obj = ToLua.ToVarObject(L, 2);
			EventArgs e = (EventArgs)ToLua.CheckObject(L, 3, typeof(EventArgs));
			heroCard.showDetail(obj, e);
			result = 0;
		}
		catch (Exception e2)
		{
			result = LuaDLL.toluaL_exception(L, e2, null);
		}
		return result;
	}

	/// <summary>
	/// Reached through the __eq metamethod. Both operands are cast to UnityEngine.Object and
	/// compared with Unity's overloaded ==, which also treats a destroyed object as equal to null.
	/// It pushes one boolean, so it returns 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject is used without a type check, so a value on either side that is not a Unity
			// object fails the cast and surfaces as a Lua error through the catch.
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object o = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool b = lhs == o;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Each getter reads the receiver with ToObject and stores it in o, which is declared outside
	/// the try so the catch can tell two failures apart. With a nil receiver, o stays null, the
	/// field access throws, and Lua gets the fixed "attempt to index" message. A receiver of the
	/// wrong type fails the cast with o already set, so the exception's own message is used.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tfTransform(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.Transform tfTransform = heroCard.tfTransform;
			// Transform is a reference type, so Lua receives the component the field refers to.
			// One value is left on the stack, hence the result of 1.
			ToLua.Push(L, tfTransform);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index tfTransform on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_textHitPoint(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.UI.Text textHitPoint = heroCard.textHitPoint;
			ToLua.Push(L, textHitPoint);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index textHitPoint on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_imgTop(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.UI.Image imgTop = heroCard.imgTop;
			ToLua.Push(L, imgTop);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index imgTop on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_imgCardBG(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.UI.Image imgCardBG = heroCard.imgCardBG;
			ToLua.Push(L, imgCardBG);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index imgCardBG on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_imgLogo(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.UI.Image imgLogo = heroCard.imgLogo;
			ToLua.Push(L, imgLogo);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index imgLogo on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// The field value is handed to ToLua.Push exactly as read, with no conversion in this method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_unitType(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnitType unitType = heroCard.unitType;
			ToLua.Push(L, unitType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index unitType on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tfStarParent(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.Transform tfStarParent = heroCard.tfStarParent;
			ToLua.Push(L, tfStarParent);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index tfStarParent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tfChoose(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.Transform tfChoose = heroCard.tfChoose;
			ToLua.Push(L, tfChoose);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index tfChoose on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_imgButton(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.UI.Button imgButton = heroCard.imgButton;
			ToLua.Push(L, imgButton);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index imgButton on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_processSlider(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.UI.Slider processSlider = heroCard.processSlider;
			ToLua.Push(L, processSlider);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index processSlider on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_textName(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.UI.Text textName = heroCard.textName;
			ToLua.Push(L, textName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index textName on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_imgChip(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.UI.Image imgChip = heroCard.imgChip;
			ToLua.Push(L, imgChip);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index imgChip on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_imgGreen(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.UI.Image imgGreen = heroCard.imgGreen;
			ToLua.Push(L, imgGreen);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index imgGreen on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_imgRecover(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.UI.Image imgRecover = heroCard.imgRecover;
			ToLua.Push(L, imgRecover);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index imgRecover on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// UnitClass goes through PushObject rather than Push, matching set_unitClass, which reads it
	/// back with CheckObject as a plain C# object rather than a Unity object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_unitClass(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnitClass unitClass = heroCard.unitClass;
			ToLua.PushObject(L, unitClass);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index unitClass on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Solddetail is pushed with PushValue, unlike UnitClass and UnitModelClass, which use
	/// PushObject. The setter reads it back with CheckObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_solder(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			Solddetail solder = heroCard.solder;
			ToLua.PushValue(L, solder);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index solder on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_unitModelClass(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnitModelClass unitModelClass = heroCard.unitModelClass;
			ToLua.PushObject(L, unitModelClass);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index unitModelClass on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// The byte is widened to double for lua_pushnumber, so Lua sees an ordinary number from 0 to
	/// 255.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ChooseStatus(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			byte chooseStatus = heroCard.ChooseStatus;
			LuaDLL.lua_pushnumber(L, (double)chooseStatus);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index ChooseStatus on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Does not read the receiver or touch the event, and has no try block. It always pushes a new
	/// EventObject that carries only the name HeroCard.CardClicked. That value is just a
	/// placeholder; the real subscription happens when an EventObject with an add or subtract
	/// operation is assigned back through set_CardClicked.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CardClicked(IntPtr L)
	{
		ToLua.Push(L, new EventObject("HeroCard.CardClicked"));
		return 1;
	}

	/// <summary>
	/// Setters share the getters' nil-receiver handling. The new value at index 2 is checked with
	/// CheckUnityObject against Transform before assignment, so the field keeps its old value when
	/// the check fails.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_tfTransform(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.Transform tfTransform = (UnityEngine.Transform)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			heroCard.tfTransform = tfTransform;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index tfTransform on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_textHitPoint(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.UI.Text textHitPoint = (UnityEngine.UI.Text)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			heroCard.textHitPoint = textHitPoint;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index textHitPoint on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_imgTop(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.UI.Image imgTop = (UnityEngine.UI.Image)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Image));
			heroCard.imgTop = imgTop;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index imgTop on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_imgCardBG(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.UI.Image imgCardBG = (UnityEngine.UI.Image)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Image));
			heroCard.imgCardBG = imgCardBG;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index imgCardBG on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_imgLogo(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.UI.Image imgLogo = (UnityEngine.UI.Image)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Image));
			heroCard.imgLogo = imgLogo;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index imgLogo on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Reads index 2 with CheckUnityObject and casts it to UnitType. If that check or the cast
	/// throws, the field keeps its previous value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_unitType(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnitType unitType = (UnitType)ToLua.CheckUnityObject(L, 2, typeof(UnitType));
			heroCard.unitType = unitType;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index unitType on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_tfStarParent(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.Transform tfStarParent = (UnityEngine.Transform)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			heroCard.tfStarParent = tfStarParent;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index tfStarParent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_tfChoose(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.Transform tfChoose = (UnityEngine.Transform)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			heroCard.tfChoose = tfChoose;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index tfChoose on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_imgButton(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.UI.Button imgButton = (UnityEngine.UI.Button)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Button));
			heroCard.imgButton = imgButton;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index imgButton on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_processSlider(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.UI.Slider processSlider = (UnityEngine.UI.Slider)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Slider));
			heroCard.processSlider = processSlider;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index processSlider on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_textName(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.UI.Text textName = (UnityEngine.UI.Text)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			heroCard.textName = textName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index textName on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_imgChip(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.UI.Image imgChip = (UnityEngine.UI.Image)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Image));
			heroCard.imgChip = imgChip;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index imgChip on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_imgGreen(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.UI.Image imgGreen = (UnityEngine.UI.Image)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Image));
			heroCard.imgGreen = imgGreen;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index imgGreen on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_imgRecover(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnityEngine.UI.Image imgRecover = (UnityEngine.UI.Image)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Image));
			heroCard.imgRecover = imgRecover;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index imgRecover on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// UnitClass is checked with CheckObject, not CheckUnityObject, consistent with get_unitClass
	/// exchanging it through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_unitClass(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnitClass unitClass = (UnitClass)ToLua.CheckObject(L, 2, typeof(UnitClass));
			heroCard.unitClass = unitClass;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index unitClass on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// The value at index 2 must pass CheckObject for Solddetail before it replaces the field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_solder(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			Solddetail solder = (Solddetail)ToLua.CheckObject(L, 2, typeof(Solddetail));
			heroCard.solder = solder;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index solder on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_unitModelClass(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			UnitModelClass unitModelClass = (UnitModelClass)ToLua.CheckObject(L, 2, typeof(UnitModelClass));
			heroCard.unitModelClass = unitModelClass;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index unitModelClass on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Narrows the Lua number from double to byte. A fraction is dropped, so 2.6 is stored as 2.
	/// Only whole values from 0 to 255 round-trip exactly through get_ChooseStatus.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ChooseStatus(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			HeroCard heroCard = (HeroCard)o;
			byte chooseStatus = (byte)LuaDLL.luaL_checknumber(L, 2);
			heroCard.ChooseStatus = chooseStatus;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index ChooseStatus on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Applies an EventObject from the Lua side to the CardClicked event. The receiver is checked
	/// with CheckObject, and index 2 must be userdata. A plain Lua function or nil is refused with
	/// a message saying the event can only be changed with += or -=.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_CardClicked(IntPtr L)
	{
		int result;
		try
		{
			HeroCard heroCard = (HeroCard)ToLua.CheckObject(L, 1, typeof(HeroCard));
			EventObject eventObject = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				// luaL_throw raises the Lua error, and its return value is returned directly,
				// which skips the operation dispatch below.
				result = LuaDLL.luaL_throw(L, "The event 'HeroCard.CardClicked' can only appear on the left hand side of += or -= when used outside of the type 'HeroCard'");
				return result;
			}
			// Only Add and Sub are acted on. Any other op leaves the event untouched, and the
			// callback still returns 0.
			if (eventObject.op == EventOp.Add)
			{
				// Wraps the Lua function in an EventHandler built by DelegateFactory and
				// subscribes it. Adding the same function twice subscribes two separate handlers.
				EventHandler value = (EventHandler)DelegateFactory.CreateDelegate(typeof(EventHandler), eventObject.func);
				heroCard.CardClicked += value;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				// The handler subscribed by Add is a wrapper created at that moment, so Sub
				// fetches the current multicast handler through LuaMisc.GetEventHandler. It then
				// searches the invocation list for a wrapper around the same Lua function.
				EventHandler eventHandler = (EventHandler)LuaMisc.GetEventHandler(heroCard, typeof(HeroCard), "CardClicked");
				// If the helper returns null because the event has no subscribers,
				// GetInvocationList throws, and the catch turns that into a Lua error.
				Delegate[] invocationList = eventHandler.GetInvocationList();
				LuaState state = LuaState.Get(L);
				// For example, after adding f, then g, then subtracting f, the loop skips any
				// handler whose target is not a LuaDelegate, matches f's wrapper, removes it, and
				// leaves g subscribed.
				for (int i = 0; i < invocationList.Length; i++)
				{
					eventHandler = (EventHandler)invocationList[i];
					LuaDelegate luaDelegate = eventHandler.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						heroCard.CardClicked -= eventHandler;
						// The removed wrapper's function goes to DelayDispose on the LuaState
						// instead of being disposed at once. The break stops after the first
						// match, so a function added twice needs two subtractions.
						state.DelayDispose(luaDelegate.func);
						break;
					}
				}
				// The function reference carried by the EventObject is disposed whether or not a
				// match was found. The removed handler's own reference is released separately
				// through DelayDispose.
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
