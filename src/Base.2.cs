using LuaFramework;

// Base's reach into the managers and the player's guide state (joins the build with AppDelegate).
public partial class Base
{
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
