using UnityEngine;
using LuaFramework;

// The base of the game's screens and managers: reaches the managers that GameManager registers
// with AppFacade, the player's guide step, and the hooks the screens override.
public class Base : MonoBehaviour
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

    public AppDelegate AppDelegate
    {
        get { return facade.GetManager<AppDelegate>("AppDelegate"); }
    }

    public NetworkManager NetManager
    {
        get { return facade.GetManager<NetworkManager>("NetworkManager"); }
    }

    public LuaManager LuaManager
    {
        get { return facade.GetManager<LuaManager>("LuaManager"); }
    }

    public AnySDKManager AnySdk
    {
        get { return facade.GetManager<AnySDKManager>("AnySDKManager"); }
    }

    public DataModelController DataModelContro
    {
        get { return DataModelController.GetInstance(); }
    }

    public UIManager UIManager
    {
        get { return UIManager.GetInstance(); }
    }

    public SoundManager SoundManager
    {
        get { return SoundManager.GetInstance(); }
    }

    public uint iMyClubID
    {
        get { return AppDelegate.iClubID; }
    }

    // The player's guide step (999 while no club is loaded) and its sub-step.
    public int iGuideStep
    {
        get { return AppDelegate.GuideStep; }
        set { AppDelegate.GuideStep = value; }
    }

    public int iGuideStepSec
    {
        get { return AppDelegate.iGuideStepSecond; }
        set { AppDelegate.iGuideStepSecond = value; }
    }

    // The newcomer guide runs through step 200; the training steps from 210 on are checked apart.
    public bool JudgeIsNewer()
    {
        return iGuideStep < 210;
    }
}
