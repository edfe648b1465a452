/*
 * Exposes LuaFramework.ResourceManager to Lua scripts through the ToLua binding layer. Register
 * declares the class with Manager as its base and binds each Lua-visible name to a static
 * callback. Each callback reads its arguments from the Lua stack by position, with self in slot 1,
 * then calls the matching managed method. It then pushes any result and returns how many values it
 * pushed. Overloaded methods (LoadSkillIcon, LoadPrefab) choose a target by argument count and
 * types, and a managed exception inside any callback is turned into a Lua error instead of
 * escaping to native code.
 */
using System;
using LuaInterface;

public class LuaFramework_ResourceManagerWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass opens the class table that the RegFunction calls below fill in, and EndClass
		// closes it, so every registration must sit between the two.
		L.BeginClass(typeof(LuaFramework.ResourceManager), typeof(Manager));
		L.RegFunction("Initialize", new LuaCSFunction(LuaFramework_ResourceManagerWrap.Initialize));
		L.RegFunction("PreLoadAllAsset", new LuaCSFunction(LuaFramework_ResourceManagerWrap.PreLoadAllAsset));
		L.RegFunction("PreLoadAsset", new LuaCSFunction(LuaFramework_ResourceManagerWrap.PreLoadAsset));
		L.RegFunction("GetDataModelText", new LuaCSFunction(LuaFramework_ResourceManagerWrap.GetDataModelText));
		L.RegFunction("LoadSprite", new LuaCSFunction(LuaFramework_ResourceManagerWrap.LoadSprite));
		L.RegFunction("LoadSkillIcon", new LuaCSFunction(LuaFramework_ResourceManagerWrap.LoadSkillIcon));
		L.RegFunction("LoadItemIcon", new LuaCSFunction(LuaFramework_ResourceManagerWrap.LoadItemIcon));
		L.RegFunction("LoadItemIcon_Equipment", new LuaCSFunction(LuaFramework_ResourceManagerWrap.LoadItemIcon_Equipment));
		L.RegFunction("LoadItemIconByCategory", new LuaCSFunction(LuaFramework_ResourceManagerWrap.LoadItemIconByCategory));
		L.RegFunction("LoadPrefab", new LuaCSFunction(LuaFramework_ResourceManagerWrap.LoadPrefab));
		L.RegFunction("UnloadAssetBundle", new LuaCSFunction(LuaFramework_ResourceManagerWrap.UnloadAssetBundle));
		// The __eq metamethod lets Lua's == on two manager values run the managed comparison in
		// op_Equality.
		L.RegFunction("__eq", new LuaCSFunction(LuaFramework_ResourceManagerWrap.op_Equality));
		// __tostring uses the shared ToLua helper, so no wrapper-specific code is needed for
		// printing.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as a LuaCSFunction that native Lua can call back into;
	/// every callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Initialize(IntPtr L)
	{
		int result;
		try
		{
			// Exactly three stack slots are required: self, the asset bundle name, and the
			// completion callback; any other count raises a Lua error.
			ToLua.CheckArgsCount(L, 3);
			LuaFramework.ResourceManager resourceManager = (LuaFramework.ResourceManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.ResourceManager));
			string assetBundleName = ToLua.CheckString(L, 2);
			Action initialize_cb;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
			// Slot 3 may hold a plain Lua function or an object that is already an Action; only a
			// Lua function is wrapped by DelegateFactory, and anything else must cast to Action or
			// CheckObject fails.
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				initialize_cb = (Action)ToLua.CheckObject(L, 3, typeof(Action));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 3);
				initialize_cb = (DelegateFactory.CreateDelegate(typeof(Action), func) as Action);
			}
			resourceManager.Initialize(assetBundleName, initialize_cb);
			// Zero means nothing was pushed, because Initialize gives Lua no return value.
			result = 0;
			return result;
		}
		catch (Exception e)
		{
			// toluaL_exception converts the exception into a Lua error, and its return value is
			// handed back as the callback result.
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PreLoadAllAsset(IntPtr L)
	{
		int result;
		try
		{
			// Only self is expected, so a call with any extra argument is rejected.
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.ResourceManager resourceManager = (LuaFramework.ResourceManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.ResourceManager));
			resourceManager.PreLoadAllAsset();
			result = 0;
			return result;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PreLoadAsset(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.ResourceManager resourceManager = (LuaFramework.ResourceManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.ResourceManager));
			string abName = ToLua.CheckString(L, 2);
			resourceManager.PreLoadAsset(abName);
			result = 0;
			return result;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDataModelText(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			LuaFramework.ResourceManager resourceManager = (LuaFramework.ResourceManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.ResourceManager));
			string typeText = ToLua.CheckString(L, 2);
			string key = ToLua.CheckString(L, 3);
			string dataModelText = resourceManager.GetDataModelText(typeText, key);
			// One string is pushed, which is why the callback returns 1.
			LuaDLL.lua_pushstring(L, dataModelText);
			result = 1;
			return result;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadSprite(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			LuaFramework.ResourceManager resourceManager = (LuaFramework.ResourceManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.ResourceManager));
			string absPath = ToLua.CheckString(L, 2);
			string texName = ToLua.CheckString(L, 3);
			UnityEngine.Sprite sprite = resourceManager.LoadSprite(absPath, texName);
			// The sprite is pushed as a single Lua value, giving a return count of 1.
			ToLua.Push(L, sprite);
			result = 1;
			return result;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadSkillIcon(IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop counts all arguments including self. For example,
			// mgr:LoadSkillIcon("fire") gives 2 and selects the string branch, while
			// mgr:LoadSkillIcon(1, 4) gives 3 and selects the int pair.
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.ResourceManager), typeof(string)))
			{
				// CheckTypes has already verified the slots, so the unchecked ToObject and
				// ToString reads are used here.
				LuaFramework.ResourceManager resourceManager = (LuaFramework.ResourceManager)ToLua.ToObject(L, 1);
				string skillName = ToLua.ToString(L, 2);
				UnityEngine.Sprite sprite = resourceManager.LoadSkillIcon(skillName);
				ToLua.Push(L, sprite);
				result = 1;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.ResourceManager), typeof(int), typeof(int)))
			{
				LuaFramework.ResourceManager resourceManager2 = (LuaFramework.ResourceManager)ToLua.ToObject(L, 1);
				// Lua numbers arrive as doubles and the cast truncates them, so 2.7 becomes 2.
				int type = (int)LuaDLL.lua_tonumber(L, 2);
				int index = (int)LuaDLL.lua_tonumber(L, 3);
				UnityEngine.Sprite sprite2 = resourceManager2.LoadSkillIcon(type, index);
				ToLua.Push(L, sprite2);
				result = 1;
			}
			else
			{
				// Any other count or type mix raises a Lua error that names the method.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.ResourceManager.LoadSkillIcon");
			}
			return result;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadItemIcon(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.ResourceManager resourceManager = (LuaFramework.ResourceManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.ResourceManager));
			// The second argument must be a BagItemClass object; a table or number fails the
			// check.
			BagItemClass itemData = (BagItemClass)ToLua.CheckObject(L, 2, typeof(BagItemClass));
			UnityEngine.Sprite sprite = resourceManager.LoadItemIcon(itemData);
			ToLua.Push(L, sprite);
			result = 1;
			return result;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadItemIcon_Equipment(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.ResourceManager resourceManager = (LuaFramework.ResourceManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.ResourceManager));
			BagItemClass itemData = (BagItemClass)ToLua.CheckObject(L, 2, typeof(BagItemClass));
			UnityEngine.Sprite sprite = resourceManager.LoadItemIcon_Equipment(itemData);
			ToLua.Push(L, sprite);
			result = 1;
			return result;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadItemIconByCategory(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			LuaFramework.ResourceManager resourceManager = (LuaFramework.ResourceManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.ResourceManager));
			// luaL_checknumber raises a Lua error for a non-number, and the cast then truncates
			// the double to an int.
			int itemType = (int)LuaDLL.luaL_checknumber(L, 2);
			int itemCategory = (int)LuaDLL.luaL_checknumber(L, 3);
			UnityEngine.Sprite sprite = resourceManager.LoadItemIconByCategory(itemType, itemCategory);
			ToLua.Push(L, sprite);
			result = 1;
			return result;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadPrefab(IntPtr L)
	{
		int result;
		try
		{
			// All three overloads take four slots, so the order of the checks decides the match
			// and the first one that passes wins. A slot-4 value that passes the LuaFunction check
			// is handed to LoadPrefab as is and never reaches the delegate branches below.
			int num = LuaDLL.lua_gettop(L);
			if (num == 4 && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.ResourceManager), typeof(string), typeof(string[]), typeof(LuaFunction)))
			{
				LuaFramework.ResourceManager resourceManager = (LuaFramework.ResourceManager)ToLua.ToObject(L, 1);
				string abName = ToLua.ToString(L, 2);
				// Slot 3 is read as a string array here; the third branch instead takes a single
				// asset name string.
				string[] assetNames = ToLua.CheckStringArray(L, 3);
				LuaFunction func = ToLua.ToLuaFunction(L, 4);
				resourceManager.LoadPrefab(abName, assetNames, func);
				result = 0;
			}
			else if (num == 4 && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.ResourceManager), typeof(string), typeof(string[]), typeof(Action<UnityEngine.Object[]>)))
			{
				LuaFramework.ResourceManager resourceManager2 = (LuaFramework.ResourceManager)ToLua.ToObject(L, 1);
				string abName2 = ToLua.ToString(L, 2);
				string[] assetNames2 = ToLua.CheckStringArray(L, 3);
				Action<UnityEngine.Object[]> func2;
				LuaTypes luaTypes = LuaDLL.lua_type(L, 4);
				// A value in slot 4 that is not a Lua function is taken to be an existing Action
				// object; a Lua function is wrapped by DelegateFactory.
				if (luaTypes != LuaTypes.LUA_TFUNCTION)
				{
					func2 = (Action<UnityEngine.Object[]>)ToLua.ToObject(L, 4);
				}
				else
				{
					LuaFunction func3 = ToLua.ToLuaFunction(L, 4);
					func2 = (DelegateFactory.CreateDelegate(typeof(Action<UnityEngine.Object[]>), func3) as Action<UnityEngine.Object[]>);
				}
				resourceManager2.LoadPrefab(abName2, assetNames2, func2);
				result = 0;
			}
			else if (num == 4 && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.ResourceManager), typeof(string), typeof(string), typeof(Action<UnityEngine.Object[]>)))
			{
				LuaFramework.ResourceManager resourceManager3 = (LuaFramework.ResourceManager)ToLua.ToObject(L, 1);
				string abName3 = ToLua.ToString(L, 2);
				string assetName = ToLua.ToString(L, 3);
				Action<UnityEngine.Object[]> func4;
				LuaTypes luaTypes2 = LuaDLL.lua_type(L, 4);
				if (luaTypes2 != LuaTypes.LUA_TFUNCTION)
				{
					func4 = (Action<UnityEngine.Object[]>)ToLua.ToObject(L, 4);
				}
				else
				{
					LuaFunction func5 = ToLua.ToLuaFunction(L, 4);
					func4 = (DelegateFactory.CreateDelegate(typeof(Action<UnityEngine.Object[]>), func5) as Action<UnityEngine.Object[]>);
				}
				resourceManager3.LoadPrefab(abName3, assetName, func4);
				result = 0;
			}
			else
			{
				// No overload matched, so a Lua error names the method.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.ResourceManager.LoadPrefab");
			}
			return result;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UnloadAssetBundle(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			LuaFramework.ResourceManager resourceManager = (LuaFramework.ResourceManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.ResourceManager));
			string abName = ToLua.CheckString(L, 2);
			// The third argument must be a Lua boolean; nil or a number raises a Lua error instead
			// of being coerced.
			bool beUnloadAllLoadedObjects = LuaDLL.luaL_checkboolean(L, 3);
			resourceManager.UnloadAssetBundle(abName, beUnloadAllLoadedObjects);
			result = 0;
			return result;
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
			// Both operands are typed as UnityEngine.Object, so the comparison uses Unity's
			// overloaded == operator. A non-Object operand throws InvalidCastException, which the
			// catch below turns into a Lua error.
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool flag = obj == obj2;
			LuaDLL.lua_pushboolean(L, flag);
			result = 1;
			return result;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
}
