/*
 * Scene component that gives its object to the Lua UnionMemberPanel script on Start and tells that
 * script to clean up when destroyed.
 */
using UnityEngine;
using DG.Tweening;
using LitJson;
using UnityEngine.UI;

public class AllianceScene : Base
{
    // Use this for initialization
    void Start()
    {
        // Loads the script before calling its Init, which needs it loaded.
        LuaManager.DoFile("Union/UnionMemberPanel");
        LuaFramework.Util.CallMethod("UnionMemberPanel", "Init",this.gameObject);
        Transform[] allChildren = transform.gameObject.GetComponentsInChildren<Transform>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    
    void OnDestroy()
    {
        LuaFramework.Util.CallMethod("UnionMemberPanel", "OnDestroy");
        Destroy(this.gameObject);
    }
}
