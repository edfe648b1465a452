/*
 * Turns a press on this object into a down event, repeating "downing" calls every 0.2 seconds
 * while held, and an up event on release. The events go to baseLayer when it is set, otherwise to
 * the Lua file named by AppDelegate.StrNowLuaFile.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using LuaFramework;

public class TouchButton : Base, IPointerDownHandler, IPointerUpHandler
{
    public int iType;
    public Base baseLayer;

    bool blnDown;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (baseLayer != null)
        {
            baseLayer.TouchButtonDown(iType);
            blnDown = true;
            StartCoroutine("IsDown");
        }
        else if(AppDelegate.StrNowLuaFile != string.Empty)
        {
            Util.CallMethod(AppDelegate.StrNowLuaFile, "OnPointerDown", iType);
            blnDown = true;
            StartCoroutine("IsDown");
        }
    }

    /// <summary>
    /// The first repeat call happens at once, then one every 0.2 seconds until blnDown is cleared.
    /// The branch is chosen once at start, so setting baseLayer mid-press does not change the
    /// target.
    /// </summary>
    IEnumerator IsDown()
    {
        if (baseLayer != null)
        {
            baseLayer.TouchButtonDowning(iType);
            while (blnDown)
            {
                yield return new WaitForSeconds(0.2f);
                baseLayer.TouchButtonDowning(iType);
            }
        }
        else
        {
            Util.CallMethod(AppDelegate.StrNowLuaFile, "DoChangeNum");
            while (blnDown)
            {
                yield return new WaitForSeconds(0.2f);
                Util.CallMethod(AppDelegate.StrNowLuaFile, "DoChangeNum");   
            }
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // The flag is cleared before stopping the coroutine by name; the string form stops it
        // because it was started with the same string.
        blnDown = false;
        if (baseLayer != null)
        {
            StopCoroutine("IsDown");
            baseLayer.TouchButtonUp(iType);
        }
        else if(AppDelegate.StrNowLuaFile!=string.Empty)
        {
            StopCoroutine("IsDown");
            Util.CallMethod(AppDelegate.StrNowLuaFile, "OnPointerUp", iType);
        }
    }
}
