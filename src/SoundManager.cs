/*
 * Maps game events to named clips in AudioController: background music by EUIBackMusicType,
 * movement sounds by unit type and gender, attack, hit and death sounds, cell selection, rewards
 * and menu sounds. GetInstance creates one shared instance on first use and returns it afterwards.
 * The music and effect switches store their state in PlayerPrefs under the Contans keys and copy
 * it into AudioController's static flags. PlayBackMusic is the only method here that reads such a
 * flag before playing.
 */
using UnityEngine;

public class SoundManager  {

	/// <summary>
	/// Null until the first GetInstance call creates it; later calls return that same object.
	/// </summary>
	private static SoundManager _instance = null;

	public SoundManager()
    {

    }

    /// <summary>
    /// 获得单例引用
    /// </summary>
    /// <returns></returns>
    public static SoundManager GetInstance()
    {
        if (_instance == null)
        {
            _instance = new SoundManager();
        }
        return _instance;
    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    public void PlayBackMusic(EUIBackMusicType uMusicType)
    {
        // With music off, no track starts at all; music comes back through TurnBackMusic(true).
        if (!AudioController.blnPlayMusic)
        {
            return;
        }
        if (uMusicType == EUIBackMusicType.MatchMusic)
        {
            AudioController.PlayMusic("MatchMusic");
        }
        else if (uMusicType == EUIBackMusicType.FuBenMusic)
        {
            AudioController.PlayMusic("FuBenMusic");
        }
        else if (uMusicType == EUIBackMusicType.Opening)
        {
            AudioController.PlayMusic("Opening");
        }
        else if (uMusicType == EUIBackMusicType.ShiJieDiTuMusic)
        {
            AudioController.PlayMusic("ShiJieDiTuMusic");
        }
        else if (uMusicType == EUIBackMusicType.MengZhanMusic)
        {
            AudioController.PlayMusic("MengZhanMusic");
        }
        else
        {
            // Any other value, including MainMusic, falls through to the main track.
            AudioController.PlayMusic("MainMusic");
        }
    }

    /// <summary>
    /// 开关背景音乐
    /// </summary>
    public void TurnBackMusic(bool blnOn)
    {
        // Acting only when the request differs from the current flag keeps repeated calls from
        // restarting the track or rewriting the preference.
        if (blnOn && !AudioController.blnPlayMusic)
        {
            PlayerPrefs.SetInt(Contans.Key_PlayMusic, 1);
            // The flag has to be true before PlayBackMusic runs, since that method returns early
            // while it is false.
            AudioController.blnPlayMusic = true;
            // Turning music on always starts the main track, not whichever track was playing
            // before it was turned off.
            PlayBackMusic(EUIBackMusicType.MainMusic);
        }
        else if (!blnOn && AudioController.blnPlayMusic)
        {
            PlayerPrefs.SetInt(Contans.Key_PlayMusic, 0);
            AudioController.blnPlayMusic = false;
            AudioController.StopMusic();
        }
    }

    /// <summary>
    /// 开关音效
    /// </summary>
    /// <param name="blnOn"></param>
    public void TurnSoundEff(bool blnOn)
    {
        // Unlike TurnBackMusic, this writes the preference and flag on every call, even when the
        // value is unchanged, and it does not stop sounds that are already playing.
        if (blnOn)
        {
            PlayerPrefs.SetInt(Contans.Key_PlaySoundEff, 1);
            AudioController.blnPlayEff = true;
        }
        else
        {
            PlayerPrefs.SetInt(Contans.Key_PlaySoundEff, 0);
            AudioController.blnPlayEff = false;
        }
    }
    /// <summary>
    /// 开始移动音效
    /// </summary>
    public void MoveSoundBegin(int iUnitType, int iGender)
    {
        // Unit types 1, 2 and 3 each have a clip, types 4 and 5 share a pair chosen by gender
        // (above 10 takes the first, 10 or below the second), and any other type plays nothing.
        if (iUnitType == 1)
        {
            AudioController.Play("YiDong_Tanke");
        }
        else if (iUnitType == 2)
        {
            AudioController.Play("YiDong_ChangMao");
        }
        else if (iUnitType == 3)
        {
            AudioController.Play("YiDong_ZhanMa");
        }
        else if (iUnitType == 4 || iUnitType == 5)
        {
            if (iGender > 10)
            {
                AudioController.Play("YiDong_NvFashi+NvGongJian");
            }
            else
            {
                AudioController.Play("YiDong_FaShi+NanGongjian");
            }
        }
    }
    
    
    /// <summary>
    /// 结束移动音效
    /// </summary>
    public void MoveSoundEnd(int iUnitType, int iGender)
    {
        if (iUnitType == 1)
        {
            AudioController.Stop("YiDong_Tanke");
        }
        else if (iUnitType == 2)
        {
            AudioController.Stop("YiDong_ChangMao");
        }
        else if (iUnitType == 3)
        {
            AudioController.Stop("YiDong_ZhanMa");
        }
        else if (iUnitType == 4 || iUnitType == 5)
        {
            // Uses the same gender split as MoveSoundBegin, so the clip stopped for a given type
            // and gender is the one that call started.
            if (iGender <= 10)
            {
                AudioController.Stop("YiDong_FaShi+NanGongjian");
            }
            else 
            {
                AudioController.Stop("YiDong_NvFashi+NvGongJian");
            }
        }
    }
    /// <summary>
    /// 开始攻击音效
    /// </summary>
    public void AttactSoundBegin(UnitClass attClass,UnitClass defClass = null)
    {
        if (attClass != null)
        {
            // Only the attacker's Arms value is read; arms other than JIAN and GONG give no sound.
            if (attClass.ModelClass.Arms == (int)HeroArmType.JIAN)
            {
                AudioController.Play("GongJi_Jian");
            }
            else if (attClass.ModelClass.Arms == (int)HeroArmType.GONG)
            {
                AudioController.Play("GongJi_GongJian");
            }
        }
    }
    /// <summary>
    /// 开始防御音效
    /// </summary>
    public void DefendSoundBegin(UnitClass defClass, UnitClass attClass = null)
    {

        // The impact clip depends on the attacker's arms, plays only for GONG or MAO, and is
        // skipped when attClass is null; the defender's clip below always plays, so defClass must
        // not be null.
        if (attClass != null)
        {
            if (attClass.ModelClass.Arms == (int)HeroArmType.GONG)
            {
                AudioController.Play("MingZhong_GongJian");
            }
            else if (attClass.ModelClass.Arms == (int)HeroArmType.MAO)
            {
                AudioController.Play("MingZhong_ChangMao");
            }
        }
      
        // Gender below 10 picks the first clip and 10 or above the second, so a gender of exactly
        // 10 takes the second branch here but the first branch in the movement methods.
        if (defClass.ModelClass.Gender < 10)
        {
            AudioController.Play("AiDa_Nan");
        }
        else
        {
            AudioController.Play("AiDa_Nv");
        }
    }

 
    /// <summary>
    /// 死亡音效
    /// </summary>
    public void DeadSoundBegin(UnitClass defClass, UnitClass attClass = null)
    {

        if (attClass != null)
        {
             if (attClass.ModelClass.Arms == (int)HeroArmType.GONG)
            {
                AudioController.Play("MingZhong_GongJian");
            }
            else if (attClass.ModelClass.Arms == (int)HeroArmType.MAO)
            {
                AudioController.Play("MingZhong_ChangMao");
            }
        }


        // Same gender split as DefendSoundBegin; the generic death clip below plays in addition to
        // the gendered one.
        if (defClass.ModelClass.Gender < 10)
        {
            AudioController.Play("SiWang_Nan");
        }
        else
        {
            AudioController.Play("SiWang_Nv");
        }
        AudioController.Play("SiWang");
    }

    /// <summary>
    /// 格子选中的音效
    /// </summary>
    /// <param name="cellType"></param>
    public void PlayCellSound(CellsAddType cellType)
    {
        // Forest and Village have their own clips, and every other cell type shares one.
        if (cellType == CellsAddType.Forest)
        {
            AudioController.Play("XuanZhong_ShuLin");
        }
        else if (cellType == CellsAddType.Village)
        {
            AudioController.Play("XuanZhong_JunYing");
        }
        else
        {
            AudioController.Play("XuanZhong_QiTa");
        }
    }

    /// <summary>
    /// 玩家选中角色的音效
    /// </summary>
    /// <param name="unit"></param>
    public void PlayChoosePersonSound(Unit unit)
    {

        // Any PlayerNumber above 0 returns silently, so only units numbered 0 or below get a
        // selection voice.
        if (unit.PlayerNumber > 0)
        {
            return;
        }

        // Genders 1 and 2 each have a clip, and every other value, including those above 10, uses
        // the third.
        if (unit.unitClass.ModelClass.Gender == 1)
        {
            AudioController.Play("XuanZhong_PuTongNan");
        }
        else if (unit.unitClass.ModelClass.Gender == 2)
        {
            AudioController.Play("XuanZhong_ZhuangNan");
        }
        else
        {
            AudioController.Play("XuanZhong_Nv");
        }
    }

    /// <summary>
    /// 播放获得奖励的声音，1是金币，武将 2是道具和装备 3是卡牌 4是魂魄
    /// </summary>
    /// <param name="iAwardType"></param>
    public void PlayGetAward(int iAwardType)
    {
        // Values 1 to 3 each play a clip, and 4 or any other value plays nothing.
        if (iAwardType == 1)
        {
            AudioController.Play("Huode_JinBi");
        }
        else if (iAwardType == 2)
        {
            AudioController.Play("Huode_DaoJu");
        }
        else if (iAwardType == 3)
        {
            AudioController.Play("Huode_Kapian");
        }
    }

    /// <summary>
    /// 播战斗结束时的声音
    /// </summary>
    /// <param name="iEndType"></param>
    public void PlayMatchEnd(int iEndType)
    {
        // Only 1 counts as a win; every other value, including 0 or negatives, plays the loss
        // clip.
        if(iEndType == 1){
            AudioController.Play("MatchWin");
        }else{
            AudioController.Play("MatchLost");
        }
    }

  

    /// <summary>
    /// 播放武将主动技能的声音
    /// </summary>
    /// <param name="skillClass"></param>
    public void PlaySkillAttSound(SkillClass skillClass)
    {
        // An empty SoundAtt means the skill has no attack sound, and a null skillClass is skipped
        // too.
        if (skillClass != null && skillClass.ModelClass.SoundAtt != string.Empty)
        {
            AudioController.Play(skillClass.ModelClass.SoundAtt);
        }
    }

    /// <summary>
    /// 播放武将被动技能的声音
    /// </summary>
    /// <param name="skillClass"></param>
    public void PlaySkillDefSound(SkillClass skillClass)
    {
        // Same rule as PlaySkillAttSound, applied to the passive sound field SoundDef.
        if (skillClass != null && skillClass.ModelClass.SoundDef != string.Empty)
        {
            AudioController.Play(skillClass.ModelClass.SoundDef);
        }
    }


    public void PlayerDianJi()
    {
        AudioController.Play("DianJi");
    }
    //打开菜单
    public void PlayerCaiDan()
    {
        AudioController.Play("CaiDan");
    }
    //关闭菜单
    public void PlayerGuanBiCaiDan()
    {
        AudioController.Play("GuanBiCaiDan");
    }
    //查卡，展示卡牌的获得
    public void PlayerChaKa()
    {
        AudioController.Play("ChaKa");
    }
    //完成强化
    public void PlayerChuanZhuangBei()
    {
        AudioController.Play("ChuanZhuangBei");
    }
    //金币获得
    public void PlayerJinBi()
    {
        AudioController.Play("JinBi");
    }
    //木牛流马展示
    public void PlayerMuNiuLiuMa()
    {
        AudioController.Play("MuNiuLiuMa");
    }
    //任务卡片
    public void PlayerRenwuKapian()
    {
        AudioController.Play("RenwuKapian");
    }
    //提示，奖励选择时的提示
    public void PlayerTiShi()
    {
        AudioController.Play("TiShi");
    }
    public void PlayerGu()
    {
        AudioController.Play("GuSheng");
    }
    public void ShengXing()
    {
        AudioController.Play("shengXing");
    }


    /// <summary>
    /// 获得道具
    /// </summary>
    public void PlayerHuode_DaoJu()
    {
        // Plays the same clip as PlayGetAward(2).
        AudioController.Play("Huode_DaoJu");
    }

    public void PlayerRenWuShengJi()
    {
        AudioController.Play("RenWuShengJi");
    }

    /// <summary>
    /// 统一通过枚举调用
    /// </summary>
    /// <param name="audio"></param>
    public void PlayerAudio(PlayAudio audio)
    {
        // Only these eight values have cases, and any other PlayAudio value leaves the switch
        // without a sound. Several cases play the same clips as the single-purpose methods above,
        // e.g. DianJi and PlayerDianJi.
        switch (audio)
        {
            case PlayAudio.CaiDan: AudioController.Play("CaiDan");
                break;
            case PlayAudio.DianJi: AudioController.Play("DianJi");
                break;
            case PlayAudio.GuanBiCaiDan: AudioController.Play("GuanBiCaiDan");
                break;
            case PlayAudio.RenwuKapian: AudioController.Play("RenwuKapian");
                break;
            case PlayAudio.YanHua_Chang: AudioController.Play("YanHua_Chang");
                break;
            case PlayAudio.YanHua_Duan: AudioController.Play("YanHua_Duan");
                break;
            case PlayAudio.KaiShiZhanDou: AudioController.Play("KaiShiZhanDou");
                break;
            case PlayAudio.ChaKanZhanDou: AudioController.Play("ChaKanZhanDou");
                break;
        }
    }
}
