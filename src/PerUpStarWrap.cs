/// <summary>
/// Exposes the PerUpStar component to a ToLua Lua state. Register declares the class with Base as
/// its parent, then binds two instance methods, the equality and tostring metamethods, and a getter
/// and setter for each of sixteen UI fields. Each callback takes the raw Lua state pointer, reads
/// its arguments by stack slot (slot 1 is the PerUpStar instance), forwards the call to the C#
/// object, and returns how many values it pushed back. Any exception is caught and passed to
/// toluaL_exception, so C# failures reach the script as Lua errors instead of escaping through the
/// native callback. Register has to run on the state before scripts use any PerUpStar member.
/// </summary>
public class PerUpStarWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Base is passed as the parent type, so members not bound in this wrapper resolve through
		// Base's own registration. Every RegFunction and RegVar call up to EndClass attaches to
		// this class.
		L.BeginClass(typeof(PerUpStar), typeof(Base), null);
		// Both bound methods are instance methods, so scripts call them with colon syntax and the
		// instance arrives in stack slot 1.
		L.RegFunction("Onclick_Close", new LuaInterface.LuaCSFunction(PerUpStarWrap.Onclick_Close));
		L.RegFunction("ShowPerUnlockPanel", new LuaInterface.LuaCSFunction(PerUpStarWrap.ShowPerUnlockPanel));
		// Mapping __eq to op_Equality makes Lua's == between two PerUpStar values use
		// UnityEngine.Object equality instead of raw reference identity.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(PerUpStarWrap.op_Equality));
		// The shared ToLua tostring handler is reused here, so this wrapper defines none of its
		// own.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Each RegVar pairs one getter with one setter under the key that scripts index. The
		// nil-value message inside each accessor repeats that key, so a renamed field needs its
		// key and both messages changed together.
		L.RegVar("Text_Name", new LuaInterface.LuaCSFunction(PerUpStarWrap.get_Text_Name), new LuaInterface.LuaCSFunction(PerUpStarWrap.set_Text_Name));
		L.RegVar("Text_type", new LuaInterface.LuaCSFunction(PerUpStarWrap.get_Text_type), new LuaInterface.LuaCSFunction(PerUpStarWrap.set_Text_type));
		L.RegVar("Img_perFace", new LuaInterface.LuaCSFunction(PerUpStarWrap.get_Img_perFace), new LuaInterface.LuaCSFunction(PerUpStarWrap.set_Img_perFace));
		L.RegVar("Text1", new LuaInterface.LuaCSFunction(PerUpStarWrap.get_Text1), new LuaInterface.LuaCSFunction(PerUpStarWrap.set_Text1));
		L.RegVar("Text2", new LuaInterface.LuaCSFunction(PerUpStarWrap.get_Text2), new LuaInterface.LuaCSFunction(PerUpStarWrap.set_Text2));
		L.RegVar("Text3", new LuaInterface.LuaCSFunction(PerUpStarWrap.get_Text3), new LuaInterface.LuaCSFunction(PerUpStarWrap.set_Text3));
		L.RegVar("Text4", new LuaInterface.LuaCSFunction(PerUpStarWrap.get_Text4), new LuaInterface.LuaCSFunction(PerUpStarWrap.set_Text4));
		L.RegVar("Text_Add1", new LuaInterface.LuaCSFunction(PerUpStarWrap.get_Text_Add1), new LuaInterface.LuaCSFunction(PerUpStarWrap.set_Text_Add1));
		L.RegVar("Text_Add2", new LuaInterface.LuaCSFunction(PerUpStarWrap.get_Text_Add2), new LuaInterface.LuaCSFunction(PerUpStarWrap.set_Text_Add2));
		L.RegVar("Text_Add3", new LuaInterface.LuaCSFunction(PerUpStarWrap.get_Text_Add3), new LuaInterface.LuaCSFunction(PerUpStarWrap.set_Text_Add3));
		L.RegVar("Text_Add4", new LuaInterface.LuaCSFunction(PerUpStarWrap.get_Text_Add4), new LuaInterface.LuaCSFunction(PerUpStarWrap.set_Text_Add4));
		L.RegVar("tfStart", new LuaInterface.LuaCSFunction(PerUpStarWrap.get_tfStart), new LuaInterface.LuaCSFunction(PerUpStarWrap.set_tfStart));
		L.RegVar("Text_Skill", new LuaInterface.LuaCSFunction(PerUpStarWrap.get_Text_Skill), new LuaInterface.LuaCSFunction(PerUpStarWrap.set_Text_Skill));
		L.RegVar("tfSkillImage", new LuaInterface.LuaCSFunction(PerUpStarWrap.get_tfSkillImage), new LuaInterface.LuaCSFunction(PerUpStarWrap.set_tfSkillImage));
		L.RegVar("Text_tishi", new LuaInterface.LuaCSFunction(PerUpStarWrap.get_Text_tishi), new LuaInterface.LuaCSFunction(PerUpStarWrap.set_Text_tishi));
		L.RegVar("Button_Close", new LuaInterface.LuaCSFunction(PerUpStarWrap.get_Button_Close), new LuaInterface.LuaCSFunction(PerUpStarWrap.set_Button_Close));
		// Closes the class block that BeginClass opened. Registrations made after this line would
		// not attach to PerUpStar.
		L.EndClass();
	}

	/// <summary>
	/// The MonoPInvokeCallback attribute lets the native Lua runtime call this static method
	/// through the LuaCSFunction delegate. Every callback in this class carries it for the same
	/// reason.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Onclick_Close(System.IntPtr L)
	{
		int result;
		try
		{
			// A colon call such as obj:Onclick_Close() passes only self, so the count is exactly
			// 1. One extra argument makes this throw, and the catch below reports it.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject checks the type of slot 1 before the cast, so a wrong value fails here
			// rather than inside the component.
			PerUpStar perUpStar = (PerUpStar)LuaInterface.ToLua.CheckObject(L, 1, typeof(PerUpStar));
			perUpStar.Onclick_Close();
			// Returning 0 tells Lua that nothing was pushed, so the call yields no results.
			result = 0;
		}
		catch (System.Exception e)
		{
			// The value from toluaL_exception is returned in place of a result count, which turns
			// the caught exception into a Lua error for the caller.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowPerUnlockPanel(System.IntPtr L)
	{
		int result;
		try
		{
			// Six slots are self plus five numbers. Any other count throws before the component is
			// touched.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			PerUpStar perUpStar = (PerUpStar)LuaInterface.ToLua.CheckObject(L, 1, typeof(PerUpStar));
			// luaL_checknumber returns a double, and the cast to int truncates toward zero. For
			// example, 2.9 becomes 2 and -1.5 becomes -1, so fractional values are silently
			// dropped.
			int arg = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			int arg4 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			int arg5 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 6);
			// The arguments are forwarded in stack order, slots 2 through 6. Swapping them in Lua
			// swaps them in the call with no error.
			perUpStar.ShowPerUnlockPanel(arg, arg2, arg3, arg4, arg5);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		int result;
		try
		{
			// Lua hands both operands of == to __eq, so exactly two slots are expected.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject is used here instead of CheckObject, so no type check happens up front. A
			// nil operand becomes null, and a non-Unity object makes the cast throw
			// InvalidCastException, which the catch turns into a Lua error.
			UnityEngine.Object lhs = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// UnityEngine.Object overloads ==, so a destroyed object compares equal to null even
			// while its C# reference still exists.
			bool b = lhs == rhs;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			// One boolean was pushed, so one result is reported.
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Text_Name(System.IntPtr L)
	{
		// obj is declared before the try so the catch can tell whether slot 1 resolved to an
		// object or to nil.
		object obj = null;
		int result;
		try
		{
			// ToObject does not check the type. If slot 1 is nil, obj stays null and the field
			// read below throws NullReferenceException. If slot 1 is another type, the cast throws
			// InvalidCastException instead.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			UnityEngine.UI.Text o = perUpStar.Text_Name;
			// The field value is pushed as the single return value. Field reads do not change the
			// component.
			LuaInterface.ToLua.Push(L, o);
			result = 1;
		}
		catch (System.Exception e)
		{
			// With obj null, the fixed nil-index message replaces the runtime's
			// NullReferenceException text. With obj set, for example on a failed cast, the
			// exception's own message is passed through.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text_Name on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Text_type(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Same flow as get_Text_Name: read slot 1, cast, read the field, then push one value.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			UnityEngine.UI.Text o = perUpStar.Text_type;
			LuaInterface.ToLua.Push(L, o);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text_type on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Img_perFace(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// Unlike the Text getters, this field is an Image, so scripts receive an Image
			// component.
			UnityEngine.UI.Image o = perUpStar.Img_perFace;
			LuaInterface.ToLua.Push(L, o);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Img_perFace on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Text1(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// Text1 through Text4 and Text_Add1 through Text_Add4 are eight separate fields, each
			// with its own getter. They share no index, so scripts cannot loop over them by
			// number.
			UnityEngine.UI.Text o = perUpStar.Text1;
			LuaInterface.ToLua.Push(L, o);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text1 on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Text2(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// A failed cast leaves obj non-null, so the error that scripts see carries the cast
			// exception's message rather than the nil message.
			UnityEngine.UI.Text o = perUpStar.Text2;
			LuaInterface.ToLua.Push(L, o);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text2 on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Text3(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// Reading the field only forwards the stored reference. Nothing here creates or checks
			// the component.
			UnityEngine.UI.Text o = perUpStar.Text3;
			LuaInterface.ToLua.Push(L, o);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text3 on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Text4(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// The getter returns 1 even when the field holds no component, because the push always
			// counts as one value.
			UnityEngine.UI.Text o = perUpStar.Text4;
			LuaInterface.ToLua.Push(L, o);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text4 on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Text_Add1(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// First of four Text_Add getters. They differ only in the field they read and the name
			// in their nil message.
			UnityEngine.UI.Text o = perUpStar.Text_Add1;
			LuaInterface.ToLua.Push(L, o);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text_Add1 on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Text_Add2(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// Same shape as get_Text_Add1, reading Text_Add2.
			UnityEngine.UI.Text o = perUpStar.Text_Add2;
			LuaInterface.ToLua.Push(L, o);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text_Add2 on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Text_Add3(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// Same shape as get_Text_Add1, reading Text_Add3.
			UnityEngine.UI.Text o = perUpStar.Text_Add3;
			LuaInterface.ToLua.Push(L, o);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text_Add3 on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Text_Add4(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// Same shape as get_Text_Add1, reading Text_Add4.
			UnityEngine.UI.Text o = perUpStar.Text_Add4;
			LuaInterface.ToLua.Push(L, o);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text_Add4 on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_tfStart(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// This field is a Transform rather than a UI component, so scripts get the Transform
			// and its hierarchy API.
			UnityEngine.Transform o = perUpStar.tfStart;
			LuaInterface.ToLua.Push(L, o);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index tfStart on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Text_Skill(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// Same Text getter flow, reading Text_Skill.
			UnityEngine.UI.Text o = perUpStar.Text_Skill;
			LuaInterface.ToLua.Push(L, o);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text_Skill on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_tfSkillImage(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// Also a Transform, like tfStart.
			UnityEngine.Transform o = perUpStar.tfSkillImage;
			LuaInterface.ToLua.Push(L, o);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index tfSkillImage on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Text_tishi(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// Same Text getter flow, reading Text_tishi.
			UnityEngine.UI.Text o = perUpStar.Text_tishi;
			LuaInterface.ToLua.Push(L, o);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text_tishi on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Button_Close(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// Scripts receive the Button itself. Any listener wiring on it happens outside this
			// getter.
			UnityEngine.UI.Button o = perUpStar.Button_Close;
			LuaInterface.ToLua.Push(L, o);
			result = 1;
		}
		catch (System.Exception e)
		{
			// This is the last getter, and its catch follows the same nil-versus-message rule as
			// the others.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Button_Close on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Text_Name(System.IntPtr L)
	{
		// Setters get self in slot 1 and the new value in slot 2. As in the getters, obj is kept
		// outside the try for the catch's message choice.
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// The value is type-checked before the assignment, so a wrong-typed value throws here
			// and the field keeps its old reference.
			UnityEngine.UI.Text text = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			perUpStar.Text_Name = text;
			// Assignment pushes nothing, so the setter reports 0 results.
			result = 0;
		}
		catch (System.Exception e)
		{
			// When self is nil, this message is chosen even if the slot 2 check was what actually
			// threw. With a nil self, a bad value is therefore reported as a nil index.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text_Name on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Text_type(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// Same check-then-assign order as set_Text_Name, here for Text_type.
			UnityEngine.UI.Text text = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			perUpStar.Text_type = text;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text_type on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Img_perFace(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// The value must be an Image, and a Text passed here fails the check.
			UnityEngine.UI.Image image = (UnityEngine.UI.Image)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Image));
			perUpStar.Img_perFace = image;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Img_perFace on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Text1(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// Text1 through Text4 each have their own setter. Assigning one does not affect the
			// others.
			UnityEngine.UI.Text text = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			perUpStar.Text1 = text;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text1 on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Text2(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// Same Text check before the Text2 assignment.
			UnityEngine.UI.Text text = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			perUpStar.Text2 = text;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text2 on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Text3(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// Same Text check before the Text3 assignment.
			UnityEngine.UI.Text text = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			perUpStar.Text3 = text;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text3 on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Text4(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// Same Text check before the Text4 assignment.
			UnityEngine.UI.Text text = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			perUpStar.Text4 = text;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text4 on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Text_Add1(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// First of four Text_Add setters, each checking that slot 2 is a Text.
			UnityEngine.UI.Text text = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			perUpStar.Text_Add1 = text;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text_Add1 on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Text_Add2(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// Same as set_Text_Add1, for Text_Add2.
			UnityEngine.UI.Text text = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			perUpStar.Text_Add2 = text;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text_Add2 on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Text_Add3(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// Same as set_Text_Add1, for Text_Add3.
			UnityEngine.UI.Text text = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			perUpStar.Text_Add3 = text;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text_Add3 on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Text_Add4(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// Same as set_Text_Add1, for Text_Add4.
			UnityEngine.UI.Text text = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			perUpStar.Text_Add4 = text;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text_Add4 on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_tfStart(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// The value must be a Transform. A UI component passed here fails the check, so
			// scripts pass its transform instead.
			UnityEngine.Transform transform = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			perUpStar.tfStart = transform;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index tfStart on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Text_Skill(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// Same Text check before the Text_Skill assignment.
			UnityEngine.UI.Text text = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			perUpStar.Text_Skill = text;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text_Skill on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_tfSkillImage(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// Same Transform check as set_tfStart, here for tfSkillImage.
			UnityEngine.Transform transform = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			perUpStar.tfSkillImage = transform;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index tfSkillImage on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Text_tishi(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// Same Text check before the Text_tishi assignment.
			UnityEngine.UI.Text text = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			perUpStar.Text_tishi = text;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Text_tishi on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Button_Close(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			PerUpStar perUpStar = (PerUpStar)obj;
			// The value must be a Button. Replacing the reference only changes what this field
			// holds and does nothing to the old Button.
			UnityEngine.UI.Button button = (UnityEngine.UI.Button)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Button));
			perUpStar.Button_Close = button;
			result = 0;
		}
		catch (System.Exception e)
		{
			// Like the other setters, a nil self yields the fixed message; otherwise the exception
			// text reaches Lua.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Button_Close on a nil value");
		}
		return result;
	}
}
