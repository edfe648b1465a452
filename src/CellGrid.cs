/*
 * Runs a hex-style battle map. Awake loads the shared cell sprites and looks up scene objects.
 * InitCellGrid collects the players, cells and starting units, then enters the game-begin state.
 * Cell, unit and hero-card clicks are handled here first and then passed to the current
 * CellGridState, whose setter exits the old state before entering the new one. StartGame sets
 * MatchStatus to 1 and starts the first turn. EndTurn moves to a turn-changing state, and
 * SendChangeTurnBack hands play to the next player that still has units. Many handlers also check
 * iGuideStep and iGuideStepSec against AppDelegate.arrGuideStepMapOPenTo and move the step on
 * through matchMainController.ChangeStepSecond.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// TabBtnChangeShow overrides a Base member. The guide fields and AppDelegate used throughout are
/// reached through this class without being declared in it.
/// </summary>
public class CellGrid : Base
{
  #region A.显示控制参数
  /// <summary>
  /// When true, Awake loads only the static sprites and skips the unit prefab and every scene
  /// lookup.
  /// </summary>
  public bool blnTest = false;
  
  /// <summary>
  /// JudgeMyCardScroll turns horizontal scrolling on or off, depending on whether the card strip is
  /// wider than this view's viewport.
  /// </summary>
  public ScrollRect scrollMyCardList = null;
  /// <summary>
  /// Parent of the instantiated hero cards. When it is null, ShowMyCardList returns before building
  /// anything.
  /// </summary>
  public Transform tfCardList = null;
  //用于计算布阵和上阵时地块的位置坐标
  [HideInInspector]
  public int iColNum = 0;
  [HideInInspector]
  public int iRowNum = 0;

  /// <summary>
  /// The four sprites are static, so every CellGrid shares them, and each Awake loads them again.
  /// </summary>
  [HideInInspector]
  public static Sprite spriteCanMove = null;
  [HideInInspector]
  public static Sprite spriteChoose = null;
  [HideInInspector]
  public static Sprite spriteCanSkill = null;
  [HideInInspector]
  public static Sprite spriteChooseBegin = null;//开始布阵地块图片

  private Transform tfPlayersParent = null;

  private Transform tfChangeTurnInfo = null;
  private Button btnNextTurn = null;
  /// <summary>
  /// Set once EndTurn commits to changing turns and cleared at the end of SendChangeTurnBack. While
  /// it is set, EndTurn and CheckNextTurn do nothing.
  /// </summary>
  private bool blnEndTurning = false;
  /// <summary>
  /// Set when an end of turn was asked for (blnEndSure false) while some unit was still moving or
  /// attacking. CheckNextTurn then ends the turn on its next call, even if units still have action
  /// points.
  /// </summary>
  private bool blnEndTurnTouch = false;
  [HideInInspector]
  public MatchMainController matchMainController = null;

  [HideInInspector]
  public Unit unitSelectNow = null;
  [HideInInspector]
  public Unit unitSelectOtherNow = null;
  /// <summary>
  /// ShowSkillInfo finds these two panels the first time it needs them and then keeps them here.
  /// </summary>
  private MatchSkillInfo skillInfoMy = null;
  private MatchSkillInfo skillInfoOther = null;
  #endregion

  #region 地块状态
  private CellGridState _cellGridState;
  #endregion

  #region 战场模型结构

  /// <summary>
  /// 用于英雄单位的预制体数据
  /// </summary>
  private GameObject goPrebUnit = null;
  private Transform tfUnits = null;
  #endregion

  #region 消息框
  private Transform tfMatchCommon = null;
  private MatchCellInfo matchCellInfo = null;
  /// <summary>
  /// 用于记录战场地块列表
  /// </summary>
  public List<Cell> listPlaceCells = null;
  /// <summary>
  /// Reset to null at the start of every turn in SendChangeTurnBack.
  /// </summary>
  [HideInInspector]
  public Unit unitFightingNow = null;
  /// <summary>
  /// 用于记录战场正在战斗的单位列表
  /// </summary>
  [HideInInspector]
  public List<Unit> listUnitWaitFight = null;
  #endregion


  /// <summary>
  /// Goes up by one in SendChangeTurnBack each time play comes back to player 0.
  /// </summary>
  public int NumRounds;
  /// <summary>
  /// Holds 0 from InitCellGrid until StartGame sets it to 1. While it is 0, cell clicks deselect
  /// the player's own unit and ClickMyUnitCard accepts selections.
  /// </summary>
  public int MatchStatus
  {
      get;
      private set;
  }

  /// <summary>
  /// Raised from OnUnitDestroyed whenever matchMainController.iGameEnd is above zero, passing that
  /// value as the winner number.
  /// </summary>
  public event EventHandler<GameEndedArgs> GameEnded;

  /// <summary>
  /// The setter calls OnStateExit on the old state first, then stores the new one, then calls its
  /// OnStateEnter. On the first assignment there is no exit call because the field is still null.
  /// The value must not be null, because OnStateEnter is called on it without a check.
  /// </summary>
  public CellGridState CellGridState
  {
    get { return _cellGridState; }
    set
    {
      if (_cellGridState != null)
      {
        _cellGridState.OnStateExit();
      }

      _cellGridState = value;
      _cellGridState.OnStateEnter();
    }
  }

  #region A.初始化变量

  /// <summary>
  /// Sprites load before the blnTest check, so test instances still have them. The lookups after
  /// the check need scene objects named "Map", "MatchCommon" and "MatchCellInfo". If
  /// GameObject.Find returns null for any of them, the .transform or GetComponent call after it
  /// throws.
  /// </summary>
  private void Awake()
  {
    //非战场开始状态的状态
    spriteChooseBegin = UIManager.GetSprite(ImgPathName.Cells, "cell_choosebegin");
    spriteCanMove = UIManager.GetSprite(ImgPathName.Cells, "cell_canmove");
    spriteChoose = UIManager.GetSprite(ImgPathName.Cells, "cell_choose");
    spriteCanSkill = UIManager.GetSprite(ImgPathName.Cells, "cell_canskill");

    if (blnTest)
    {
      return;
    }

      goPrebUnit = UIManager.GetPrefabObject(EUIType.Match_Unit);
      tfUnits = GameObject.Find("Map").transform.FindChild("Units");

      tfMatchCommon = GameObject.Find("MatchCommon").transform;
      tfPlayersParent = tfMatchCommon.Find("Players");
      tfChangeTurnInfo = tfMatchCommon.Find("MatchMainUICanvas/ChangeTurnInfoParent/ChangeTurnInfo");
      btnNextTurn = tfMatchCommon.Find("MatchMainUICanvas").Find("MatchBottom").Find("ImgBottomBg").Find("NextTurn").GetComponent<Button>();
      matchMainController = tfMatchCommon.GetComponentInChildren<MatchMainController>();
      matchCellInfo = GameObject.Find("MatchCellInfo").GetComponent<MatchCellInfo>();
  }

  /// <summary>
  /// 地块战场初始化信息
  /// </summary>
  /// <param name="dicUnitList">单位数据</param>
  public void InitCellGrid(Dictionary<uint, UnitClass> dicUnitList)
  {
    // A new list for the units waiting to fight. SendChangeTurnBack replaces it again at every
    // turn change.
    listUnitWaitFight = new List<Unit>();

    # region 初始化玩家和对应的ID
    
    // Players are the Player components among the children of tfPlayersParent, in child order.
    // CurrentPlayerNumber starts at 0, and StartGame calls Play on the player with that number
    // without a null check, so a player numbered 0 must exist.
    Players = new List<Player>();
      for (int i = 0; i < tfPlayersParent.childCount; i++)
      {
          
        Player _player = tfPlayersParent.GetChild(i).GetComponent<Player>();
        if (_player != null)
        {
          Players.Add(_player);
        }
      }
    NumberOfPlayers = Players.Count;
    CurrentPlayerNumber = 0;
    MatchStatus = 0;

    #endregion

    #region 初始化战场地块列表

    // Cells whose IsTaken is already true are neither listed nor subscribed to clicks, so the
    // distance helpers never return them. Cells marked blnCellBeginChoose also go into
    // FirstChooseCells and show their ImgChange child.
    Cells = new List<Cell>();
    FirstChooseCells = new List<Cell>();
    for (int i = 0; i < transform.childCount; i++)
    {
      Cell _cell = transform.GetChild(i).gameObject.GetComponent<Cell>();
      if (_cell != null && !_cell.IsTaken)
      {
        _cell.CellClicked += OnCellClicked;
        Cells.Add(_cell);

        if (_cell.blnCellBeginChoose == true)
        {
          FirstChooseCells.Add(_cell);
          _cell.transform.Find("CellCanvas").FindChild("ImgChange").gameObject.SetActive(true);
        }
      }
    }

    #endregion

    #region 初始化战场单位列表

    // Units must exist before the loop, because AddUtilToMap adds to it. Each UnitClass finds its
    // cell by the child name built from ArrBeginPos. For example, ArrBeginPos {2,3} looks up the
    // child "[2,3]".
    Units = new List<Unit>();
      //init units
      foreach (KeyValuePair<uint, UnitClass> _item in dicUnitList)
      {
          //根据卡片包含的对象初始化单位
          GameObject _goCell = transform.Find("[" + _item.Value.ArrBeginPos[0] + "," + _item.Value.ArrBeginPos[1] + "]").gameObject;
          if (_goCell != null)
          {
              AddUtilToMap(_item.Value, _goCell.GetComponent<Cell>());
          }
      }

    #endregion

    // Entered last, so the game-begin state sees the filled player, cell and unit lists.
    CellGridState = new CellGridStateGameBegin(this);
  }

  #endregion

  #region B.卡片模型操作

  /// <summary>
  /// Rebuilt by ShowMyCardList. Its order matches GoHeroCards entry for entry.
  /// </summary>
  public List<HeroCard> HeroCards
  {
      get ;
      set; 
  }

  /// <summary>
  /// 用于保存的各个预制体游戏对象
  /// </summary>
  public List<GameObject> GoHeroCards
  {
      get;
      private set;
  }
  
  /// <summary>
  /// 用于战场选择英雄后更换战场显示列表
  /// </summary>
  /// <param name="dicUnitList"></param>
  public void ShowMyCardList(Dictionary<int, UnitClass> dicUnitList) {
      // Returns early without a card list. Otherwise it resets the strip position and replaces
      // both card lists. Cards already under tfCardList are not removed here.
      if (tfCardList == null)
      {
          return;
      }
      tfCardList.localPosition = new Vector3(0, 0, 0);
      HeroCards = new List<HeroCard>();
      GoHeroCards = new List<GameObject>();
      bool _blnFirst = true;
      #region 初始化所有卡片

      // Cards follow the order given by UnitFunctionClass.GetSortUnitList. The dictionary keys
      // play no part in the order.
      List<UnitClass> _listSortUnit=UnitFunctionClass.GetSortUnitList(dicUnitList);

      foreach(UnitClass item in _listSortUnit)
      {
          UnitClass _unit=item;

        // Only units with soldiers left, with IUnionGarrison, Expedition and IGarrison all zero,
        // and not among the values of AppDelegate.dicRecruinUnit get a card.
        if (_unit.SoldiersNowNum > 0 && _unit.IUnionGarrison == 0 && _unit.Expedition == 0 && _unit.IGarrison == 0 && !AppDelegate.dicRecruinUnit.ContainsValue(_unit))
        {
          #region 单位详情的初始化方法
          GameObject _cardObj = UIManager.GetInstance().GetChild(EUIType.UnitChooseCard);
          HeroCard _heroCard = _cardObj.GetComponentInChildren<HeroCard>();
          _heroCard.showCard(_unit);     //初始化信息显示
          _heroCard.CardClicked += OnCardClicked;
          #endregion
          //归属于战场
          _cardObj.transform.SetParent(tfCardList);
          //设置卡片大小
          _cardObj.GetComponent<RectTransform>().localScale = Vector3.one;
          //设置对象的名字
          _cardObj.name = "MyCard_" + _unit.ModelClass.Country + "_" + _unit.ModelClass.Type;

          // The name set above, "MyCard_<Country>_<Type>", is split on '_' by TabBtnChangeShow,
          // which parses part 1 as a short. Country must therefore print as an integer.
          HeroCards.Add(_heroCard);
          GoHeroCards.Add(_cardObj);

          // Only the first card that passes the filter starts with ChooseStatus 1.
          if (_blnFirst)
          {
            _blnFirst = false;
            _heroCard.ChooseStatus = 1;
          }
        }
      }

      #endregion

      // Sizes the strip for every card built, since all of them start active.
      JudgeMyCardScroll(GoHeroCards.Count, true);
  }

  /// <summary>
  /// 用于判断战场是否需要添加滑动条和滑动条的滑动显示
  /// </summary>
  /// <param name="iShowNum"></param>
  /// <param name="blnInit"></param>
  private void JudgeMyCardScroll(int iShowNum, bool blnInit)
  {
    // The strip is 85 units per visible card plus 60, at a fixed height of 135. For example, 5
    // cards give 5*85+60 = 485, and scrolling turns on only if 485 is wider than the viewport.
    float fWidth = 85.0f;
    tfCardList.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
    float fBgWidth = iShowNum * fWidth + 60;
    tfCardList.GetComponent<RectTransform>().sizeDelta = new Vector2(fBgWidth, 135f);

    if (fBgWidth > scrollMyCardList.viewport.rect.width)
            scrollMyCardList.horizontal = true;
        else
            scrollMyCardList.horizontal = false;
  }

  /// <summary>
  /// 用于操作战场显示的类型分页
  /// </summary>
  /// <param name="iBtnChoose"></param>
  public override void TabBtnChangeShow(int iBtnChoose)
  {
    // Tab 0 shows every card. Tabs 1 to 4 show only the cards whose Country part of the name
    // equals the tab; for example, tab 2 shows "MyCard_2_7". Any other value hides every card. The
    // strip is then resized to the visible count.
    string[] _strNames = null;
    bool _fagCanChoose = false;
    int _iShowNum = 0;
    //滑动条的界面调整
    tfCardList.localPosition = new Vector3(0, 0, 0);
    foreach (GameObject item in GoHeroCards)
    {
      _fagCanChoose = false;
      _strNames = item.name.Split('_');
      if (iBtnChoose == 0)
      {
        _fagCanChoose = true;
      }
      else
      {
        // Because && short-circuits, the name is parsed only when the tab is below 5.
        if (iBtnChoose < 5 && short.Parse(_strNames[1]) == iBtnChoose)
        {
          _fagCanChoose = true;
        }
      }

      if (_fagCanChoose)
      {
        item.SetActive(true);
        _iShowNum++;
      }
      else
      {
        item.SetActive(false);
      }
    }

    JudgeMyCardScroll(_iShowNum, true);
  }

    #region A.战场事件操作
    /// <summary>
    /// 点击了HeroCard卡片后的事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnCardClicked(object sender, EventArgs e)
    {
        // During guide step arrGuideStepMapOPenTo[2], only the expected card is accepted:
        // arrGetUnit[2] at substep 0 or arrGetUnit[0] at substep 2. Any other click returns before
        // the state sees it. Outside that step, every click is passed on.
        HeroCard _card = sender as HeroCard;
        if (JudgeIsNewer() && iGuideStep == AppDelegate.arrGuideStepMapOPenTo[2])
        {
            if (iGuideStepSec == 0 && _card.unitClass.ModelID == AppDelegate.arrGetUnit[2])
            {
                matchMainController.ChangeStepSecond(1);
            }
            else if (iGuideStepSec == 2 && _card.unitClass.ModelID == AppDelegate.arrGetUnit[0])
            {
                matchMainController.ChangeStepSecond(3);
            }
            else
            {
                return;
            }
        }
        CellGridState.OnClickCard(sender as HeroCard);
    }
  #endregion

  #endregion

  /// <summary>
  /// Order matters. The other side's selection is always cleared, the own selection is cleared only
  /// during placement, and only then does the state handle the click. The cell info panel opens
  /// only when iGuideStep is above zero.
  /// </summary>
  private void OnCellClicked(object sender, EventArgs e)
  {
    Cell _cell = sender as Cell;
    if (iGuideStep > 0)
    {
      matchCellInfo.show(_cell);
    }

    if (unitSelectOtherNow != null)
    {
      unitSelectOtherNow.OnUnitDeselected();
      ShowSkillInfo(unitSelectOtherNow, false);
      unitSelectOtherNow = null;
    }

    if (MatchStatus == 0 && unitSelectNow != null)
        {
            unitSelectNow.OnUnitDeselected();
            ShowSkillInfo(unitSelectNow, false);
            unitSelectNow = null;
        }

    CellGridState.OnCellClicked(sender as Cell);
  }

  /// <summary>
  /// For units of players above 0, ClickOtherUnit was subscribed first, so it runs before this
  /// handler.
  /// </summary>
  private void OnUnitClicked(object sender, EventArgs e)
  {
    Unit _unit = sender as Unit;
    if (iGuideStep > 0)
    {
      matchCellInfo.show(_unit.Cell);
    }
    CellGridState.OnUnitClicked(sender as Unit);
  }

  private void OnUnitDestroyed(object sender, AttackEventArgs e)
    {
        // The two branches differ only in whether the destroyed unit is still in Units. In both, a
        // guide substep moves on when the board is down to a few units and few of them belong to
        // players above 0. Model IDs 105, 106 and 107 never trigger it.
        if (Units.Contains(sender as Unit))
        {
            if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[6] && iGuideStepSec == 0)
            {
                UnitClass _uc = (sender as Unit).unitClass;

                // Here the count runs before Remove, so the destroyed unit is still in the list.
                // The else branch, where it is already gone, uses limits one lower: 3 units and 0
                // counted. Example: 4 units, and the destroyed one is the only unit with
                // PlayerNumber above 0, so the count is 1 and substep 1 is set.
                if (Units.Count <= 4 && _uc.ModelID != 105 && _uc.ModelID != 106 && _uc.ModelID != 107)
                {
                    int _iDieNum = 0;
                    for (int i = 0; i < Units.Count; i++)
                    {
                        if (Units[i].unitClass.PlayerNumber > 0)
                        {
                            _iDieNum++;
                        }
                    }

                    if (_iDieNum <= 1)
                    {
                        matchMainController.ChangeStepSecond(1);
                    }
                }

            }
            Units.Remove(sender as Unit);
        }
        else if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[6] && iGuideStepSec == 0)
        {
            UnitClass _uc = (sender as Unit).unitClass;

            if (Units.Count <= 3 && _uc.ModelID != 105 && _uc.ModelID != 106 && _uc.ModelID != 107)
            {
                int _iDieNum = 0;
                for (int i = 0; i < Units.Count; i++)
                {
                    if (Units[i].unitClass.PlayerNumber > 0)
                    {
                        _iDieNum++;
                    }
                }

                if (_iDieNum <= 0)
                {
                    matchMainController.ChangeStepSecond(1);
                }
            }
        }

        // Also dropped from the units waiting to fight, so that list never holds a destroyed unit.
        if (listUnitWaitFight != null && listUnitWaitFight.Contains(sender as Unit))
        {
            listUnitWaitFight.Remove(sender as Unit);
        }

        // Raised after the lists are updated, so handlers see the final lists. It fires on every
        // destruction while iGameEnd stays above zero.
        if (matchMainController.iGameEnd > 0 && GameEnded != null)
        {
            GameEnded(this, new GameEndedArgs(matchMainController.iGameEnd));
        }
    }

    #region B.游戏进程控制
    //开始战斗
    public void StartGame()
  {
    // Hides the card panel, shows the slider when iMatchType is 4, and calls OnGameStart on every
    // unit before any OnTurnStart. It then starts the current player and sets MatchStatus to 1,
    // which ends placement behaviour in the click handlers.
    ShowChangeTurnInfo(CurrentPlayerNumber);
    GameObject.Find("MatchCommon").transform.Find("MatchMainUICanvas/MatchTop/MyCardListPanel").gameObject.SetActive(false);
      if (AppDelegate.iMatchType == 4)
      {
          GameObject.Find("MatchCommon").transform.FindChild("MatchMainUICanvas/MatchTop/Image_Slider").gameObject.SetActive(true);
      }
      Units.ForEach(u => u.OnGameStart() );
      Units.ForEach(u => u.OnTurnStart(CurrentPlayerNumber));
      Players.Find(p => p.PlayerNumber.Equals(CurrentPlayerNumber)).Play(this);
      btnNextTurn.interactable = true;
      MatchStatus = 1;

    //记录起始人数
      AppDelegate._dicStartSoldiersNum = new Dictionary<int, int>();
      // Starting soldier counts are keyed by ModelID, so when two units share a ModelID, the later
      // unit's count overwrites the earlier one.
      for (int i = 0; i < Units.Count; i++)
      {
          AppDelegate._dicStartSoldiersNum[Units[i].unitClass.ModelID] = Units[i].unitClass.SoldiersNowNum;
      }
      if (JudgeIsNewer())
      {
          if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[2] && iGuideStepSec == 4)
          {
              matchMainController.ChangeStepSecond(5);
          }
          else if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[3] && iGuideStepSec == 0)
          {
              matchMainController.ChangeStepSecond(1);
          }
          else if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[5] && iGuideStepSec == 0)
          {
              matchMainController.ChangeStepSecond(1);
          }
      }
  }

    /// <summary>
    /// 结束回合
    /// </summary>
    /// <param name="blnEndSure"></param>
    public void EndTurn(bool blnEndSure = true)
    {
        // Guide steps arrGuideStepMapOPenTo[1] and [6] skip the normal flow. They pass the other
        // player straight to SendChangeTurnBack as (current+1)%2, so 0 becomes 1 and 1 becomes 0,
        // and they return without touching blnEndTurning or the button. The other guide checks
        // only move a substep on, then fall through to the normal path.
        if (JudgeIsNewer())
        {
            if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[1])
            {
                SendChangeTurnBack(Convert.ToByte((CurrentPlayerNumber + 1) % 2));
                if (iGuideStepSec == 5 && CurrentPlayerNumber == 0)
                {
                    matchMainController.ChangeStepSecond(6);
                }
                else if (iGuideStepSec == 8)
                {
                    matchMainController.ChangeStepSecond(9);
                }
                return;
            }
            else if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[6])
            {
                SendChangeTurnBack(Convert.ToByte((CurrentPlayerNumber + 1) % 2));
                return;
            }
            else if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[4] && iGuideStepSec == 6)
            {
                matchMainController.ChangeStepSecond(7);
            }
            else if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[2] && iGuideStepSec == 11)
            {
                if (CurrentPlayerNumber == 1)
                {
                    matchMainController.ChangeStepSecond(12);
                }
            }
            else if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[2] && iGuideStepSec == 17)
            {
                if (CurrentPlayerNumber == 1)
                {
                    matchMainController.ChangeStepSecond(18);
                }
            }
            else if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[3] && CurrentPlayerNumber == 1 && iGuideStepSec == 3)
            {
                matchMainController.ChangeStepSecond(4);
            }
        }

    // The button is disabled before the moving check. After an early return it stays disabled
    // until SendChangeTurnBack re-enables it, while CheckNextTurn finishes the end of turn through
    // blnEndTurnTouch.
    if (!blnEndTurning)
    {
      btnNextTurn.interactable = false;
      if (!blnEndSure)
      {
                if (Units.FindAll(u => u.isMoving || u.isAttacting).Count > 0)
                {
                    blnEndTurnTouch = true;
                    return;
                }
            }
            blnEndTurnTouch = false;

            blnEndTurning = true;

      CellGridState = new CellGridStateTurnChanging(this);
      // When every unit belongs to one player, nothing is sent, and blnEndTurning stays set.
      if (Units.Select(u => u.PlayerNumber).Distinct().Count() == 1)
        return;
      matchMainController.SendChangeTurn(CurrentPlayerNumber);
    }
  }

  /// <summary>
  /// 发送回合数
  /// </summary>
  public void SendChangeTurnBack(byte iPlayerNumber)
    {
        // OnTurnEnd runs for the outgoing player's units before CurrentPlayerNumber changes. The
        // loop then skips players with no units, wrapping around NumberOfPlayers. For example,
        // with 3 players, if player 1 has no units, play goes to player 2. Reaching player 0
        // completes a round: NumRounds goes up and EndMatchTurn runs on every unit. Then
        // turn-start hooks run, per-turn fight data is reset, and blnEndTurning is cleared last.
        ShowChangeTurnInfo(iPlayerNumber);
        matchMainController.ChangeAwardAddTurn(false);

    Units.FindAll(u => u.PlayerNumber.Equals(CurrentPlayerNumber)).ForEach(u => u.OnTurnEnd());

    CurrentPlayerNumber = iPlayerNumber;
    // The button is set from the passed number, before any players are skipped.
    btnNextTurn.interactable = CurrentPlayerNumber == 0 ? true : false;

        while (Units.FindAll(u => u.PlayerNumber.Equals(CurrentPlayerNumber)).Count == 0)
    {
      CurrentPlayerNumber = (byte)((CurrentPlayerNumber + 1) % NumberOfPlayers);
    }

    if (CurrentPlayerNumber == 0)
    {
            NumRounds++;
            Units.ForEach(u => u.EndMatchTurn());
        }
    Units.ForEach(u => u.OnTurnStart(CurrentPlayerNumber));
    listUnitWaitFight = new List<Unit>();
    unitFightingNow = null;
    Players.Find(p => p.PlayerNumber.Equals(CurrentPlayerNumber)).Play(this);
    blnEndTurning = false;
  }
  #endregion

  #region 界面显示操作事件
  private void ShowChangeTurnInfo(int iPlayerNumber)
  {
    tfChangeTurnInfo.GetComponent<ChangeTurnInfo>().Show(iPlayerNumber);
  }
  #endregion

  //用于处理放置单位到地图上的事件
  public Unit AddUtilToMap(UnitClass uClass, Cell cellAdd)
  {
    // Removes any unit already on the cell first, so placing on an occupied cell replaces its
    // unit. The new object is parented with worldPositionStays false and then given the cell's
    // local position.
    DeleteUtilFromMap(cellAdd);
    GameObject goUnit = GameObject.Instantiate(goPrebUnit);
    goUnit.transform.SetParent(tfUnits, false);
    goUnit.transform.localPosition = cellAdd.transform.localPosition;
    goUnit.transform.localEulerAngles = new Vector3(0, 0, 0);

    Unit _unit = goUnit.GetComponent<Unit>();
    _unit.unitClass = uClass;
    // Added to Units before Initialize, so the unit is already listed when it initializes.
    Units.Add(_unit);
    _unit.Cell = cellAdd;
    _unit.cellGrid = this;
    _unit.Initialize();
    if (_unit.PlayerNumber > 0)
    {
      // Subscribed before OnUnitClicked, so for units of other players the selection panel updates
      // before the state handles the click.
      _unit.UnitClicked += ClickOtherUnit;
    }
    _unit.UnitClicked += OnUnitClicked;
    _unit.UnitDestroyed += OnUnitDestroyed;
    matchMainController.ChangeJunXiang(true, _unit);

    PerSonTeXiao(uClass, goUnit, _unit.PlayerNumber);

    return _unit;
  }

  /// <summary>
  /// 用于判断兵种上是否显示特效
  /// </summary>
  /// <param name="gobTeXiao"></param>
  /// <param name="num"></param>
  public void PerSonTeXiao(UnitClass uclass, GameObject gobTeXiao, byte num)
  {
    // Works out Quality-1 for both equipment slots. The player's own units (num 0) look the
    // equipment up by ID in dicMyEquipList, except during guide step arrGuideStepMapOPenTo[6],
    // which uses ArrEquipModelClass. Other players look it up by model ID through
    // DataModelController. Only the slot 1 value turns on a child effect, "texiao_<n>". For
    // example, quality 3 gives "texiao_2", while quality 1 or an empty slot gives 0 and turns on
    // nothing.
    int _iEquipQuality0 = 0;
    int _iEquipQuality1 = 0;
    if (num == 0)
    {
      if (uclass.ArrEquip[0] != 0 && iGuideStep != AppDelegate.arrGuideStepMapOPenTo[6])
      {
        _iEquipQuality0 = this.AppDelegate.dicMyEquipList[uclass.ArrEquip[0]].EquipModelClass.Quality - 1;
      }
      else if (uclass.ArrEquip[0] != 0 && iGuideStep == AppDelegate.arrGuideStepMapOPenTo[6])
      {
        _iEquipQuality0 = uclass.ArrEquipModelClass[0].Quality - 1;
      }
      if (uclass.ArrEquip[1] != 0 && iGuideStep != AppDelegate.arrGuideStepMapOPenTo[6])
      {
        _iEquipQuality1 = this.AppDelegate.dicMyEquipList[uclass.ArrEquip[1]].EquipModelClass.Quality - 1;
      }
      else if (uclass.ArrEquip[1] != 0 && iGuideStep == AppDelegate.arrGuideStepMapOPenTo[6])
      {
        _iEquipQuality1 = uclass.ArrEquipModelClass[1].Quality - 1;
      }
    }
    else if (num > 0)
    {
      if (uclass.ArrEquip[0] != 0)
      {
        _iEquipQuality0 = DataModelController.GetInstance().GetEquipModelClassByModelID(uclass.ArrEquip[0]).Quality - 1;
      }
      if (uclass.ArrEquip[1] != 0)
      {
        _iEquipQuality1 = DataModelController.GetInstance().GetEquipModelClassByModelID(uclass.ArrEquip[1]).Quality - 1;
      }
    }

    if (_iEquipQuality1 != 0)
    {
      gobTeXiao.transform.FindChild("TeXiao").FindChild("texiao_" + _iEquipQuality1).gameObject.SetActive(true);
    }
  }

  /// <summary>
  /// 用于处理战场上删除单位的事件
  /// </summary>
  /// <param name="cellDel"></param>
  /// <param name="unit"></param>
  public void DeleteUtilFromMap(Cell cellDel, Unit unit = null)
  {
    // When a unit is passed, the cell is ignored and may be null. Otherwise the unit is found
    // through GetUtilByCell. The match controller is told first, then the unit leaves Units and is
    // removed from the map.
    if (unit == null)
    {
      unit = GetUtilByCell(cellDel);
    }
    if (unit != null)
    {
      matchMainController.ChangeJunXiang(false, unit);

      Units.Remove(unit);
      unit.DeleteFromMap();
    }
  }

  //匹配完成之后删除地图
  public void DeleteUtilByUnitClass(UnitClass uClass)
  {
    if (uClass == null)
    {
      return;
    }
    // The break is needed: DeleteUtilFromMap removes the unit from Units, and carrying on with the
    // foreach over the changed list would throw.
    foreach (Unit item in Units)
    {
      if (item != null && item.PlayerNumber == 0 && item.unitClass != null && item.unitClass.ID == uClass.ID)
      {
        DeleteUtilFromMap(null, item);
        break;
      }
    }
  }

  /// <summary>
  /// 根据地块查找对应的战场单位对象
  /// </summary>
  /// <param name="cellDel">地块对象</param>
  /// <returns></returns>
  public Unit GetUtilByCell(Cell cellDel)
  {
    // An iTakenUnit of -1 means the cell is empty, so the method returns null without a search.
    // Otherwise it returns the first unit whose cell iID matches.
    if (cellDel.iTakenUnit != -1)
    {
      foreach (Unit item in Units)
      {
        if (item.Cell.iID == cellDel.iID)
        {
          return item;
        }
      }
    }
    return null;
  }

  /// <summary>
  /// 用于判断战场回合消息切换操作
  /// </summary>
  public void CheckNextTurn()
  {
    GameUtils.doDebug(DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + "----CellGrid_CheckNextTurn_1");
    // Runs only on player 0's turn while no switch is under way. The turn ends when no unit of
    // that player (by unitClass.PlayerNumber) has action points left, or when an earlier request
    // was deferred. EndTurn is called with its default of true, so the moving check is skipped.
    if (CurrentPlayerNumber == 0 && !blnEndTurning)
    {
      bool _fagEnd = true;
      foreach (Unit item in Units)
      {
        if (item.unitClass.PlayerNumber == CurrentPlayerNumber && item.ActionPoints > 0)
        {
          _fagEnd = false;
          break;
        }
      }
      if (_fagEnd || blnEndTurnTouch)
      {
        GameUtils.doDebug(DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + "----CellGrid_CheckNextTurn_2");
        EndTurn();
      }
    }
  }

  #region 技能UI显示控制
  public void ShowSkillInfo(Unit unit, bool blnShow = true)
  {
    // Player 0's units use the own panel, and all others use the other panel. Each panel is looked
    // up once, on first use.
    if (unit.PlayerNumber == 0)
    {
      if (skillInfoMy == null)
      {
        skillInfoMy = GameObject.Find("MatchMainUICanvas").transform.FindChild("MyUnitSkillInfo").GetComponent<MatchSkillInfo>();
      }
      if (blnShow)
      {
        skillInfoMy.ShowMy(unit);
      }
      else
      {
        skillInfoMy.HidMy();
      }
    }
    else
    {
      if (skillInfoOther == null)
      {
        skillInfoOther = GameObject.Find("OtherUnitSkillInfo").GetComponent<MatchSkillInfo>();
      }
      if (blnShow)
      {
        skillInfoOther.ShowOther(unit);
      }
      else
      {
        skillInfoOther.HidOther();
      }
    }
  }
  #endregion


  #region 棋子界面操作
  /// <summary>
  /// 显示对立双方的英雄信息
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  public void ClickOtherUnit(object sender, EventArgs e)
  {
    // The previous unit is always deselected first, even when the same unit is clicked again.
    if (unitSelectOtherNow != null)
    {
      unitSelectOtherNow.OnUnitDeselected();
      ShowSkillInfo(unitSelectOtherNow, false);
    }
    unitSelectOtherNow = sender as Unit;
    unitSelectOtherNow.OnUnitSelected(true);
    ShowSkillInfo(unitSelectOtherNow);
  }

  /// <summary>
  /// 点击选择双方己方英雄时添加信息
  /// </summary>
  /// <param name="unitMy"></param>
  public void ClickMyUnitCard(Unit unitMy)
  {
    // Ignored once the match has started (MatchStatus 1).
    if (MatchStatus == 0)
    {
      if (unitSelectNow != null)
      {
        unitSelectNow.OnUnitDeselected();
        ShowSkillInfo(unitSelectNow, false);
      }
      unitSelectNow = unitMy;
      unitSelectNow.OnUnitSelected(true);
      ShowSkillInfo(unitSelectNow);
    }
  }
  #endregion

  #region D.地图工具方法
  /// <summary>
  /// 获取以中点为基础的根据距离说得到的地块列表
  /// </summary>
  /// <param name="cellCenter">中点地块</param>
  /// <param name="iDistance">遍历的最大距离</param>
  /// <returns></returns>
  public List<Cell> GetCellsByDistance(Cell cellCenter, int iDistance)
  {
    // The center cell is always first, even if taken. The other cells must be free and at most
    // iDistance away, so distance 0 returns only the center.
    List<Cell> _list = new List<Cell>();
    _list.Add(cellCenter);
    _list.AddRange(Cells.FindAll(
    c =>
    {
      return c != cellCenter && c.IsCellNotTaken() && !(c.GetDistance(cellCenter) > iDistance);
    }
    ));
    return _list;
  }

  public List<Cell> GetAllCellsByDistance(Cell cellCenter, int iDistance)
  {
    // Same as GetCellsByDistance but includes taken cells.
    List<Cell> _list = new List<Cell>();
    _list.Add(cellCenter);
    _list.AddRange(Cells.FindAll(
    c =>
    {
      return c != cellCenter && !(c.GetDistance(cellCenter) > iDistance);
    }
    ));
    return _list;
  }

  /// <summary>
  /// 根据中点，获取周围指定距离的战场单位列表
  /// </summary>
  /// <param name="cellCenter">中心的地块</param>
  /// <param name="iDistance">指定的距离</param>
  /// <param name="unitSelf">如果不是null，则会过滤掉该地块对应的战场单位</param>
  /// <returns></returns>
  public List<Unit> GetUnitsByDistance(Cell cellCenter, int iDistance, Unit unitSelf, List<Unit> unitFindFrom = null)
  {
    // Searches unitFindFrom when given, otherwise Units. It keeps non-null units within iDistance
    // (inclusive) that still have soldiers, and leaves out unitSelf when it is given.
    if (unitFindFrom != null)
    {
      if (unitSelf != null)
      {
        return unitFindFrom.FindAll(
        c =>
        {
          return c != null && c.Cell.GetDistance(cellCenter) <= iDistance && c.unitClass.SoldiersNowNum > 0 && !c.Equals(unitSelf);
        }
        );
      }
      else
      {
        return unitFindFrom.FindAll(
        c =>
        {
          return c != null && c.Cell.GetDistance(cellCenter) <= iDistance && c.unitClass.SoldiersNowNum > 0;
        }
        );
      }

    }
    else
    {
      if (unitSelf != null)
      {
        return Units.FindAll(
        c =>
        {
          return c != null && c.Cell.GetDistance(cellCenter) <= iDistance && c.unitClass.SoldiersNowNum > 0 && !c.Equals(unitSelf);
        }
        );
      }
      else
      {
        return Units.FindAll(
        c =>
        {
          return c != null && c.Cell.GetDistance(cellCenter) <= iDistance && c.unitClass.SoldiersNowNum > 0;
        }
        );
      }

    }


  }

  /// <summary>
  /// 用于显示地块之间的轮廓线方法
  /// </summary>
  /// <param name="cellList">地块列表</param>
  /// <param name="borderType">轮廓线类型</param>
  public void ShowCellsBorder(List<Cell> cellList, CellAddBorderType borderType, bool blnJudgeBorderType = true)
  {
    foreach (Cell _cell in cellList)
    {
      // Each cell is checked against the same list for neighbours, and the result goes to
      // AddBorders.
      int[] _iArr = _cell.GetHasNeighbours(cellList, blnJudgeBorderType);
      _cell.AddBorders(_iArr, borderType);
    }
  }

  /// <summary>
  /// 用于隐藏地块之间的轮廓线
  /// </summary>
  /// <param name="cellList"></param>
  /// <param name="borderType"></param>
  public void HidCellsBorder(List<Cell> cellList, CellAddBorderType borderType)
  {
    foreach (Cell _cell in cellList)
    {
      _cell.RemoveBorders(borderType);
    }
  }

  #endregion

  #region E.添加状态属性支持
  public byte CurrentPlayerNumber { get; private set; }
  public int NumberOfPlayers { get; private set; }
  /// <summary>
  /// Returns null when no player has the current number.
  /// </summary>
  public Player CurrentPlayer
  {
    get
    {
      return Players.Find(p => p.PlayerNumber.Equals(CurrentPlayerNumber));
    }
  }
  public List<Player> Players { get; private set; }
  public List<Cell> Cells { get; private set; }
  public List<Unit> Units
  {
      get;
      set;
  }
  public List<Cell> FirstChooseCells { get; private set; }
  #endregion
}
/// <summary>
/// 游戏结束监听事件
/// </summary>
public class GameEndedArgs : EventArgs
{
  /// <summary>
  /// Holds the value of matchMainController.iGameEnd at the moment a unit is destroyed.
  /// </summary>
  public byte iWinNumber;

  public GameEndedArgs(byte iNumber)
  {
    iWinNumber = iNumber;
  }
}
/// <summary>
/// Base for the grid's states. CellGrid forwards clicks to the current state, and every hook does
/// nothing by default.
/// </summary>
public abstract class CellGridState
{
  protected CellGrid _cellGrid;

  protected CellGridState(CellGrid cellGrid)
  {
    _cellGrid = cellGrid;
  }

  public virtual void OnUnitClicked(Unit unit) { }
  public virtual void OnCellClicked(Cell cell) { }
  public virtual void OnClickCard(HeroCard heroCard) { }
  public virtual void ShowMovePathRange(bool blnInit = false) { }
  public virtual int JudgeChooseSkill()
  {
    return 0;
  }

  /// <summary>
  /// Overrides that skip this base call keep the own-unit selection across the state change.
  /// </summary>
  public virtual void OnStateEnter()
  {
    _cellGrid.unitSelectNow = null;
  }
  public virtual void OnStateExit() { }
}
/// <summary>
/// Clears the selection and unmarks every cell when the state is entered.
/// </summary>
public class CellGridStateAiTurn : CellGridState
{
  public CellGridStateAiTurn(CellGrid cellGrid) : base(cellGrid) { }

  public override void OnStateEnter()
  {
    base.OnStateEnter();
    foreach (Cell item in _cellGrid.Cells)
    {
      item.UnMark();
    }
  }
}
