/// <summary>
/// Exposes the TexiaoLeidian MonoBehaviour to Lua through ToLua, binding gobClose and gobOpen, a
/// Unity-aware equality operator and the gob_texiao GameObject field. Each method callback
/// validates the receiver's type before calling through. The field accessors read the receiver
/// without a type check and turn a nil receiver into an indexing error message.
/// </summary>
public class TexiaoLeidianWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(TexiaoLeidian), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("gobClose", gobClose);
		L.RegFunction("gobOpen", gobOpen);
		// Binding __eq routes Lua's == to Unity's overloaded equality for these objects.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("gob_texiao", get_gob_texiao, set_gob_texiao);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int gobClose(System.IntPtr L)
	{
		try
		{
			// Only the receiver is expected, so obj:gobClose() with any extra argument fails the
			// count check.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			TexiaoLeidian obj = (TexiaoLeidian)LuaInterface.ToLua.CheckObject(L, 1, typeof(TexiaoLeidian));
			obj.gobClose();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int gobOpen(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			TexiaoLeidian obj = (TexiaoLeidian)LuaInterface.ToLua.CheckObject(L, 1, typeof(TexiaoLeidian));
			obj.gobOpen();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check; a value that is not a UnityEngine.Object makes this
			// cast throw, and the catch turns that into a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, which also treats a destroyed object
			// as equal to null.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_gob_texiao(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TexiaoLeidian obj = (TexiaoLeidian)o;
			UnityEngine.GameObject ret = obj.gob_texiao;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index gob_texiao on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_gob_texiao(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TexiaoLeidian obj = (TexiaoLeidian)o;
			// Unlike the receiver in slot 1, the new value in slot 2 is checked as a GameObject
			// before it is assigned.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.gob_texiao = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index gob_texiao on a nil value" : e.Message);
		}
	}
}
