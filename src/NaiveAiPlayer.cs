/*
 * Runs a computer-controlled side's turn on a cell grid as a coroutine. Play switches the grid
 * into its AI-turn state and starts either a scripted tutorial routine or the standard routine.
 * The standard routine takes the side's units one at a time. For each unit it scores skills by how
 * many units they would affect, then falls back to the strongest plain or single-target hit by
 * troop damage, and otherwise moves toward the enemy, possibly attacking from the new cell. The
 * choice for a unit is kept in shared fields that SendMove and SendAttact read, so those fields
 * must be set before either is called; EndTurn runs once every unit is done.
 */
#pragma warning disable RECS0036, RECS0096
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// All decision state below belongs to the unit currently acting: Play clears it before each unit,
/// the search fills it, and SendMove and SendAttact read it. cellChooseMoveEnd is the move
/// destination and _unitAttact the target. skillRangeChoose is the skill picked by hit count and
/// _skillChoose the one picked by damage. cellChooseMax is an area centre, and cellsChooseMax with
/// iSkillAttDir describe a chosen line. iDamageNumMax holds the best hit count, where 0 means no
/// skill was chosen. Of the arrAttValue arrays only index 1, troop damage, is ever compared.
/// </summary>
public class NaiveAiPlayer : Player
{
    #region Fields
		
	/// <summary>
	/// 格子管理变量
	/// </summary>
	private CellGrid _cellGrid;

	/// <summary>
	/// 随机数据管理
	/// </summary>
	private System.Random _rnd;
		
	/// <summary>
	/// 技能范围内的单位集合
	/// </summary>
	private List<Unit> _unitsInSkilldamageRange;
		
	/// <summary>
	/// 技能范围内的格子集合
	/// </summary>
	private List<Cell> _cellsInSkilldamageRange;
		
	/// <summary>
	/// 敌方单位集合
	/// </summary>
	private List<Unit> enemyUnits;
	
	/// <summary>
	/// 友方单兵集合
	/// </summary>
	private List<Unit> myUnits;
		
	/// <summary>
	/// 进攻的单位
	/// </summary>
	private Unit _unitAttact;

	/// <summary>
	/// 实施离间的对象
	/// </summary>
	private Unit _unitAlienate;
		
	/// <summary>
	/// 最优的攻击之后要移动到的格子
	/// </summary>
	private Cell cellChooseMax;
				
	/// <summary>
	/// 技能攻击方向
	/// </summary>
	private int iSkillAttDir;
		
	/// <summary>
	/// 最大伤害格子集合
	/// </summary>
	private List<Cell> cellsChooseMax;
		
	/// <summary>
	/// 选中的技能
	/// </summary>
	private SkillClass _skillChoose;
		
	/// <summary>
	/// 要移动到的格子
	/// </summary>
	private Cell cellChooseMoveEnd;
		
	/// <summary>
	/// 可移动范围内所有格子及路径
	/// </summary>
	private List<Cell> _pathsInRange;
		
	/// <summary>
	/// 实施的技能
	/// </summary>
	private SkillClass skillRangeChoose;

	/// <summary>
	/// 属性伤害数组[士气损失，兵力伤害]
	/// </summary>
	private float[] arrAttValueMax = new float[2];

	/// <summary>
	/// 属性伤害数组[士气损失，兵力伤害]
	/// </summary>
	private float[] arrAttValue = new float[2];

	/// <summary>
	/// 最大的伤害数量
	/// </summary>
	private int iDamageNumMax;
		
	/// <summary>
	/// 单位自己的技能影响数量
	/// </summary>
	private int iDamageNum;

	/// <summary>
	/// 技能范围内的格子
	/// </summary> 
	private List<Cell> skillCellsInRange;

	/// <summary>
	/// 查找到的单兵
	/// </summary>
	private List<Unit> unitsFind;

	/// <summary>
	/// 查找到的格子
	/// </summary>
	private List<Cell> cellsFind;

    /// <summary>
    /// A cached half-second pause reused after every action, so no new WaitForSeconds object is
    /// created for each yield.
    /// </summary>
    private WaitForSeconds waitFor = new WaitForSeconds(0.5f);
    #endregion

    public NaiveAiPlayer()
    {
        _rnd = new System.Random();
    }
		
	#region Methods
    /// <summary>
    /// Entry point for the AI's turn. The grid state and the _cellGrid reference are set before any
    /// coroutine starts, because both routines read _cellGrid on their first step.
    /// </summary>
    public override void Play(CellGrid cellGrid)
    {
        cellGrid.CellGridState = new CellGridStateAiTurn(cellGrid);
        _cellGrid = cellGrid;
		
		// 判断是否是新手引导
        if (JudgeIsNewer() && iGuideStep == AppDelegate.arrGuideStepMapOPenTo[1])
        {
            // The scripted routine runs only when the guide check passes and the step equals the
            // first map-step value; every other turn uses the standard routine.
            StartCoroutine(PlayNewerGuide());
        }
        else
        {
            StartCoroutine(Play());
        }
    }
	
	// 新手引导 
    IEnumerator PlayNewerGuide()
    {
        // Scripted tutorial turn: units move to fixed cells, found by GameObject name under the
        // grid, and attack preset targets. transform.Find returns null when no child has that
        // name, so each named cell must exist in the scene before .gameObject is read.
        if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[1])
        {
            // The actor is the unit whose unitClass.ID is 2, and the target is the first unit with
            // PlayerNumber 0.
            Unit unit = _cellGrid.Units.Find(u => u.unitClass.ID == 2);
            cellChooseMoveEnd = _cellGrid.transform.Find("[4,3]").gameObject.GetComponent<Cell>();
            _unitAttact = _cellGrid.Units.Find(u => u.PlayerNumber == 0);

            if (cellChooseMoveEnd != null)
            {
                // SendMove reads cellChooseMoveEnd, so the destination is assigned first. The loop
                // yields one frame at a time until the move finishes, so the attack starts from
                // the new cell.
                SendMove(unit);
                while (unit.isMoving)
                {
                    yield return null;
                }
				
                // A null skill makes SendAttact issue a plain DealDamage against _unitAttact.
                SendAttact(unit, null);
                while (unit.isAttacting)
                {
                    yield return null;
                }

                yield return waitFor;
            }
			
            _cellGrid.EndTurn();
        }
        else if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[2])
        {
            // Each unit is checked against two sub-steps. Matched units get a fixed destination,
            // and in the second sub-step they also get a target chosen by ModelID.
            foreach (Unit u in _cellGrid.Units)
            {
                if (iGuideStep == 0 && iGuideStepSec == 8)
                {
                    if (u.unitClass.Name == "邓茂" || u.unitClass.Name == "程远志")
                    {
                        // The destination is chosen by the unit's name. The continue below keeps
                        // these units out of the second check.
                        if (u.unitClass.Name == "邓茂")
                        {
                            cellChooseMoveEnd = _cellGrid.transform.Find("[6,4]").gameObject.GetComponent<Cell>();
                        }
                        else if (u.unitClass.Name == "程远志")
                        {
                            cellChooseMoveEnd = _cellGrid.transform.Find("[6,3]").gameObject.GetComponent<Cell>();
                        }
						
                        if (cellChooseMoveEnd != null)
                        {
                            SendMove(u);
                            while (u.isMoving)
                            {
                                yield return null;
                            }

                            yield return waitFor;
                        }
												
                        continue;
                    }
                }

                if (iGuideStep == 0 && iGuideStepSec == 28)
                {
                    if (u.unitClass.ModelID == 500 || u.unitClass.ModelID == 502)
                    {
                        // unitClass.ID decides both the destination cell and which enemy ModelID
                        // becomes the attack target. Only IDs 1 to 3 assign these here.
                        if (u.unitClass.ID == 1)
                        {
                            cellChooseMoveEnd = _cellGrid.transform.Find("[6,4]").gameObject.GetComponent<Cell>();
                            _unitAttact = _cellGrid.Units.Find(unit => unit.unitClass.ModelID == 106);
                        }
                        else if (u.unitClass.ID == 2)
                        {
                            cellChooseMoveEnd = _cellGrid.transform.Find("[5,2]").gameObject.GetComponent<Cell>();
                            _unitAttact = _cellGrid.Units.Find(unit => unit.unitClass.ModelID == 105);
                        }
                        else if (u.unitClass.ID == 3)
                        {
                            cellChooseMoveEnd = _cellGrid.transform.Find("[6,3]").gameObject.GetComponent<Cell>();
                            _unitAttact = _cellGrid.Units.Find(unit => unit.unitClass.ModelID == 107);
                        }
						
                        if (cellChooseMoveEnd != null)
                        {
                            SendMove(u);
                            while (u.isMoving)
                            {
                                yield return null;
                            }
							
                            SendAttact(u, null);
                            while (u.isAttacting)
                            {
                                yield return null;
                            }
							
                            yield return waitFor;
                        }
                    }
                }
            }
            
			// The turn ends after the loop whether or not any unit matched.
			_cellGrid.EndTurn();
        }
    }
		
	#region 标准流程
    /// <summary>
    /// Standard turn. The search state is reset once here and again for each unit; i is declared at
    /// this level because the direction scan reuses it.
    /// </summary>
    IEnumerator Play()
    {
        _pathsInRange = null;
        skillRangeChoose = null;
        iDamageNumMax = 0;
        iDamageNum = 0;
        skillCellsInRange = null;
        unitsFind = null;
        cellsFind = null;
        int i = 0;
        // Snapshot of this side's units, taken once per turn. SendAttact also searches it for
        // allied units inside a skill area.
        myUnits = _cellGrid.Units.FindAll(unitFor => unitFor.PlayerNumber.Equals(PlayerNumber)).ToList();
        enemyUnits = null;

        // Units with the most traversable neighbouring cells act first, so one with 5 open
        // neighbours acts before one with 2. OrderByDescending computes and sorts the counts when
        // the loop begins, so moves made later in the turn don't reorder the queue.
        foreach (Unit u in myUnits.OrderByDescending(unitFor => unitFor.Cell.GetNeighbours(_cellGrid.Cells).FindAll(unitFor.IsCellTraversable).Count))
        {
            // Skips null or dead units, and units no longer listed in the grid's Units.
            if (u == null || u.blnDead)
            {
                continue;
            }
            if (!_cellGrid.Units.Contains(u))
            {
                continue;
            }

            // Rebuilt for each unit so it matches the grid's unit list at the moment that unit
            // acts.
            enemyUnits = _cellGrid.Units.FindAll(unitFor => unitFor.PlayerNumber != PlayerNumber).ToList();

            _unitAlienate = null;
            _unitAttact = null;

            // Every choice field is cleared so nothing chosen for the previous unit carries over.
            // With iDamageNumMax back at 0, no skill counts as chosen yet.
            arrAttValueMax[0] = 0f;
            arrAttValueMax[1] = 0f;
            arrAttValue[0] = 0f;
            arrAttValue[1] = 0f;

            _skillChoose = null;
            cellChooseMoveEnd = null;
            skillCellsInRange = new List<Cell>();
            skillRangeChoose = null;
            cellChooseMax = null;
            iSkillAttDir = 0;
            cellsChooseMax = null;
            iDamageNumMax = 0;

            unitsFind = null;
            cellsFind = null;
            // First pass over the unit's skills. Each usable skill is scored by how many units it
            // would affect, and the highest count is kept together with the skill, target, centre,
            // line or destination that produced it.
            foreach (SkillClass sc in u.unitClass.ListSkill)
            {
                // Excludes specific unit and skill ModelIDs during a tutorial step and during the
                // first rounds.
                if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[6])
                {
                    if (u.unitClass.ModelID == 402 && sc.ModelID == 10201)
                    {
                        continue;
                    }
                }
				
				// 新手教程中，秦晨不在前三 0大关卡4小关卡技能嫉妒不释放
                if(_cellGrid.NumRounds < 3 && u.unitClass.ModelID == 505 && sc.ModelID == 10420)
                {
                    continue;
                }
				
                iDamageNum = 0;
                // Only skills with ModelClass.Type 1 and PlayNum above 0 are scored.
                if (sc != null && sc.ModelClass.Type == 1 && sc.PlayNum > 0)
                {
					// 治疗技能
                    if (sc.ModelID == 10001 && u.unitClass.SoldiersNowNum / (u.unitClass.SoldiersNum * 1.0f) > 0.3f)
                    {
                        // The healing skill is dropped while the unit holds more than 30% of its
                        // soldiers. With SoldiersNum 100, 40 left gives 0.4 and skips it, while 25
                        // left gives 0.25 and keeps it. Multiplying by 1.0f forces float division.
                        continue;
                    }

                    // For AttSoldier 4 skills with AddNumToFriend, and only while this unit is
                    // above half strength, the first ally within AttRange that is below half
                    // strength becomes the target with a count of 1. In every other case the skill
                    // is dropped.
                    if (iDamageNumMax < 2 && sc.ModelClass.AttSoldier == 4)
                    {
                        if (sc.ModelClass.AddNumToFriend > 0 && u.unitClass.SoldiersNowNum / (u.unitClass.SoldiersNum * 1.0f) > 0.5f)
                        {
                            unitsFind = _cellGrid.GetUnitsByDistance(u.Cell, sc.ModelClass.AttRange, u, myUnits);
							
                            foreach (Unit un in unitsFind)
                            {
                                if (un.unitClass.SoldiersNowNum / (un.unitClass.SoldiersNum * 1.0f) < 0.5f)
                                {
                                    _unitAttact = un;
                                    iDamageNumMax = 1;
                                    skillRangeChoose = sc;
                                    cellChooseMoveEnd = null;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else if (sc.ModelClass.AttSoldier == 0)
                    {
                        // Area skills (AttSoldier 0). For DamageRangeType 1, every cell within
                        // AttRange is tried as a centre, and the enemies within DamageRange of
                        // that centre are counted.
                        if (sc.ModelClass.DamageRangeType == 1)
                        {
                            if (sc.ModelClass.AttRange > 0)
                            {
                                skillCellsInRange = _cellGrid.GetCellsByDistance(u.Cell, sc.ModelClass.AttRange);
                                foreach (Cell c in skillCellsInRange)
                                {
                                    unitsFind = _cellGrid.GetUnitsByDistance(c, sc.ModelClass.DamageRange, u, enemyUnits);
                                    iDamageNum = 0;
                                    if (unitsFind != null)
                                        iDamageNum = unitsFind.Count;
                                    if (iDamageNum > iDamageNumMax)
                                    {
                                        iDamageNumMax = iDamageNum;
                                        skillRangeChoose = sc;
                                        cellChooseMax = c;
                                        cellChooseMoveEnd = null;
                                        // A centre that hits 3 or more stops the cell scan. A best
                                        // count of 2 or more after the scan also stops the skill
                                        // loop, so later skills are not tried.
                                        if (iDamageNumMax > 2)
                                            break;
                                    }
                                }
                                if (iDamageNumMax > 1)
                                    break;
                            }
                           
                        }
                        else if (sc.ModelClass.DamageRangeType == 2)
                        {
                            // DamageRangeType 2 is a line, and each of the six direction indices
                            // is tried from the unit's cell.
                            int iRange = sc.ModelClass.DamageRange;
                            for (i = 0; i < 6; i++)
                            {
                                iDamageNum = 0;
                                cellsFind = null;

                                //获取技能方向范围内的格子列表
                                if (sc.ModelClass.IsChange > 0)
                                {
                                    // With IsChange above 0, a direction counts only if the line
                                    // reaches its full DamageRange length and its last cell has
                                    // iTakenUnit -1; each enemy on a line cell then adds one.
                                    // Without IsChange, GetUnitsByDir does the count and cellsFind
                                    // stays null, which later leaves cellsChooseMax null so
                                    // SendAttact rebuilds the line from iSkillAttDir.
                                    cellsFind = u.Cell.GetCellsByDir(_cellGrid.Cells, iRange, i, 0, sc.ModelClass.IsChange);
                                    if (cellsFind.Count == iRange && cellsFind.ElementAt(iRange - 1).iTakenUnit == -1)
                                    {
                                        foreach (Cell c in cellsFind)
                                        {
                                            foreach (Unit enemyUnit in enemyUnits)
                                            {
                                                if (enemyUnit.Cell.Equals(c))
                                                {
                                                    iDamageNum++;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    unitsFind = 
                                        u.Cell.GetUnitsByDir(_cellGrid.Cells, enemyUnits, iRange, i);
                                    if (unitsFind != null)
                                        iDamageNum = unitsFind.Count;
                                }

                                // A better direction records the count, the line and the direction
                                // index. A count of 2 or more ends both the direction loop and the
                                // skill loop.
                                if (iDamageNum > iDamageNumMax)
                                {
                                    iDamageNumMax = iDamageNum;
                                    skillRangeChoose = sc;
                                    cellsChooseMax = cellsFind;
                                    cellChooseMoveEnd = null;
                                    iSkillAttDir = i;

                                    if (iDamageNumMax > 1)
                                        break;
                                }
                            }

                            if (iDamageNumMax > 1)
                                break;
                        }
                    }
					// 全体攻击
                    else if (sc.ModelClass.AttSoldier == 2)
                    {
                        // Skills aimed at all units (AttSoldier 2) with AttCategory above 0.
                        // DamageRangeType 6 counts every enemy and ends the skill loop at once, so
                        // it takes precedence over any skill not yet scanned.
                        if (sc.ModelClass.AttCategory > 0)
                        {
                            if (sc.ModelClass.DamageRangeType == 6)
                            {
                                iDamageNum = enemyUnits.Count;
                                iDamageNumMax = iDamageNum;
                                skillRangeChoose = sc;
                                cellChooseMax = u.Cell;
                                cellChooseMoveEnd = null;
                                break;
                            }
                            
                            // Otherwise the skill is centred on the unit. The current cell is
                            // scored first, then every reachable cell. A better count at a
                            // reachable cell also sets cellChooseMoveEnd, so the unit moves there
                            // before casting. For example, 1 enemy in range now but 3 from a
                            // reachable cell selects that cell and stops the scan.
                            unitsFind = _cellGrid.GetUnitsByDistance(u.Cell, sc.ModelClass.DamageRange, u, enemyUnits);
                            iDamageNum = 0;
                            if (unitsFind != null)
                                iDamageNum = unitsFind.Count;
                            if (iDamageNum > iDamageNumMax)
                            {
                                iDamageNumMax = iDamageNum;
                                skillRangeChoose = sc;
                                cellChooseMax = u.Cell;
                                cellChooseMoveEnd = null;
                            }

                            _pathsInRange = u.GetAvailableDestinations(_cellGrid.Cells);
                            foreach (Cell c in _pathsInRange)
                            {
                                unitsFind = _cellGrid.GetUnitsByDistance(c, sc.ModelClass.DamageRange, u, enemyUnits);
                                iDamageNum = 0;
                                if (unitsFind != null)
                                    iDamageNum = unitsFind.Count;
                                if (iDamageNum > iDamageNumMax)
                                {
                                    iDamageNumMax = iDamageNum;
                                    skillRangeChoose = sc;
                                    cellChooseMax = c;
                                    cellChooseMoveEnd = c;
                                    if (iDamageNumMax > 2)
                                        break;
                                }
                            }

                            if (iDamageNumMax > 1)
                                break;
                        }
                    }
					// 单体目标攻击
                    else if ((iDamageNumMax < 2 && sc.ModelClass.AttSoldier == (int)SkillAttSoldierType.Soldier) || 
                        sc.ModelClass.AttSoldier == (int)SkillAttSoldierType.PositionSoldier)
                    {
                        // Single-target skills are scored only while no skill reaches 2 hits.
                        // PositionSoldier skills are always scored, because they can hit more than
                        // one unit.
                        foreach (Unit enemy in enemyUnits)
                        {
                            // The enemy must be within the skill's reach from the current cell,
                            // and JudgePlay must accept it.
                            if (u.IsUnitAttackable(enemy, u.Cell, sc))
                            {
                                bool blnJudgePlay = sc.JudgePlay(u.Cell, enemy, _cellGrid);
                                if (blnJudgePlay)
                                {
                                    iDamageNum = 1;
                                    // PositionSoldier also counts units standing behind the
                                    // target. GetPosByNeighbours gives the direction from the
                                    // attacker's cell to the target, and that line is extended
                                    // DamageRange - 1 cells past the target. Each occupied cell
                                    // adds one, whichever side owns the unit. With DamageRange 3
                                    // and units on both following cells, the count is 3.
                                    if (sc.ModelClass.AttSoldier == (int)SkillAttSoldierType.PositionSoldier)
                                    {
                                        int iPos = u.Cell.GetPosByNeighbours(enemy.Cell);
                                        List<Cell> cellsFind1 = enemy.Cell.GetCellsByDir(_cellGrid.Cells, sc.ModelClass.DamageRange - 1, iPos, 0, sc.ModelClass.IsChange);
                                        if (cellsFind1 != null && cellsFind1.Count > 0)
                                        {
                                            foreach (Cell cellFor in cellsFind1)
                                            {
                                                Unit unit1 = _cellGrid.Units.Find(unitFor => unitFor.Cell == cellFor);
                                                if (unit1 != null)
                                                    iDamageNum = iDamageNum + 1;
                                            }
                                        }
                                    }

                                    if (iDamageNum > iDamageNumMax)
                                    {
                                        iDamageNumMax = iDamageNum;
                                        skillRangeChoose = sc;
                                        _unitAttact = enemy;
                                        cellChooseMoveEnd = null;
                                    }
                                }
                            }

                            // If no hit of 2 or more is known and the skill allows moving (NotMove
                            // 0), each reachable cell is tried as the casting position. A better
                            // count there also sets cellChooseMoveEnd. The reachable cells are
                            // recomputed for each enemy.
                            if (iDamageNumMax < 2 && sc.ModelClass.NotMove == 0)
                            {
                                _pathsInRange = u.GetAvailableDestinations(_cellGrid.Cells);

                                foreach (Cell c in _pathsInRange)
                                {
                                    if (u.IsUnitAttackable(enemy, c, sc))
                                    {
                                        bool blnJudgePlay = sc.JudgePlay(c, enemy, _cellGrid);
                                        if (blnJudgePlay)
                                        {
                                            iDamageNum = 1;
                                            if (sc.ModelClass.AttSoldier == (int)SkillAttSoldierType.PositionSoldier)
                                            {
                                                int iPos = c.GetPosByNeighbours(enemy.Cell);
                                                List<Cell> cellsFind1 = enemy.Cell.GetCellsByDir(_cellGrid.Cells, sc.ModelClass.DamageRange - 1, iPos, 0, sc.ModelClass.IsChange);
                                                if (cellsFind1 != null && cellsFind1.Count > 0)
                                                {
                                                    foreach (Cell cellFor in cellsFind1)
                                                    {
                                                        Unit unit1 = _cellGrid.Units.Find(unitFor => unitFor.Cell == cellFor);
                                                        if (unit1 != null)
                                                            iDamageNum = iDamageNum + 1;
                                                    }
                                                }
                                            }

                                            if (iDamageNum > iDamageNumMax)
                                            {
                                                iDamageNumMax = iDamageNum;
                                                skillRangeChoose = sc;
                                                _unitAttact = enemy;
                                                cellChooseMoveEnd = c;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
					// 战意技能
                    else if(iDamageNumMax < 2 && 
                        sc.ModelClass.AttSoldier == (int)SkillAttSoldierType.Alienate && enemyUnits.Count > 1)
                    {
                        // Needs at least two enemies. The first enemy this unit can reach with the
                        // skill, and which can itself reach another enemy with it, becomes
                        // _unitAttact. That other enemy becomes _unitAlienate, with a count of 1.
                        foreach (Unit enemy in enemyUnits)
                        {
                            if (u.IsUnitAttackable(enemy, u.Cell, sc))
                            {
                                bool blnHasEnemy = false;
                                foreach (Unit enemyAlienate in enemyUnits)
                                {
                                    if (enemyAlienate.Equals(enemy))
                                        continue;
                                    if (enemy.IsUnitAttackable(enemyAlienate, enemy.Cell, sc))
                                    {
                                        blnHasEnemy = true;
                                        _unitAttact = enemy;
                                        _unitAlienate = enemyAlienate;
                                        iDamageNumMax = 1;
                                        skillRangeChoose = sc;
                                        cellChooseMoveEnd = null;
                                        break;
                                    }
                                }
                                if (blnHasEnemy)
                                    break;
                            }
                        }
                    }
                }
            }

            // A skill was chosen. The unit moves first if the scan picked a destination, then
            // casts, waits for isAttacting to clear and pauses. SendAttact sets the unit's
            // skillChoose, so it is cleared after the attack.
            if (iDamageNumMax > 0)
            {
                if (cellChooseMoveEnd != null)
                {
                    SendMove(u);
                    while (u.isMoving)
                    {
                        yield return null;
                    }
                    SendAttact(u, skillRangeChoose);
                    while (u.isAttacting)
                    {
                        yield return null;
                    }
                    yield return waitFor;
                    u.skillChoose = null;
                }
                else
                {
                    SendAttact(u, skillRangeChoose);
                    while (u.isAttacting)
                    {
                        yield return null;
                    }
                    yield return waitFor;
                    u.skillChoose = null;
                }
                // Skips the fallback and movement steps for this unit.
                continue;
            }

            // Second pass, reached only when no skill was chosen. For each enemy attackable from
            // the current cell, the troop damage of a plain attack is compared with the troop
            // damage of each single-target or positional skill, and the highest is kept. The
            // comparison is strict and starts from 0, so an option that deals 0 troop damage is
            // never picked.
            foreach (Unit enemyUnit in enemyUnits)
            {
                if (u.IsUnitAttackable(enemyUnit, u.Cell, null))
                {
                    arrAttValue = u.GetHurtValueByPara(u, enemyUnit, u.Cell, 100);
                    if (arrAttValue[1] > arrAttValueMax[1])
                    {
                        arrAttValueMax = arrAttValue;

                        _unitAttact = enemyUnit;
                        _skillChoose = null;
                    }
                }

                foreach (SkillClass sc in u.unitClass.ListSkill)
                {
                    if (sc != null && sc.ModelClass.Type == 1 && sc.PlayNum > 0)
                    {
						// 判断技能的类型是否是需要单兵或是定点攻击的 0:全部 1:单兵 2：小队编制 3：定点 4：全部非自身（群体技能） 5：战意 6：全体敌人
                        if (sc.ModelClass.AttSoldier == (int)SkillAttSoldierType.Soldier || sc.ModelClass.AttSoldier 
							== (int)SkillAttSoldierType.PositionSoldier)
                        {
                            if (u.IsUnitAttackable(enemyUnit, u.Cell, sc))
                            {
                                bool blnJudgePlay = sc.JudgePlay(u.Cell, enemyUnit, _cellGrid);
                                if (blnJudgePlay)
                                {
                                    arrAttValue = u.GetSkillHurtValueByPara(enemyUnit, u.Cell, sc, 0, 100);
                                    if (arrAttValue[1] > arrAttValueMax[1])
                                    {
                                        arrAttValueMax = arrAttValue;
                                        _unitAttact = enemyUnit;
                                        _skillChoose = sc;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // An enemy is in reach without moving: attack in place with _skillChoose, or with a
            // plain attack when it is null.
            if (_unitAttact != null)
            {
                SendAttact(u, _skillChoose);
                while (u.isAttacting)
                {
                    yield return null;
                }
                yield return waitFor;
                u.skillChoose = null;
                continue;
            }

            //如果单位可攻击到一个目标，则计算移动到能最大化伤害而不是较小伤害的位置
            if (iDamageNumMax == 1)
            {
                if (cellChooseMoveEnd != null)
                {
                    SendMove(u);
                    while (u.isMoving)
                    {
                        yield return null;
                    }
                    SendAttact(u, skillRangeChoose);
                    while (u.isAttacting)
                    {
                        yield return null;
                    }
                    yield return waitFor;
                    u.skillChoose = null;
                }
                else
                {
                    SendAttact(u, skillRangeChoose);
                    while (u.isAttacting)
                    {
                        yield return null;
                    }
                    yield return waitFor;
                    u.skillChoose = null;
                }
                continue;
            }

            //未选中目标, 寻找可用的路径
            _pathsInRange = u.GetAvailableDestinations(_cellGrid.Cells);
            // Nothing is in reach from the current cell, so every reachable cell is checked. Cells
            // from which some enemy can be hit go through JudgeChangeAttTarget, which sets
            // cellChooseMoveEnd. Until such a cell is found, the cell closest to any enemy is
            // tracked as a fallback. iMinDistance starts at 100 so that the first measured
            // distance below it replaces it.
            Cell cellLately = null;
            int iEnemyDistance = 0;
            int iMinDistance = 100;
            foreach (Cell cellFor in _pathsInRange)
            {
                foreach (Unit enemyUnit in enemyUnits)
                {
                    if (u.IsUnitAttackable(enemyUnit, cellFor, null))
                    {
                        JudgeChangeAttTarget(cellFor, u, enemyUnit, null);
                    }
                    else if (cellChooseMoveEnd == null)
                    {
                        iEnemyDistance = cellFor.GetDistance(enemyUnit.Cell);
                        if (iEnemyDistance < iMinDistance)
                        {
                            iMinDistance = iEnemyDistance;
                            cellLately = cellFor;
                        }
                        else if (iEnemyDistance == iMinDistance)
                        {
                            // On equal distance, the new cell wins if the held one is swamp, if
                            // the new one is higher and not a tower, or if the new one is forest
                            // and the held one is not.
                            if (cellLately.cellAddType == CellsAddType.Swamp || 
                                (cellFor.cellAddType != CellsAddType.Tower && cellFor.iCellHeight > cellLately.iCellHeight) || 
                                (cellFor.cellAddType != cellLately.cellAddType && cellFor.cellAddType == CellsAddType.Forest))
                            {
                                iMinDistance = iEnemyDistance;
                                cellLately = cellFor;
                            }
                        }
                    }
                }
            }
			
			// 如果选中的目标有要进攻的移动范围内的目标，则进入移动方法
            if (cellChooseMoveEnd != null)
            {
                // An attack position was found: move there, then attack with the _skillChoose left
                // by JudgeChangeAttTarget. Only plain attacks are tested there, so this is a
                // DealDamage.
                SendMove(u);
                while (u.isMoving)
                {
                    yield return null;
                }
                SendAttact(u, _skillChoose);
                while (u.isAttacting)
                {
                    yield return null;
                }
                yield return waitFor;
                u.skillChoose = null;
                continue;
            }
            else if (u.AttackRange > 1)
            {
                // With no attack position, a unit with AttackRange above 1 takes the first
                // reachable tower cell in list order.
                foreach (Cell cellFor in _pathsInRange)
                {
                    if (cellFor.cellAddType == CellsAddType.Tower)
                    {
                        cellChooseMoveEnd = cellFor;
                        break;
                    }
                }
            }

            // Otherwise the unit heads for the cell nearest an enemy. If no cell was recorded, it
            // stays where it is.
            if(cellChooseMoveEnd == null)
            {
                cellChooseMoveEnd = cellLately;
            }

            if (cellChooseMoveEnd != null)
            {
                SendMove(u);
                while (u.isMoving)
                {
                    yield return null;
                }
            }
        }

        // Runs once, after every listed unit has acted.
        _cellGrid.EndTurn();
    }
		
	/// <summary>
	/// 判断攻击对象是否要改变
	/// </summary>
	/// <param name="cellEnd">Cell end.</param>
	/// <param name="unit">Unit.</param>
	/// <param name="enemyUnit">Enemy unit.</param>
	/// <param name="skillClass">Skill class.</param>
    private void JudgeChangeAttTarget(Cell cellEnd, Unit unit, Unit enemyUnit, SkillClass skillClass = null)
    {
        // Compares attacking enemyUnit from cellEnd with the best candidate held so far, and takes
        // over the choice fields when it is better. The new candidate is taken outright when no
        // destination is held yet or when it deals more troop damage. On equal damage, a higher
        // cell wins; failing that, a different terrain wins if the new cell is tower or forest or
        // the held cell is swamp. Example: both deal 120, the held cell has height 1 and the new
        // one height 2, so the new cell is taken.
        bool blnIsChange = false;
        if (skillClass != null)
        {
            arrAttValue = unit.GetSkillHurtValueByPara(enemyUnit, cellEnd, skillClass, 0, 100);
        }
        else
        {
            arrAttValue = unit.GetHurtValueByPara(unit, enemyUnit, cellEnd, 100);
        }
        if (cellChooseMoveEnd == null || arrAttValue[1] > arrAttValueMax[1])
        {
            blnIsChange = true;
        }
        else if (arrAttValue[1] == arrAttValueMax[1])
        {
            if (cellEnd.iCellHeight > cellChooseMoveEnd.iCellHeight)
            {
                blnIsChange = true;
            }
            else if (cellEnd.cellAddType != cellChooseMoveEnd.cellAddType)
            {
                if (cellEnd.cellAddType == CellsAddType.Tower)
                {
                    blnIsChange = true;
                }
                else if (cellEnd.cellAddType == CellsAddType.Forest)
                {
                    blnIsChange = true;
                }
                else if (cellChooseMoveEnd.cellAddType == CellsAddType.Swamp)
                {
                    blnIsChange = true;
                }
            }
        }
        if (blnIsChange)
        {
            arrAttValueMax = arrAttValue;
            _unitAttact = enemyUnit;
            cellChooseMoveEnd = cellEnd;
            _skillChoose = skillClass;
        }
    }
			
	/// <summary>
	/// 向Cellgrid发送要移动到的路线
	/// </summary>
    private void SendMove(Unit unit)
    {
        // Tutorial steps can replace the destination with fixed named cells before the path is
        // built. cellChooseMoveEnd must be set before this call.
        if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[2]
            && iGuideStepSec == 11 && unit.unitClass.ModelID == 502
            )
        {
            cellChooseMoveEnd = _cellGrid.transform.Find("[5,3]").gameObject.GetComponent<Cell>();
        }
        else if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[2]
            && iGuideStepSec == 11 && unit.unitClass.ModelID == 501)
        {
            cellChooseMoveEnd = _cellGrid.transform.Find("[5,2]").gameObject.GetComponent<Cell>();
        }
        else if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[3]
            && iGuideStepSec == 3 && unit.unitClass.ModelID == 502)
        {
            cellChooseMoveEnd = _cellGrid.transform.Find("[4,3]").gameObject.GetComponent<Cell>();
        }
        // The path comes from FindPath to the destination. The move-end handler is subscribed
        // before MoveWithAtt starts the move, and it removes itself when the move ends.
        List<Cell> pathsToEnd = unit.FindPath(_cellGrid.Cells, cellChooseMoveEnd);
        unit.UnitMoved += OnUnitMoveEnd;
        unit.MoveWithAtt(cellChooseMoveEnd, pathsToEnd, null, null, true);
    }
		
	/// <summary>
	/// 发送攻击指令
	/// </summary>
	/// <param name="unit">Unit.</param>
	/// <param name="skillChoose">Skill choose.</param>
    private void SendAttact(Unit unit, SkillClass skillChoose)
    {
        // With a skill, the affected units and cells are built from the skill's AttSoldier value
        // and the choice fields left by the search, and then DealSkillDamage is called. Without a
        // skill, a plain DealDamage is made against _unitAttact.
        if (skillChoose != null)
        {
            int iPos = 0;
            Cell cellFind = null;
            Unit unitAlienate = null;
            _unitsInSkilldamageRange = new List<Unit>();
            _cellsInSkilldamageRange = new List<Cell>();
			
			// 技能的选择目标与技能范围数量
            switch (skillChoose.ModelClass.AttSoldier)
            {
                // Area skills: a circle of DamageRange around cellChooseMax; for lines, the stored
                // cells, or, when none were stored, a fresh line in direction iSkillAttDir offset
                // by the unit's AttackRange.
                case 0:
                    if (skillChoose.ModelClass.DamageRangeType == 1)
                    {
                        _cellsInSkilldamageRange = _cellGrid.GetCellsByDistance(cellChooseMax, skillChoose.ModelClass.DamageRange);
                    }
                    else if (skillChoose.ModelClass.DamageRangeType == 2)
                    {
                        if (cellsChooseMax != null)
                        {
                            _cellsInSkilldamageRange = cellsChooseMax;
                        }
                        else
                        {
                            _cellsInSkilldamageRange = unit.Cell.GetCellsByDir(_cellGrid.Cells,
															skillChoose.ModelClass.DamageRange, iSkillAttDir, unit.AttackRange, skillChoose.ModelClass.IsChange);
                        }
                    }
                    break;
                // Single-target skills, including AttSoldier 4 ally skills, list the target first.
                // DamageRangeType 4 adds the caster and both cells. DamageRangeType 1 adds units
                // within DamageRange of the target, dropping own-side units for AttCategory 1 and
                // other-side units for AttCategory 2.
                case 1:
                case 4:
                    {
                        _unitsInSkilldamageRange.Add(_unitAttact);
                        if (skillChoose.ModelClass.DamageRangeType == 4)
                        {
                            _cellsInSkilldamageRange.Add(_unitAttact.Cell);
                            _cellsInSkilldamageRange.Add(unit.Cell);
                            _unitsInSkilldamageRange.Add(unit);
                        }
                        else if (skillChoose.ModelClass.DamageRangeType == 1)
                        {
                            _cellsInSkilldamageRange =
                                _cellGrid.GetCellsByDistance(_unitAttact.Cell, skillChoose.ModelClass.DamageRange);
							List<Unit> unitsFind = _cellGrid.GetUnitsByDistance(
                                _unitAttact.Cell, skillChoose.ModelClass.DamageRange, null);
                            foreach (Unit u in unitsFind)
                            {
                                if (u.Equals(_unitAttact))
                                    continue;
                                if (skillChoose.ModelClass.AttCategory == 1)
                                {
                                    if (u.PlayerNumber.Equals(unit.PlayerNumber))
                                    {
                                        continue;
                                    }
                                }
                                else if (skillChoose.ModelClass.AttCategory == 2 &&
                                    u.PlayerNumber != unit.PlayerNumber)
                                {
                                    continue;
                                }
                                _unitsInSkilldamageRange.Add(u);
                            }
                        }
                    }
                    break;
                // DamageRangeType 6 takes every enemy and their cells. Otherwise only cells around
                // cellChooseMax are set, and the units on them are filled in further down.
                case 2:
				// 以自己为中心X距离内都受技能伤害
				if(skillChoose.ModelClass.DamageRangeType == 6)
				{
					_unitsInSkilldamageRange = enemyUnits;
					foreach (Unit enemy in _unitsInSkilldamageRange)
					{
						_cellsInSkilldamageRange.Add(enemy.Cell);
					}
				}
				else
				{
					_cellsInSkilldamageRange = _cellGrid.GetCellsByDistance(cellChooseMax, skillChoose.ModelClass.DamageRange);
				}
                    break;
                case 3:
                    _unitsInSkilldamageRange = new List<Unit>();
                    _cellsInSkilldamageRange = new List<Cell>();
				
				// 锥形技能
                    int iFindDir = -1;
                    // Tries each of the six directions from the unit until a line contains the
                    // target's cell. With IsChange above 0, a line must also be full length with a
                    // last cell whose iTakenUnit is -1, which is the same test the search used.
                    for (iPos = 0; iPos < 6; iPos++)
                    {
                        _cellsInSkilldamageRange = unit.Cell.GetCellsByDir(_cellGrid.Cells,
                            skillChoose.ModelClass.DamageRange, iPos, unit.AttackRange, skillChoose.ModelClass.IsChange);
                        
                        if (skillChoose.ModelClass.IsChange == 0 ||
                         (_cellsInSkilldamageRange.Count == skillChoose.ModelClass.DamageRange &&
                         _cellsInSkilldamageRange.ElementAt(skillChoose.ModelClass.DamageRange - 1).iTakenUnit == -1))
                        {
                            cellFind = _cellsInSkilldamageRange.Find(c => c.Equals(_unitAttact.Cell));
                            if (cellFind != null)
                            {
                                iFindDir = iPos;
                                break;
                            }
                        }
                        if (iFindDir >= 0)
                            break;
                    }

                    // Adds every unit on the found line, whichever side owns it. With DamageDel
                    // above 0, an entry is added for each cell, including cells where Find returns
                    // null.
                    foreach (Cell cellFor in _cellsInSkilldamageRange)
                    {
                        Unit unit1 = _cellGrid.Units.Find(unitFor => unitFor.Cell == cellFor);
                        if (skillChoose.ModelClass.DamageDel > 0 || unit1 != null)
                        {
                            _unitsInSkilldamageRange.Add(unit1);
                        }
                    }
                    break;
                // Alienate: the target is the only unit in the list, and _unitAlienate is passed
                // as the third argument to DealSkillDamage.
                case 5:
                    unitAlienate = _unitAlienate;
                    _unitsInSkilldamageRange = new List<Unit>();
                    _cellsInSkilldamageRange = new List<Cell>();
                    _unitsInSkilldamageRange.Add(_unitAttact);
                    break;
                default:
                    break;
            }

            // Cases that produced only cells are filled in here. AttCategory 1 adds enemies on
            // those cells, 2 adds own units, and 3 adds both.
            if (_unitsInSkilldamageRange != null && _unitsInSkilldamageRange.Count < 1)
            {
			// 获取技能范围内的敌方单位和我方单位
                foreach (Cell cellFor in _cellsInSkilldamageRange)
                {
                    Unit unit1 = null;
                    if (skillChoose.ModelClass.AttCategory == 1 ||
                        skillChoose.ModelClass.AttCategory == 3)
                    {
                        unit1 = enemyUnits.Find(unitFor => unitFor.Cell.Equals(cellFor));
                        if (unit1 != null)
                        {
                            _unitsInSkilldamageRange.Add(unit1);
                        }
                    }

                    if (skillChoose.ModelClass.AttCategory == 2 ||
                        skillChoose.ModelClass.AttCategory == 3)
                    {
                        unit1 = myUnits.Find(unitFor => unitFor.Cell.Equals(cellFor));
                        if (unit1 != null)
                        {
                            _unitsInSkilldamageRange.Add(unit1);
                        }
                    }
                }
            }
            // Set before the damage call; Play clears it once the attack ends.
            unit.skillChoose = skillChoose;
			
            // Both handlers listen to UnitAttacted, and each removes itself when it fires. One
            // subscription per action therefore triggers only the matching handler, and handlers
            // don't pile up across turns.
            unit.UnitAttacted += OnUnitSkillAttactEnd;
            unit.DealSkillDamage(_unitsInSkilldamageRange, _cellsInSkilldamageRange, unitAlienate);
        }
        else
        {
            unit.UnitAttacted += OnUnitAttactEnd;
            unit.DealDamage(_unitAttact);
        }
    }
		
	#endregion
		
	#region 事件处理方法
    /// <summary>
	/// 单位移动完毕事件
	/// </summary>
	/// <param name="sender">Sender.</param>
    /// <param name="e">E.</param>
    private void OnUnitMoveEnd(object sender, EventArgs e)
    {
        // sender must be the Unit that raised UnitMoved, since the as-cast yields null otherwise.
        // The handler removes itself before applying SetPassiveSkillEff(1).
        Unit u = sender as Unit;
        u.UnitMoved -= OnUnitMoveEnd;
        u.SetPassiveSkillEff(1);
    }

    /// <summary>
	/// 单位攻击完毕事件
    /// </summary>
    private void OnUnitAttactEnd(object sender, EventArgs e)
    {
        // Pairs with the plain-attack branch of SendAttact. Removing itself keeps it from also
        // firing on a later skill attack by the same unit.
        Unit u = sender as Unit;
        u.UnitAttacted -= OnUnitAttactEnd;
        u.SetPassiveSkillEff(1);
    }

    /// <summary>
	/// 单位技能攻击完毕事件
    /// </summary>
    private void OnUnitSkillAttactEnd(object sender, EventArgs e)
    {
        // Pairs with the skill branch of SendAttact and follows the same self-removal as the
        // plain-attack handler.
        Unit u = sender as Unit;
        u.UnitAttacted -= OnUnitSkillAttactEnd;
        u.SetPassiveSkillEff(1);
    }
			
	#endregion
		
	#endregion
}
