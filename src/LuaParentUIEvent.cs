/*
 * Forwards a click to the Lua "ParentUIEvent" function of whichever Lua file AppDelegate currently
 * names, and does nothing while that name is empty.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using LuaFramework;

/// <summary>
/// 挂载在每个Canvas下用于点击Canvas隐藏显示的对象
/// </summary>
public class LuaParentUIEvent : Base, IPointerClickHandler {
    public void OnPointerClick(PointerEventData eventData) {
        if (this.AppDelegate.StrNowLuaFile != string.Empty)
            Util.CallMethod(this.AppDelegate.StrNowLuaFile, "ParentUIEvent");
    }
}
