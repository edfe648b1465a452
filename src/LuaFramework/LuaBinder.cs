/*
 * Opens the global Lua table and registers the top-level wraps in it, then nests one named module
 * each for the UnityEngine and LuaFramework wraps. Each BeginModule is paired with an EndModule,
 * and the last EndModule closes the global table opened first.
 */
using LuaInterface;

// Registers every wrap class of the build with a Lua state: globals, then the UnityEngine and LuaFramework modules.
public static class LuaBinder
{
    public static void Bind(LuaState L)
    {
        L.BeginModule(null);
        ActiveBagWrap.Register(L);
        ActiveGiftClassWrap.Register(L);
        AppDelegateWrap.Register(L);
        ArmyCampDetailWrap.Register(L);
        ArmyCampFirstPageWrap.Register(L);
        AwardInfoTitleWrap.Register(L);
        ClubClassWrap.Register(L);
        DayTaskModelClassWrap.Register(L);
        DayTaskRewardModelClassWrap.Register(L);
        HeroCardWrap.Register(L);
        LoginSceneWrap.Register(L);
        MilitaryInfoModelClassWrap.Register(L);
        MingChengShopModelClassWrap.Register(L);
        PerUpStarWrap.Register(L);
        SkillInfoTitleWrap.Register(L);
        SkillModelClassWrap.Register(L);
        TaskClassWrap.Register(L);
        TaskModelClassWrap.Register(L);
        TexiaoLeidianWrap.Register(L);
        UnionAirOfficialClassWrap.Register(L);
        UnionAirOfficialModelClassWrap.Register(L);
        UnionMapClassWrap.Register(L);
        UnitFunctionClassWrap.Register(L);
        UnitInfoLayerWrap.Register(L);
        UnitModelClassWrap.Register(L);
        UnitRightInfoLayerWrap.Register(L);
        // Registrations between this BeginModule and its EndModule land in the UnityEngine table
        // rather than in globals, so these calls must stay inside the pair.
        L.BeginModule("UnityEngine");
        UnityEngine_AnimationBlendModeWrap.Register(L);
        L.EndModule();
        L.BeginModule("LuaFramework");
        LuaFramework_ResourceManagerWrap.Register(L);
        LuaFramework_ThreadManagerWrap.Register(L);
        L.EndModule();
        L.EndModule();
    }
}
