using LuaInterface;

// Registers every wrap class of the build with a Lua state: globals, then the UnityEngine and LuaFramework modules.
public static class LuaBinder
{
    public static void Bind(LuaState L)
    {
        L.BeginModule(null);
        ActiveGiftClassWrap.Register(L);
        ClubClassWrap.Register(L);
        DayTaskModelClassWrap.Register(L);
        DayTaskRewardModelClassWrap.Register(L);
        MilitaryInfoModelClassWrap.Register(L);
        MingChengShopModelClassWrap.Register(L);
        SkillModelClassWrap.Register(L);
        TaskClassWrap.Register(L);
        TaskModelClassWrap.Register(L);
        TexiaoLeidianWrap.Register(L);
        UnionAirOfficialClassWrap.Register(L);
        UnionAirOfficialModelClassWrap.Register(L);
        L.BeginModule("UnityEngine");
        UnityEngine_AnimationBlendModeWrap.Register(L);
        L.EndModule();
        L.BeginModule("LuaFramework");
        LuaFramework_ThreadManagerWrap.Register(L);
        L.EndModule();
        L.EndModule();
    }
}
