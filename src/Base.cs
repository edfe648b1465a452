using UnityEngine;
using LuaFramework;

// The base of the game's screens and managers: reaches the managers that GameManager registers
// with AppFacade, the player's guide step, and the hooks the screens override.
public partial class Base : MonoBehaviour
{
    protected AppFacade facade
    {
        get { return AppFacade.Instance; }
    }

    public ResourceManager ResManager
    {
        get { return facade.GetManager<ResourceManager>("ResourceManager"); }
    }

    // AppDelegate hides the scene under a Lua panel and shows it again when the panel closes.
    public virtual void HidSelf()
    {
        gameObject.SetActive(false);
    }

    public virtual void ShowSelf()
    {
        gameObject.SetActive(true);
    }

    // Called on the scene under a Lua panel when the application comes back to the front.
    public virtual void ApplicationIn(bool blnFirst)
    {
    }

    // Hold-to-repeat buttons (TouchButton) report to the layer they name.
    public virtual void TouchButtonDown(int iBtnType)
    {
    }

    public virtual void TouchButtonDowning(int iBtnType)
    {
    }

    public virtual void TouchButtonUp(int iBtnType)
    {
    }

    public virtual void TabBtnChangeShow(int iBtnChoose)
    {
    }
}
