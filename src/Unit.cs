/*
 * Drives one army unit on the hex battle grid: its soldier models, hero card, damage figures,
 * animations, and the rule that only one unit acts at a time. Initialize builds all of this from
 * unitClass, and the turn methods reset points and tick buffs. MoveWithAtt and SendAttactBegin
 * either queue the unit on cellGrid.listUnitWaitFight or claim cellGrid.unitFightingNow and raise
 * SendMove or SendAttact. Attack callbacks call Defend on each target. InvokeAttacted counts
 * iAttactArmyNum down until UnitAttacted fires and CheckNextTurn starts the next queued unit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public abstract class Unit : Base, IPointerClickHandler
{
    /// <summary>
    /// Index 0 is the empty container created for each soldier model; the other indexes are body
    /// prefabs chosen by the unit model type, with type 6 sharing index 5.
    /// </summary>
    public GameObject[] arrGoPrefPerson;
    /// <summary>
    /// Body materials for the two gender groups. Indexes 0 to 3 are picked by country for player 0,
    /// and index 4 is used for every other player.
    /// </summary>
    public Material[] arrMaterialNan;
    public Material[] arrMaterialNv;
    /// <summary>
    /// Cell decoration materials swapped by the Cell setter; the number after the first underscore
    /// in a material's name picks the neighbouring index.
    /// </summary>
    public Material[] arrMaterialObject;

    /// <summary>
    /// A single static pathfinder is shared by every unit, so all calls to FindPath go through the
    /// same AStarPathfinding instance.
    /// </summary>
    private static IPathfinding _pathfinder = new AStarPathfinding();
    /// <summary>
    /// UnitClicked is raised by UnitChoose, UnitDestroyed by AnimDoDeadBack, UnitMoved at the end
    /// of the root movement animation, and UnitAttacted by InvokeAttacted once every target has
    /// answered.
    /// </summary>
    public event EventHandler UnitClicked;
    public event EventHandler<AttackEventArgs> UnitDestroyed;
    public event EventHandler UnitMoved;
    public event EventHandler UnitAttacted;
    /// <summary>
    /// SendMove and SendAttact carry the requested move path or attack out of this class. The unit
    /// does not change position or deal damage when these are raised.
    /// </summary>
    public event EventHandler<SendMoveEventArgs> SendMove;
    public event EventHandler<SendAttactEventArgs> SendAttact;

    /// <summary>
    /// Reset to 10000 in Initialize; that is the same id DealDamage sends when no skill is chosen.
    /// </summary>
    [HideInInspector] public int iSkillID = 10000;
    [HideInInspector] public List<Transform> listTfPerson;
    [HideInInspector] public CellGrid cellGrid;
    [HideInInspector] public HeroCard heroCard;
    [HideInInspector] public UnitClass unitClass;
    [HideInInspector] public UnitMatchCanvas unitMatchCanvas;
    /// <summary>
    /// Outcome of the current hit on this unit as defender: new soldier count, HP, total hurt and
    /// recovery. Defend, AnimDoShootBack and AnimDoDeadBack read it to decide between healing,
    /// taking damage and dying.
    /// </summary>
    [HideInInspector] public MatchAttactValueClass defedValueClass;

    /// <summary>
    /// Enemy targets, friendly targets and target cells of the attack in progress, stored by Attact
    /// so the later animation callbacks can reach them.
    /// </summary>
    private Dictionary<uint, Unit> dicUnitAttBackTo;
    private Dictionary<uint, Unit> dicMyUnitAttBackTo;
    private List<Cell> arrSendCellAttTo;
    /// <summary>
    /// The unit whose attack this unit is currently answering, set in Defend; sounds, effects and
    /// death reporting use it.
    /// </summary>
    private Unit unitAttactBy;
    /// <summary>
    /// Total HP across all soldiers, for example 150 soldiers at 30 HP each is 4500. UpdateHpBar
    /// keeps it current.
    /// </summary>
    [HideInInspector] public int HitPoints;
    /// <summary>
    /// Snapshots of the starting points taken in Initialize; OnTurnStart restores the current
    /// points from them every turn.
    /// </summary>
    protected int TotalMovementPoints;
    protected int TotalActionPoints;

    [HideInInspector] public bool blnDead;

    private Cell _cell;
    public byte AttackRange;
    public int AttackAdd;
    public float MagDefenceAddRate;
    public float PhyDefenceAddRate;
    public int MovementPoints;
    public int MovementPointAdd;
    [HideInInspector] public float MovementSpeed;

    private int _actionPoints;
    public SkillClass skillChoose;
    public SkillClass skillPassiveZhuan;
    public SkillClass skillPassive;
    public byte iSkillPassiveUseNum;
    [HideInInspector] public List<Cell> cellsPassiveEff;
    [HideInInspector] public List<Unit> unitsPassiveHurtAddEff;
    [HideInInspector] public List<Unit> unitsPassiveHurtReduceEff;
    [HideInInspector] public List<Unit> unitsPassiveMagDefAddEff;
    [HideInInspector] public List<Unit> unitsPassivePhyDefAddEff;
    /// <summary>
    /// Number of nearby allies counted the last time passive skill 10102 was evaluated.
    /// SetPassiveSkillEff subtracts that old bonus before adding the new one.
    /// </summary>
    private int iRoundSelfUnitNum = 0;
    [HideInInspector] public byte PlayerNumber;
    /// <summary>
    /// Responses still pending in the current attack. AnimDoShootBack adds one for each Defend it
    /// starts, InvokeAttacted subtracts one, and the attack finishes when the value drops below 1.
    /// </summary>
    private int iAttactArmyNum = 0;
    /// <summary>
    /// Destination and path stored by MoveWithAtt and consumed by MoveBegin.
    /// </summary>
    private Cell cellMoveTo;
    private List<Cell> listMovePath;
    private Transform[] arrTfPersonModel;
    private Animator[] arrAnimPerson;
    private List<Cell> arrAttRange;
    /// <summary>
    /// A single 0.5 second wait object, reused between the damage breakdown panels in
    /// ShowHurtPanel.
    /// </summary>
    private WaitForSeconds showHurtWait = new WaitForSeconds(0.5f);
    /// <summary>
    /// Once-per-action guards for effects and sounds. Attact resets all four, while Defend and
    /// AnimDoDefendBack reset the two defence flags.
    /// </summary>
    private bool blnPlayAttEff = false;
    private bool blnPlayDefEff = false;
    private bool blnPlayAttSound = false;
    private bool blnPlayDefSound = false;
    /// <summary>
    /// Target and alienate unit to attack when the current move ends. The Wait variants hold the
    /// same data, plus a destination and path, while this unit waits in the grid's queue.
    /// </summary>
    private Unit unitAttactTo = null;
    private Unit unitAlienateTo = null;
    private Unit unitWaitAttactTo = null;
    private Unit unitWaitAlienateTo = null;
    private List<Unit> unitsInSkilldamageRange;
    private List<Cell> cellsInSkilldamageRange;

    private Cell cellWaitMoveTo;
    private List<Cell> listWaitMovePath;

    /// <summary>
    /// Edge dictionary reused by GetGraphEdges. Each FindPath call clears and refills it, so the
    /// graph is valid only until the next call.
    /// </summary>
    private Dictionary<Cell, Dictionary<Cell, int>> ret = new Dictionary<Cell, Dictionary<Cell, int>>();

    [HideInInspector] public UnitState UnitState { get; set; }
    [HideInInspector] public List<Buff> Buffs { get; private set; }
    [HideInInspector] public int TotalSoliderNum { get; private set; }
    [HideInInspector] public int TotalHitPoints { get; private set; }

    public Cell Cell
    {
        get
        {
            return _cell;
        }
        set
        {
            // Leaving the old cell: each decoration's material is swapped to arrMaterialObject at
            // index (number after the first underscore of its name) − 1. A name part of 3 selects
            // index 2.
            if (_cell != null && _cell.arrGoAddRenders != null)
            {
                foreach (MeshRenderer render in _cell.arrGoAddRenders)
                {
                    string[] arrName = render.material.name.Split('_');
                    render.material = arrMaterialObject[int.Parse(arrName[1]) - 1];
                }
            }
            // Setting null only restores the old cell. OnDestroyed, DeleteFromMap and
            // ChangeUnitPos rely on this to release a cell's decorations without marking a new
            // one.
            _cell = value;
            if (_cell != null && _cell.arrGoAddRenders != null)
            {
                foreach (MeshRenderer render in _cell.arrGoAddRenders)
                {
                    string[] arrName = render.material.name.Split('_');
                    // Entering the new cell uses index number + 1 from that cell's current
                    // material name; a name part of 2 selects index 3.
                    render.material = arrMaterialObject[int.Parse(arrName[1]) + 1];
                }
            }
        }
    }

    public int ActionPoints
    {
        get
        {
            return _actionPoints;
        }
        set
        {
            _actionPoints = value;
            // The hero card logo turns grey whenever fewer than 1 action point remains, so every
            // path that changes ActionPoints updates the card.
            if (heroCard != null)
            {
                if (_actionPoints < 1)
                {
                    heroCard.SetLogoGray(true);
                }
                else
                {
                    heroCard.SetLogoGray(false);
                }
            }
        }
    }

    [HideInInspector] public bool isMoving { get; set; }
    [HideInInspector] public bool isAttacting { get; set; }
    [HideInInspector] public bool isAttacted { get; set; }


    /// <summary>
    /// Local offsets for each soldier model. The row is the number of models minus 1, the column is
    /// the model index, and the z component is always 0. One model sits at the centre; six models
    /// use the last row.
    /// </summary>
    private static Vector3[,] arrUnitPos= new Vector3[,]
    {
        {new Vector3(0,0,0),new Vector3(0,0,0),new Vector3(0,0,0),new Vector3(0,0,0),new Vector3(0,0,0),new Vector3(0,0,0)},
        {new Vector3(0.6f,0.3f,0),new Vector3(-1,-0.66f,0),new Vector3(0,0,0),new Vector3(0,0,0),new Vector3(0,0,0),new Vector3(0,0,0)},
        {new Vector3(0.6f,0.3f,0),new Vector3(-1.2f,0.3f,0),new Vector3(-0.3f,-1.2f,0),new Vector3(0,0,0),new Vector3(0,0,0),new Vector3(0,0,0)},
        {new Vector3(1.2f,0.6f,0),new Vector3(-0.65f,0.9f,0),new Vector3(0.65f,-1.1f,0),new Vector3(-1.1f,-0.7f,0),new Vector3(0,0,0),new Vector3(0,0,0)},
        {new Vector3(1.2f,0.6f,0),new Vector3(-0.36f,1f,0),new Vector3(0.95f,-1f,0),new Vector3(-1.4f,0,0),new Vector3(-0.4f,-1.53f,0),new Vector3(0,0,0)},
        {new Vector3(1.2f,0.6f,0),new Vector3(0,1.5f,0),new Vector3(1.5f,-0.6f,0),new Vector3(-1.5f,0.6f,0),new Vector3(-0.3f,-0.27f,0),new Vector3(0,-1.5f,0)}
    };

    /// <summary>
    /// Soldier-count thresholds: model i stays visible while the soldier count is above entry i.
    /// For example, 150 soldiers exceed 80 but not 200, which gives 3 models.
    /// </summary>
    private static int[] arrModelUnitNum = new int[]{0, 20, 80, 200, 300, 400};
    private GameObject goEffHuZhao;
    private GameObject goEffSuoLian;
    private GameObject goEffLiJian;
    private GameObject goEffDaHuoQiu;
    /// <summary>
    /// Number of soldier models currently shown; ChangeUnitNum lowers it as soldiers die, and
    /// animation loops run only over this many animators.
    /// </summary>
    private int iModelUnitNum;

    /// <summary>
    /// Visual markings supplied by subclasses. MarkAsAttacking receives the target dictionary that
    /// AttactOk passes in.
    /// </summary>
    public abstract void MarkAsAttacking(Dictionary<uint, Unit> dicSendUnitAttTo);

    public abstract void MarkAsFriendly();

    public abstract void MarkAsReachableEnemy();

    public abstract void MarkAsSameEnemy();

    public abstract void MarkAsSelected(bool blnEff);

    public abstract void MarkAsFinished();

    public abstract void UnMark();

    public void SetState(UnitState state)
    {
        // Hands the transition to the current state object, so UnitState must already be set,
        // which Initialize does first.
        UnitState.MakeTransition(state);
    }
    /// <summary>
    /// Builds the unit from unitClass. Buffs and the state are created even when unitClass is null,
    /// but then nothing else is set up. Cell and cellGrid must be assigned beforehand, because the
    /// occupancy marker and the facing both read them.
    /// </summary>
    public virtual void Initialize()
    {
        Buffs = new List<Buff>();
        UnitState = new UnitStateNormal(this);
        if (unitClass == null)
        {
            return;
        }
        blnDead = false;
        isMoving = false;
        isAttacting = false;
        isAttacted = false;
        iSkillPassiveUseNum = 0;
        PlayerNumber = unitClass.PlayerNumber;
        MovementSpeed = 20;
        // Marks the cell with this unit's player number; −1 is the value the rest of the class
        // uses for an empty cell.
        Cell.iTakenUnit = PlayerNumber;
        MovementPoints = unitClass.MovementPoints;
        ActionPoints = unitClass.ActionPoints;
        TotalSoliderNum = unitClass.SoldiersNowNum;
        HitPoints = unitClass.SoldiersNowNum*unitClass.LifePerSoldier;
        TotalHitPoints = HitPoints;
        AttackRange = unitClass.AttackRange;
        iSkillID = 10000;
        skillPassiveZhuan = unitClass.SkillPassiveZhuan;
        // Every skill up to the first passive gets one use. At 3 or more stars there is a second
        // use: index 1 when there are 3 skills, index 0 when there are 2 or fewer, and at 5 stars
        // with 3 skills both index 0 and 1 get it.
        if (unitClass.ListSkill != null)
        {
            int i = 0;
            for (i = 0; i < unitClass.SkillNum; i++)
            {
                unitClass.ListSkill[i].PlayNum = 1;
                if (unitClass.StarNum >= 3)
                {
                    if (unitClass.SkillNum == 3 && i == 1)
                    {
                        unitClass.ListSkill[i].PlayNum = 2;
                    }
                    else if (unitClass.SkillNum <= 2 && i == 0)
                    {
                        unitClass.ListSkill[i].PlayNum = 2;
                    }
                    else if (unitClass.StarNum == 5 && unitClass.SkillNum == 3 && i == 0)
                    {
                        unitClass.ListSkill[i].PlayNum = 2;
                    }
                }
                // The loop stops at the first skill of type 2, which becomes skillPassive. Skills
                // after it keep the PlayNum they already had.
                if (unitClass.ListSkill[i].ModelClass.Type == 2)
                {
                    skillPassive = unitClass.ListSkill[i];
                    break;
                }
            }
        }
        TotalMovementPoints = MovementPoints;
        TotalActionPoints = ActionPoints;
        MagDefenceAddRate = unitClass.UnionMagDefenceAdd;
        PhyDefenceAddRate = unitClass.UnionPhyDefenceAdd;
        // Scans the thresholds from the largest down. For example, 250 soldiers first exceed 200
        // at index 3, giving 4 models. With 0 soldiers nothing matches and iModelUnitNum keeps its
        // earlier value.
        int i1 = arrModelUnitNum.Length-1;
        for (; i1 >= 0; i1--)
        {
            if (unitClass.SoldiersNowNum > arrModelUnitNum[i1])
            {
                iModelUnitNum = i1 + 1;
                break;
            }
        }
        listTfPerson = new List<Transform>();
        arrAnimPerson = new Animator[iModelUnitNum];
        arrTfPersonModel = new Transform[iModelUnitNum];
        byte bModelNum = 0;
        for (i1 = 0; i1 < iModelUnitNum; i1++)
        {
            // Each model gets its own container, placed beside the unit under the same parent, so
            // the models can move and turn independently of the unit root.
            Transform tfPerson = UnityEngine.Object.Instantiate(arrGoPrefPerson[0]).transform;
            listTfPerson.Add(tfPerson);
            tfPerson.parent = transform.parent;
            tfPerson.localPosition = transform.localPosition;
            bModelNum = unitClass.ModelClass.Type;
            if (bModelNum == 6)
            {
                bModelNum = 5;
            }
            GameObject goPersonModel = UnityEngine.Object.Instantiate(arrGoPrefPerson[bModelNum]);
            goPersonModel.transform.parent = tfPerson;
            // iLvl is the quality of the item in equipment slot 0 minus 1. Player 0 reads it from
            // its own item list, except at guide step 6, where the preset equipment models are
            // used. Other players look the item up by model id.
            int iLvl = 0;
            if (PlayerNumber == 0)
            {
                if (unitClass.ArrEquip[0] != 0 && iGuideStep != AppDelegate.arrGuideStepMapOPenTo[6])
                {
                    iLvl = AppDelegate.dicMyEquipList[unitClass.ArrEquip[0]].EquipModelClass.Quality-1;
                }
                else if (unitClass.ArrEquip[0] != 0 && iGuideStep == AppDelegate.arrGuideStepMapOPenTo[6])
                {
                    iLvl = unitClass.ArrEquipModelClass[0].Quality - 1;
                }
            }
            else if (PlayerNumber > 0 && unitClass.ArrEquip[0] != 0)
            {
                iLvl = DataModelController.GetInstance().GetEquipModelClassByModelID(unitClass.ArrEquip[0]).Quality - 1;
            }
            // Only quality 6 items (iLvl 5) switch on the TexiaoLeidian effect on the body.
            if (iLvl == 5)
            {
                goPersonModel.GetComponent<TexiaoLeidian>().gobOpen();
            }
            arrTfPersonModel[i1] = goPersonModel.transform;
            var personAnim = goPersonModel.GetComponentInChildren<PersonAnimEvent>();
            personAnim.ShowPerson(this, tfPerson, i1);
            // Placed at the layout slot for the final model count, because iModelUnitNum is
            // already fixed before this loop.
            goPersonModel.transform.localPosition = arrUnitPos[iModelUnitNum-1, i1];
            goPersonModel.name = "Person_" + unitClass.ModelClass.Type + "_" + i1;
            // A gender value above 10 selects the arrMaterialNv set and anything else
            // arrMaterialNan. Own units are coloured by country and every other player gets index
            // 4.
            if (unitClass.ModelClass.Gender > 10)
            {
                if (PlayerNumber > 0)
                {
                    goPersonModel.transform.FindChild("Person/Base").GetComponent<SkinnedMeshRenderer>().material =arrMaterialNv[4];
                }
                else
                {
                    goPersonModel.transform.FindChild("Person/Base").GetComponent<SkinnedMeshRenderer>().material =arrMaterialNv[unitClass.ModelClass.Country - 1];
                }
            }
            else
            {
                if (PlayerNumber > 0)
                {
                    goPersonModel.transform.FindChild("Person/Base").GetComponent<SkinnedMeshRenderer>().material =arrMaterialNan[4];
                }
                else
                {
                    goPersonModel.transform.FindChild("Person/Base").GetComponent<SkinnedMeshRenderer>().material =arrMaterialNan[unitClass.ModelClass.Country - 1];
                }
            }
            // Only the first model is shown in mode 1 and every other model in mode 0.
            if (i1 == 0)
            {
                goPersonModel.GetComponent<Person>().Show(unitClass, 1);
            }
            else
            {
                goPersonModel.GetComponent<Person>().Show(unitClass, 0);
            }
            arrAnimPerson[i1] = goPersonModel.GetComponentInChildren<Animator>();
        }
        // Adds the boss particle to enemy units in match type 0, except units of model sub-type 2.
        if (AppDelegate.iMatchType == 0 && PlayerNumber > 0 && unitClass.ModelClass.SubType != 2)
        {
            UIManager.AddParticle(ParticlePathName.Particles_Match_Boss, transform);
        }
        // Both card rows are found by scene path under MatchMainUICanvas, so the lookup fails if
        // that hierarchy is renamed.
        Transform heroCardsLeft =
            GameObject.Find("MatchMainUICanvas").transform
                .FindChild("MatchBottom")
                .FindChild("HeroListLeftScroll")
                .FindChild("Viewport")
                .FindChild("HeroListLeft");
        Transform heroCardsRight =
            GameObject.Find("MatchMainUICanvas").transform
            .FindChild("MatchBottom")
            .FindChild("HeroListRightScroll")
            .FindChild("Viewport")
            .FindChild("HeroListRight");
        GameObject goHeroCard = UIManager.GetInstance().GetChild(EUIType.UnitChooseCard);
        heroCard = goHeroCard.GetComponentInChildren<HeroCard>();
        // For model 505 the card's number text is forced to 1 after the card is created.
        if (unitClass.ModelID == 505)
        {
            heroCard.transform.FindChild("TextNum").GetComponent<UnityEngine.UI.Text>().text = "" + 1;
        }
        heroCard.CardClicked += CardChoose;
        heroCard.showCard(unitClass);
        if (unitClass.UnionMagDefenceAdd > 0 || unitClass.UnionPhyDefenceAdd > 0)
        {
            heroCard.AddCardPlusIcon(this, "cardplus_top4");
        }
        // Own cards go into the left row and all others into the right row. Row width is count ×
        // 123 − (count − 1) × 30; three cards give 369 − 60 = 309.
        if (unitClass.PlayerNumber == 0)
        {
            goHeroCard.transform.SetParent(heroCardsLeft);
            int iNum = heroCardsLeft.childCount;
            heroCardsLeft.GetComponent<RectTransform>().sizeDelta =new Vector2(iNum*123-(iNum-1)*30,180);
            // Facing depends on the quadrant of the starting cell against half the grid size:
            // positions 0, 1, 3 or 4 by column half and row half, each position being a −60° step.
            if (Cell.OffsetCoord.x > cellGrid.iColNum / 2)
            {
                if (Cell.OffsetCoord.y > cellGrid.iRowNum / 2)
                {
                    SetPersonRotationByPos(3);
                }
                else
                {
                    SetPersonRotationByPos(4);
                }
            }
            else
            {
                if (Cell.OffsetCoord.y > cellGrid.iRowNum / 2)
                {
                    SetPersonRotationByPos(1);
                }
                else
                {
                    SetPersonRotationByPos(0);
                }
            }
            // Horizontal scrolling is enabled only when a row holds more than 4 cards.
            if (iNum > 4)
            {
                GameObject.Find("MatchMainUICanvas").transform
                    .FindChild("MatchBottom")
                    .FindChild("HeroListLeftScroll").GetComponent<UnityEngine.UI.ScrollRect>().horizontal = true;
            }
            else
            {
                GameObject.Find("MatchMainUICanvas").transform
                    .FindChild("MatchBottom")
                    .FindChild("HeroListLeftScroll").GetComponent<UnityEngine.UI.ScrollRect>().horizontal = false;
            }
        }
        else
        {
            goHeroCard.transform.SetParent(heroCardsRight);
            if (Cell.OffsetCoord.x > cellGrid.iColNum / 2)
            {
                if (Cell.OffsetCoord.y > cellGrid.iRowNum / 2)
                {
                    SetPersonRotationByPos(3);
                }
                else
                {
                    SetPersonRotationByPos(4);
                }
            }
            else
            {
                if (Cell.OffsetCoord.y > cellGrid.iRowNum / 2)
                {
                    SetPersonRotationByPos(1);
                }
                else
                {
                    SetPersonRotationByPos(0);
                }
            }
            int iNum = heroCardsRight.childCount;
            heroCardsRight.GetComponent<RectTransform>().sizeDelta =new Vector2(iNum*123-(iNum-1)*30,180);
            if (iNum > 4)
            {
                GameObject.Find("MatchMainUICanvas").transform
                    .FindChild("MatchBottom")
                    .FindChild("HeroListRightScroll").GetComponent<UnityEngine.UI.ScrollRect>().horizontal = true;
            }
            else
            {
                GameObject.Find("MatchMainUICanvas").transform
                    .FindChild("MatchBottom")
                    .FindChild("HeroListRightScroll").GetComponent<UnityEngine.UI.ScrollRect>().horizontal = false;
            }
        }
        // Resets the scale that reparenting into the row may have changed.
        goHeroCard.GetComponent<RectTransform>().localScale = Vector3.one;
        GameObject goUnitMatchCanvas =
                UIManager.GetInstance().AddChild(GameObject.Find("UnitCanvas").transform, EUIType.Match_UnitMatchCanvas);
        unitMatchCanvas = goUnitMatchCanvas.GetComponent<UnitMatchCanvas>();
        goUnitMatchCanvas.GetComponent<UnitMatchCanvas>().unitAdd = this;
        // A null argument makes UpdateHpBar show the current soldier count without any damage
        // animation.
        UpdateHpBar(null);
    }

    /// <summary>
    /// Click on the hero card. While MatchStatus is 0, own cards go to cellGrid.ClickMyUnitCard.
    /// UnitChoose runs only for units with soldiers left, and for own units only when MatchStatus
    /// is 1.
    /// </summary>
    private void CardChoose(object sender, EventArgs e)
    {
        if (cellGrid.MatchStatus == 0 && PlayerNumber == 0)
        {
            cellGrid.ClickMyUnitCard(this);
            SoundManager.GetInstance().PlayChoosePersonSound(this);
        }
        if (unitClass.SoldiersNowNum > 0)
        {
		
            if (PlayerNumber == 0 && cellGrid.MatchStatus == 1 ||
                PlayerNumber > 0)
            {
                UnitChoose();}
		
        }
        
    }

    /// <summary>
    /// Shared selection path for card clicks and clicks on the unit. It does nothing for an enemy
    /// unit whose player is currently acting. During the newcomer guide, only the listed step,
    /// sub-step and unit combinations get through, and any other click returns before UnitClicked
    /// is raised.
    /// </summary>
    private void UnitChoose()
    {
        Transform heroCardsRight =
                            GameObject.Find("MatchMainUICanvas").transform
                                .FindChild("MatchBottom")
                                .FindChild("HeroListRightScroll")
                                .FindChild("Viewport")
                                .FindChild("HeroListRight");
        // PlayerNumber 0 is this side; other numbers are selectable only while it is not their
        // turn.
        if (PlayerNumber == 0 ||
            PlayerNumber > 0 && PlayerNumber != cellGrid.CurrentPlayerNumber)
        {
            if (JudgeIsNewer())
            {
                // Each allowed combination advances the guide with ChangeStepSecond before the
                // click is handled; for example, sub-step 2 with the first guide unit moves on to
                // sub-step 3.
                if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[1])
                {
                    if (iGuideStepSec == 2 &&
                        unitClass.ModelID == AppDelegate.arrGetUnit[0])
                    {
                        MatchMainController matchMainController =
                            GameObject.Find("MatchMainController").GetComponent<MatchMainController>();
                        matchMainController.ChangeStepSecond(3);
                    }
                    else if (iGuideStepSec == 4 && unitClass.ModelID == 500)
                    {
                        MatchMainController matchMainController =
                            GameObject.Find("MatchMainController").GetComponent<MatchMainController>();
                        matchMainController.ChangeStepSecond(5);
                    }
                    else if (iGuideStepSec == 6 &&
                             unitClass.ModelID == AppDelegate.arrGetUnit[0])
                    {
                        MatchMainController matchMainController =
                            GameObject.Find("MatchMainController").GetComponent<MatchMainController>();
                        matchMainController.ChangeStepSecond(7);
                    }
                    else if (iGuideStepSec == 7 &&
                             unitClass.ModelID == 501)
                    {
                        MatchMainController matchMainController =
                            GameObject.Find("MatchMainController").GetComponent<MatchMainController>();
                        matchMainController.ChangeStepSecond(8);
                    }
                    else
                    {
                        return;
                    }
                }
                else if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[2])
                {
                    if (iGuideStepSec == 5 &&
                        unitClass.ModelID == AppDelegate.arrGetUnit[2])
                    {
                        MatchMainController matchMainController =
                            GameObject.Find("MatchMainController").GetComponent<MatchMainController>();
                        // The marker child present on this unit decides which choice the
                        // controller records, and marker 2 wins if both are present.
                        if (transform.FindChild("NewerGuideMatchArr1") != null)
                        {
                            matchMainController.iChoose = 1;
                        }
                        if (transform.FindChild("NewerGuideMatchArr2") != null)
                        {
                            matchMainController.iChoose = 2;
                        }
                        matchMainController.ChangeStepSecond(6);
                    }
                    else if (iGuideStepSec == 8 &&
                             unitClass.ModelID == AppDelegate.arrGetUnit[0])
                    {
                        MatchMainController matchMainController =
                            GameObject.Find("MatchMainController").GetComponent<MatchMainController>();
                        iGuideStepSec = 9;
                        matchMainController.ChangeStepSecond(9);
                    }
                    else if (iGuideStepSec == 12 &&
                             unitClass.ModelID == AppDelegate.arrGetUnit[2])
                    {
                        MatchMainController matchMainController =
                            GameObject.Find("MatchMainController").GetComponent<MatchMainController>();
                        matchMainController.ChangeStepSecond(13);
                    }
                    else if (iGuideStepSec == 13 && unitClass.ModelID == 502)
                    {
                        MatchMainController matchMainController =
                            GameObject.Find("MatchMainController").GetComponent<MatchMainController>();
                        matchMainController.ChangeStepSecond(14);
                    }
                    else if (iGuideStepSec == 15 &&
                             unitClass.ModelID == AppDelegate.arrGetUnit[0])
                    {
                        MatchMainController matchMainController =
                            GameObject.Find("MatchMainController").GetComponent<MatchMainController>();
                        matchMainController.ChangeStepSecond(16);
                    }
                    else if (iGuideStepSec == 16)
                    {
                        // At sub-step 16 the required unit depends on how many enemy cards remain:
                        // model 502 when more than one is left, model 500 when exactly one is.
                        MatchMainController matchMainController =
                            GameObject.Find("MatchMainController").GetComponent<MatchMainController>();
                        if (heroCardsRight.childCount > 1 && unitClass.ModelID == 502)
                        {
                            matchMainController.ChangeStepSecond(17);
                        }
                        else if (heroCardsRight.childCount == 1 && unitClass.ModelID == 500)
                        {
                            matchMainController.ChangeStepSecond(17);
                        }
                        else
                        {
                            return;
                        }
                    }
                    else if (iGuideStepSec == 19)
                    {
                        if (GameObject.Find("NewerGuideDialog1") != null)
                        {
                            Destroy(GameObject.Find("NewerGuideDialog1"));
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[3])
                {
                    if (iGuideStepSec == 5)
                    {
                    }
                    else
                    {
                        return;
                    }
                }
                else if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[4])
                {
                    if (iGuideStepSec == 1 && unitClass.ModelID == 411)
                    {
                        MatchMainController matchMainController =
                            GameObject.Find("MatchMainController").GetComponent<MatchMainController>();
                        matchMainController.ChangeStepSecond(2);
                    }
                    else if (iGuideStepSec == 5 && unitClass.ID ==1)
                    {
                        MatchMainController matchMainController =
                            GameObject.Find("MatchMainController").GetComponent<MatchMainController>();
                        matchMainController.ChangeStepSecond(6);
                    }
                    else
                    {
                        return;
                    }
                }
                else if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[5])
                {
                    if (iGuideStepSec == 2)
                    {
                    }
                    else
                    {
                        return;
                    }
                }

            }
            // Reached by every click that passed the guide checks, or by any allowed click outside
            // the guide.
            if (UnitClicked != null)
            {
                UnitClicked(this, new EventArgs());
            }
            SoundManager.GetInstance().PlayChoosePersonSound(this);
        }
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        UnitChoose();
    }

    /// <summary>
    /// Highlights every cell the unit could reach and then hit: distance up to TotalMovementPoints
    /// + AttackRange, so 3 movement and range 2 give 5. Shown for own units only while MatchStatus
    /// is 0, and for enemy units only outside their turn.
    /// </summary>
    private void ShowAttRange()
    {
        if ((PlayerNumber == 0 && cellGrid.MatchStatus ==0)|| (PlayerNumber != 0 && PlayerNumber != cellGrid.CurrentPlayerNumber))
        {
            arrAttRange = GetCellsByDistance(cellGrid.Cells, TotalMovementPoints + AttackRange);
            if (PlayerNumber == 0)
            {
                cellGrid.ShowCellsBorder(arrAttRange, CellAddBorderType.AttBorderMy);
            }
            else
            {
                cellGrid.ShowCellsBorder(arrAttRange, CellAddBorderType.AttBorder);
            }
        }
    }

    /// <summary>
    /// Uses the same border type as ShowAttRange for this side. The stored list is always dropped,
    /// so a second call does nothing.
    /// </summary>
    private void HidAttRange()
    {
        if (arrAttRange != null && arrAttRange.Count > 0)
        {
            if (PlayerNumber == 0)
            {
                cellGrid.HidCellsBorder(arrAttRange, CellAddBorderType.AttBorderMy);
            }
            else
            {
                cellGrid.HidCellsBorder(arrAttRange, CellAddBorderType.AttBorder);
            }
        }
        arrAttRange = null;
    }

   


    /// <summary>
    /// During the guide the union buff is skipped. Otherwise the buff value is copied into
    /// unitClass only while its end time is later than the server time. Both paths then apply the
    /// game-start part of the passive skill.
    /// </summary>
    public void OnGameStart()
    {
        if (JudgeIsNewer())
        {
            SetPassiveSkillEff(0);
            return;
        }
        if (AppDelegate.unionClassMy.BuffEndTime > GameUtils.GetNowServerTime())
        {
            unitClass.UnionBuffAdd = AppDelegate.unionClassMy.BuffValue;
        }
        SetPassiveSkillEff(0);
    }

    /// <summary>
    /// Only units of the acting player clear their pending and queued actions and get their points
    /// back. Movement includes MovementPointAdd from the passive skill. Buffs are applied to every
    /// unit, whether or not its player is acting.
    /// </summary>
    public virtual void OnTurnStart(byte iNowPlayerNum)
    {
        if (PlayerNumber == iNowPlayerNum)
        {
            unitAttactTo = null;
            unitAlienateTo = null;
            unitWaitAttactTo = null;
            unitWaitAlienateTo = null;
            unitsInSkilldamageRange = null;
            cellsInSkilldamageRange = null;
            cellWaitMoveTo = null;
            listWaitMovePath = null;
            isMoving = false;
            isAttacting = false;
            MovementPoints = TotalMovementPoints + MovementPointAdd;
            ActionPoints = TotalActionPoints;
            if (ActionPoints > 0)
            {
                SetState(new UnitStateMarkedAsFriendly(this));
            }
            else
            {
                SetState(new UnitStateMarkedAsFinished(this));
            }
        }
        Buffs.ForEach(b => b.Apply(this));
    }

    /// <summary>
    /// Zeroing both point counters and the passive counter stops further actions; own units show as
    /// finished and other units return to normal.
    /// </summary>
    public virtual void OnTurnEnd()
    {
        ActionPoints = 0;
        MovementPoints = 0;
        iSkillPassiveUseNum = 0;
        if (PlayerNumber == 0)
        {
            SetState(new UnitStateMarkedAsFinished(this));
        }
        else
        {
            SetState(new UnitStateNormal(this));
        }
    }

    /// <summary>
    /// Expired buffs, Duration 0 or below, are undone and removed before the others count down. A
    /// buff with Duration 2 lasts through two calls and is undone on the third. Every remaining
    /// buff then gets Status 1.
    /// </summary>
    public void EndMatchTurn()
    {
        Buffs.FindAll(b => b.Duration <= 0).ForEach(b => b.Undo(this));
        Buffs.RemoveAll(b => b.Duration <= 0);
        Buffs.ForEach(b => b.Duration = b.Duration - 1);
        Buffs.ForEach(b => b.Status = 1);
    }

    /// <summary>
    /// Clearing Cell first restores the cell's materials. Then the soldier models, the unit canvas,
    /// the unit itself and the hero card's parent object are destroyed.
    /// </summary>
    protected virtual void OnDestroyed()
    {
        Cell = null;
        foreach (var transform in listTfPerson)
        {
            if (transform != null)
            {
                UnityEngine.Object.Destroy(transform.gameObject);
            }
        }
        UnityEngine.Object.Destroy(unitMatchCanvas.gameObject);
        UnityEngine.Object.Destroy(gameObject);
        UnityEngine.Object.Destroy(heroCard.transform.parent.gameObject);
    }

    /// <summary>
    /// Frees the cell marker before releasing the cell; the hero card object is destroyed only when
    /// a card exists.
    /// </summary>
    public virtual void DeleteFromMap()
    {
        Cell.iTakenUnit = -1;
        Cell = null;
        if (heroCard != null)
        {
            UnityEngine.Object.Destroy(heroCard.tfTransform.gameObject);
        }
        UnityEngine.Object.Destroy(unitMatchCanvas.gameObject);
        foreach (var transform in listTfPerson)
        {
            UnityEngine.Object.Destroy(transform.gameObject);
        }
        UnityEngine.Object.Destroy(gameObject);
    }

    /// <summary>
    /// Selecting also marks the card as chosen and draws the reach area.
    /// </summary>
    public virtual void OnUnitSelected(bool blnEff = true)
    {
        SetState(new UnitStateMarkedAsSelected(this, blnEff));
        heroCard.ChooseStatus = 1;
        ShowAttRange();
    }

    public virtual void OnUnitDeselected()
    {
        // Deselecting returns to the friendly look while action points remain, otherwise to
        // finished, and removes the reach highlight.
        if (ActionPoints > 0)
        {
            SetState(new UnitStateMarkedAsFriendly(this));
        }
        else
        {
            SetState(new UnitStateMarkedAsFinished(this));
        }
        heroCard.ChooseStatus = 0;
        HidAttRange();
    }


    /// <summary>
    /// Decides whether other can be hit from sourceCell, checked in order: line blockers for melee
    /// units, the tower rule, then distance against the effective range.
    /// </summary>
    public virtual bool IsUnitAttackable(Unit other, Cell sourceCell, SkillClass skillClass)
    {
        // Range starts at AttackRange and a skill's AttRange overrides it. If the source cell adds
        // range and the unit is ranged, the range becomes AttackRange + AddAttRange, replacing the
        // skill range; range 2 on a +1 cell gives 3.
        int iAttRange = AttackRange;
        if (skillClass != null && skillClass.ModelClass.AttRange > 0)
        {
            iAttRange = skillClass.ModelClass.AttRange;
        }
        if (sourceCell.cellAddModelClass != null && unitClass.AttackRange > 1 &&
            sourceCell.cellAddModelClass.AddAttRange > 0)
        {
            iAttRange = AttackRange + sourceCell.cellAddModelClass.AddAttRange;
            
        }
        // Melee units, base range below 2, cannot hit the neighbour on any side of sourceCell
        // whose boundary type is 1.
        if (unitClass.AttackRange < 2)
        {
            for (byte i = 0; i < sourceCell.arrboundType.Length; i++)
            {
                if (sourceCell.arrboundType[i] == 1)
                {
                    Vector2 v2OwnCell = sourceCell.GetOneGetNeighboursByPos(i);
                    if (other.Cell.OffsetCoord.x == v2OwnCell.x)
                    {
                        if (other.Cell.OffsetCoord.y == v2OwnCell.y)
                        {
                            return false;
                        }
                    }
                }
            }
        }

        // A melee attacker against a unit on a tower must stand on the tower's neighbour at the
        // first side with boundary type 0. If no side has type 0, pos stays 255 and this check is
        // skipped.
        if (other.Cell.cellAddType == CellsAddType.Tower && unitClass.AttackRange == 1)
        {
            byte pos = 255;
            for (byte i = 0; i < other.Cell.arrboundType.Length; i++)
            {
                if (other.Cell.arrboundType[i] == 0)
                {
                    pos = i;
                    break;
                }
            }
            if (pos < 6)
            {
                Vector2 v2TowerCell = other.Cell.GetOneGetNeighboursByPos(pos);
                if (!(sourceCell.OffsetCoord.x == v2TowerCell.x && sourceCell.OffsetCoord.y == v2TowerCell.y))
                {
                    return false;
                }
            }
        }

        if (sourceCell.GetDistance(other.Cell) <= iAttRange)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Plain attack request. Each rejection clears cellGrid.unitFightingNow so the next queued unit
    /// is not blocked. isAttacting is set, and the request goes out, only when SendAttact has a
    /// handler.
    /// </summary>
    public virtual void DealDamage(Unit other)
    {
        if (isMoving || isAttacting)
        {
            cellGrid.unitFightingNow = null;
            return;
        }
        if (ActionPoints == 0)
        {
            cellGrid.unitFightingNow = null;
            return;
        }
        if (!IsUnitAttackable(other, Cell, skillChoose))
        {
            cellGrid.unitFightingNow = null;
            return;
        }
        if (SendAttact != null)
        {
            isAttacting = true;
            var unitsAttackTo = new List<Unit>();
            unitsAttackTo.Add(other);
            if (skillChoose != null)
            {
                // The chosen skill's id is sent, or 10000 for a plain attack.
                SendAttact(this,
                    new SendAttactEventArgs(this, unitsAttackTo, skillChoose.ModelID));
            }
            else
            {
                SendAttact(this,
                    new SendAttactEventArgs(this, unitsAttackTo, 10000));
            }
        }
    }

    /// <summary>
    /// Skill attack request with the same guards as DealDamage, plus a chosen skill is required.
    /// </summary>
    public virtual void DealSkillDamage(List<Unit> others, List<Cell> cells = null, Unit unitAlienate = null)
    {
        if (isMoving || isAttacting)
        {
            cellGrid.unitFightingNow = null;
            return;
        }
        if (ActionPoints == 0)
        {
            cellGrid.unitFightingNow = null;
            return;
        }
        if (skillChoose == null)
        {
            cellGrid.unitFightingNow = null;
            return;
        }
        if (SendAttact != null)
        {
            isAttacting = true;
            var unitsAttackTo = new List<Unit>();
            var unitsAttackToMy = new List<Unit>();
            // Skills with DamageDel above 0 send every listed unit as a target, whatever its side.
            // Other skills split the list into enemies and own-side units.
            if (skillChoose.ModelClass.DamageDel >0)
            {
                foreach (var VARIABLE in others)
                {
                    unitsAttackTo.Add(VARIABLE);
                }
            }
            else
            {
                foreach (var VARIABLE in others)
                {
                    if (VARIABLE.PlayerNumber == PlayerNumber)
                    {
                        unitsAttackToMy.Add(VARIABLE);
                    }
                    else
                    {
                        unitsAttackTo.Add(VARIABLE);
                    }
                }
            }
            // Some skills also move a unit. For IsChange 2 or 4 the cell just beyond the first
            // target, seen from this unit, is used if it is empty. For range type 2 with IsChange
            // 3 the last cell of the list is used. The cell goes out as "x,y", or as an empty
            // string.
            Cell cellMove = null;
            if (skillChoose.ModelClass.IsChange == 2 || skillChoose.ModelClass.IsChange == 4)
            {
                if (others != null && others.Count > 0)
                {
                    int iPos = Cell.GetPosByNeighbours(others.ElementAt(0).Cell);
                    List<Cell> listCell = others.ElementAt(0).Cell.GetCellsByDir(cellGrid.Cells, 1, iPos, 0,
                        skillChoose.ModelClass.IsChange);
                    if (listCell!=null && listCell.Count>0 && listCell.ElementAt(0).iTakenUnit == -1)
                    {
                        cellMove = listCell.ElementAt(0);
                    }
                }
            }
            else if (skillChoose.ModelClass.DamageRangeType == 2 && skillChoose.ModelClass.IsChange == 3)
            {
                cellMove = cells.Last();
            }
            string strCellMovePos = string.Empty;
            if (cellMove != null)
            {
                strCellMovePos = cellMove.OffsetCoord.x + "," + cellMove.OffsetCoord.y;
            }
            // Clears the enemy attack borders on all cells before sending.
            cellGrid.HidCellsBorder(cellGrid.Cells, CellAddBorderType.AttBorder);
            SendAttact(this, new SendAttactEventArgs(this, unitsAttackTo, skillChoose.ModelID, cells, unitsAttackToMy, strCellMovePos, unitAlienate));
        }
    }

    /// <summary>
    /// Running out of action points also removes all movement and marks the unit finished.
    /// </summary>
    public virtual void DelActionPoints()
    {
        ActionPoints--;
        if (ActionPoints <= 0)
        {
            MovementPoints = 0;
            SetState(new UnitStateMarkedAsFinished(this));
        }
    }

    /// <summary>
    /// Carries out an attack. It resets the per-attack flags and the pending counter, stores the
    /// targets for the later callbacks, spends an action point, and turns toward the first target
    /// or else the first target cell. Skills that play a staged effect start a coroutine that calls
    /// AttactOk later; otherwise AttactOk runs at the end.
    /// </summary>
    public virtual void Attact(Dictionary<uint, Unit> dicAttTo,Dictionary<uint, Unit> dicAttToMy = null,List<Cell> arrSendAttTo = null)
    {
        blnPlayAttSound = false;
        blnPlayAttEff = false;
        blnPlayDefSound = false;
        blnPlayDefEff = false;
        iAttactArmyNum = 0; 
        // A local variable, so the field of the same name used by MoveWithAtt is not touched here.
        Unit unitAttactTo = null;
        if (dicAttTo != null && dicAttTo.Count > 0)
        {
            unitAttactTo = dicAttTo.ElementAt(0).Value;
        }
        bool blnBeautyStep = false;
        dicUnitAttBackTo = dicAttTo;
        dicMyUnitAttBackTo = dicAttToMy;
        arrSendCellAttTo = arrSendAttTo;
        DelActionPoints();
        if (unitAttactTo!=null)
        {
            Vector3 vec3Des = unitAttactTo.Cell.transform.localPosition - Cell.transform.localPosition;
            // Angle from the attacker's cell to the target's cell in degrees; an offset of (1, 1)
            // gives 45°, which SetPersonRotation turns into 15°.
            float fltRot = (float)(Mathf.Atan2(vec3Des.y, vec3Des.x) * 180 / Math.PI);
            SetPersonRotation(fltRot);
        }
        else
        {
            if (arrSendAttTo!= null && arrSendAttTo.Count > 0 && Cell != null)
            {
                Vector3 vec3Des = arrSendAttTo[0].transform.localPosition - Cell.transform.localPosition;
                float fltRot = (float)(Mathf.Atan2(vec3Des.y, vec3Des.x) * 180 / Math.PI);
                SetPersonRotation(fltRot);
            }
        }
        if (skillChoose != null)
        {
            // Each use of a skill costs one of its plays.
            skillChoose.PlayNum--;
            unitMatchCanvas.ShowSkill(skillChoose);
            if (skillChoose.ModelID == 10103)
            {
                StartCoroutine(ShowHuZhaoEff(skillChoose.ModelClass));
            }
            // Skills 10401 and 10303 and the IsChange cases call AttactOk from their coroutine
            // after the effect, so blnBeautyStep stops the direct call below. For IsChange 2 and 4
            // that happens only when the cell beyond the target is empty.
            if (skillChoose.ModelID == 10401)
            {
                blnBeautyStep = true;
                StartCoroutine(ShowDaHuoQiuEff(1,null,0));
            }
            else if (skillChoose.ModelID == 10303)
            {
                blnPlayAttEff = true;
                blnBeautyStep = true;
                StartCoroutine(ShowGongYaoJiEff());
            }
            else if (skillChoose.ModelClass.AttWithShowEff == 1)
            {
                AnimDoShowSkillAttEff();
            }
            else if (skillChoose.ModelClass.IsChange == 1)
            {
                if (unitAttactTo != null)
                {
                    blnBeautyStep = true;
                    StartCoroutine(ChangeUnitPos(unitAttactTo, 1));
                }
            }
            else if (skillChoose.ModelClass.IsChange == 2)
            {
                if (unitAttactTo != null)
                {
                    int iPos = Cell.GetPosByNeighbours(unitAttactTo.Cell);
                    List<Cell> listCell = unitAttactTo.Cell.GetCellsByDir(cellGrid.Cells, 1, iPos, 0,
                        skillChoose.ModelClass.IsChange);
                    if (listCell != null && listCell.Count > 0 && listCell.ElementAt(0).iTakenUnit == -1)
                    {
                        blnBeautyStep = true;
                        StartCoroutine(ChangeUnitPos(unitAttactTo, 2,listCell.ElementAt(0)));
                    }
                }
            }
            else if (skillChoose.ModelClass.IsChange == 3)
            {
                if (arrSendAttTo != null && arrSendAttTo.Count > 0)
                {
                    blnBeautyStep = true;
                    Cell cellMove = arrSendAttTo.Last();
                    StartCoroutine(ChangeUnitPos(null, 3, cellMove));
                }
            }
            else if (skillChoose.ModelClass.IsChange == 4)
            {
                if (unitAttactTo != null)
                {
                    int iPos = Cell.GetPosByNeighbours(unitAttactTo.Cell);
                    List<Cell> listCell = unitAttactTo.Cell.GetCellsByDir(cellGrid.Cells, 1, iPos, 0,
                        skillChoose.ModelClass.IsChange);
                    if (listCell != null && listCell.Count > 0 && listCell.ElementAt(0).iTakenUnit == -1)
                    {
                        blnBeautyStep = true;
                        StartCoroutine(ChangeUnitPos(unitAttactTo, 4, listCell.ElementAt(0)));
                    }
                }
            }
            // Skills with SelfNextMove put a NextTurnMoveBuff on the attacker itself.
            if (skillChoose.ModelClass.SelfNextMove > 0)
            {
                NextTurnMoveBuff nextTurnMoveBuff = new NextTurnMoveBuff(skillChoose.ModelClass.NoMoveNum,skillChoose.ModelClass.NoMoveTowTurn,skillChoose.ModelClass.SelfNextMove);
                Buffs.Add(nextTurnMoveBuff);
            }
        }
        if (!blnBeautyStep)
        {
            AttactOk();
        }
    }
    
    /// <summary>
    /// Effect for skill 10401 in two steps. Step 1 spawns the effect on this unit's cell and
    /// triggers the attack after 1 second. Step 2 flies the same effect to the target over 0.3
    /// seconds and swaps its child objects, so step 1 must have run first.
    /// </summary>
    IEnumerator ShowDaHuoQiuEff(int iStep,Transform tfEffAdd = null,int iCellHeight = 0)
    {
        if (iStep == 1)
        {
            goEffDaHuoQiu = UIManager.GetInstance().AddParticleByName(skillChoose.ModelClass.ParticleAtt, transform.parent);
            goEffDaHuoQiu.transform.localPosition = Cell.transform.localPosition;
            yield return new WaitForSeconds(1f);
            AttactOk();
        }
        else if (iStep == 2)
        {
            // Offset along z by 3 minus the target height in cells, so taller cells bring the
            // effect nearer.
            goEffDaHuoQiu.transform.DOLocalMove(
                tfEffAdd.localPosition + new Vector3(0, 0, 3)+new Vector3(0, 0, -1*iCellHeight), 0.3f);
            yield return new WaitForSeconds(0.1f);
            goEffDaHuoQiu.transform.FindChild("DaHuoQiu").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.2f);
            goEffDaHuoQiu.transform.FindChild("DaHuoQiu_Pre").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The attack is triggered 0.6 seconds in. After 0.3 seconds more the effect's inner object
    /// moves 22 units down over 0.5 seconds, and then it is destroyed.
    /// </summary>
    IEnumerator ShowGongYaoJiEff()
    {
        GameObject goEffGongYaoJi = UIManager.GetInstance().AddParticleByName(skillChoose.ModelClass.ParticleAtt, listTfPerson[0]);
        yield return new WaitForSeconds(0.6f);
        AttactOk();
        yield return new WaitForSeconds(0.3f);
        goEffGongYaoJi.transform.FindChild("Skill_Particle/GongYaoJi").DOLocalMove(
            goEffGongYaoJi.transform.localPosition + new Vector3(0, -22, 0), 0.5f);
        yield return new WaitForSeconds(0.5f);
        Destroy(goEffGongYaoJi);
        goEffGongYaoJi = null;
    }

    /// <summary>
    /// Moves units for position-changing skills. Type 1 swaps places with other. Type 2 triggers
    /// the attack and then moves this unit to cellEnd. Type 3 moves to cellEnd and then triggers
    /// the attack. Type 4 attacks, then moves into other's cell while other is pushed into cellEnd.
    /// </summary>
    IEnumerator ChangeUnitPos(Unit other, int iChangeType, Cell cellEnd = null)
    {
        if (iChangeType == 1)
        {
            SoundManager.MoveSoundBegin(unitClass.UnitType,unitClass.ModelClass.Gender);
            var vec3Des = Cell.transform.localPosition - other.Cell.transform.localPosition;
            var fltRot = (float)(Mathf.Atan2(vec3Des.y, vec3Des.x) * 180 / Math.PI);
            other.SetPersonRotation(fltRot);
            // Occupancy markers swap first, so the grid sees the new layout while the 0.2 second
            // tweens play.
            int iTokenOther = other.Cell.iTakenUnit;
            var cellOther = other.Cell;
            cellOther.iTakenUnit = Cell.iTakenUnit;
            Cell.iTakenUnit = iTokenOther;
            Vector3 vec3Pos = Cell.transform.localPosition;
            Vector3 vec3Rot = listTfPerson[0].transform.localEulerAngles;
            foreach (var transform in listTfPerson)
            {
                transform.DOLocalMove(other.Cell.transform.localPosition, 0.2f);
            }
            transform.DOLocalMove(other.Cell.transform.localPosition, 0.2f);

            foreach (var transform in other.listTfPerson)
            {
                transform.DOLocalMove(vec3Pos, 0.2f);
            }
            other.transform.DOLocalMove(vec3Pos, 0.2f);
            yield return new WaitForSeconds(0.2f);
            // After the swap, this unit's models take the facing of the other unit's front model,
            // and the other unit takes this unit's facing captured before the move.
            foreach (var transform in listTfPerson)
            {
                transform.localEulerAngles = other.listTfPerson[0].localEulerAngles;
            }
            // Clearing Cell first makes this unit leave cellPre before other enters it, and other
            // leave its old cell before this unit enters it. Each cell's materials go through one
            // release and one mark.
            var cellPre = Cell;
            Cell = null;
            other.Cell = cellPre;
            Cell = cellOther;
            other.SetPassiveSkillEff(1);
            foreach (var transform in other.listTfPerson)
            {
                transform.localEulerAngles = vec3Rot;
            }
            AttactOk();
            SoundManager.MoveSoundEnd(unitClass.UnitType,unitClass.ModelClass.Gender);
        }
        else if (iChangeType == 2)
        {
            // The attack is triggered before the move, so the hit and the 0.4 second move overlap.
            AttactOk();
            if (cellEnd != null)
            {
                if (goEffHuZhao == null)
                {
                    goEffHuZhao = UIManager.GetInstance().AddParticle(ParticlePathName.Particles_Match_HuZhao,
                    listTfPerson[0]);
                }
                SoundManager.MoveSoundBegin(unitClass.UnitType,unitClass.ModelClass.Gender);
                // The marker moves to cellEnd before the tween, and Cell is reassigned only after
                // the 0.4 seconds.
                cellEnd.iTakenUnit = Cell.iTakenUnit;
                Cell.iTakenUnit = -1;
                foreach (var transform in listTfPerson)
                {
                    transform.DOLocalMove(cellEnd.transform.localPosition, 0.4f);
                }
                transform.DOLocalMove(cellEnd.transform.localPosition, 0.4f);
                yield return new WaitForSeconds(0.4f);
                Cell = cellEnd;
                Destroy(goEffHuZhao);
                goEffHuZhao = null;
                yield return new WaitForSeconds(1);
                SoundManager.MoveSoundEnd(unitClass.UnitType,unitClass.ModelClass.Gender);
            }
        }
        else if (iChangeType == 3)
        {
            if (cellEnd != null)
            {
                if (goEffHuZhao == null)
                {
                    goEffHuZhao = UIManager.GetInstance().AddParticle(ParticlePathName.Particles_Match_HuZhao,
                        listTfPerson[0]);
                }
                SoundManager.MoveSoundBegin(unitClass.UnitType,unitClass.ModelClass.Gender);
                cellEnd.iTakenUnit = Cell.iTakenUnit;
                Cell.iTakenUnit = -1;
                AnimDoShowSkillAttEff();
                foreach (var transform in listTfPerson)
                {
                    transform.DOLocalMove(cellEnd.transform.localPosition, 0.4f);
                }
                transform.DOLocalMove(cellEnd.transform.localPosition, 0.4f);
                yield return new WaitForSeconds(0.4f);
                Cell = cellEnd;
                SoundManager.MoveSoundEnd(unitClass.UnitType,unitClass.ModelClass.Gender);
                Destroy(goEffHuZhao);
                goEffHuZhao = null;
                yield return new WaitForSeconds(1);
             
            }
            // Runs after about 1.4 seconds of movement, or at once when no cell was given.
            AttactOk();
        }
        else if (iChangeType == 4)
        {
            // At this guide step, unit model 402 using skill 10201 plays animation status 6
            // instead of the normal attack.
            if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[6] && unitClass.ModelID == 402 &&
                skillChoose.ModelID == 10201)
            {
                ChangeAnimator(6);
            }
            else
            {
                AttactOk();
            }
            AnimDoShowSkillAttEff();
            yield return new WaitForSeconds(1);
            if (cellEnd != null)
            {
                if (goEffHuZhao == null)
                {
                    goEffHuZhao = UIManager.GetInstance().AddParticle(ParticlePathName.Particles_Match_HuZhao,
                        listTfPerson[0]);
                }
                SoundManager.MoveSoundBegin(unitClass.UnitType,unitClass.ModelClass.Gender);
                // Markers shift along the chain: cellEnd gets other's marker, other's cell gets
                // this unit's marker, and this unit's old cell becomes empty.
                var cellOther = other.Cell;
                cellEnd.iTakenUnit = cellOther.iTakenUnit;
                cellOther.iTakenUnit = Cell.iTakenUnit;
                Cell.iTakenUnit = -1;
                foreach (var transform in listTfPerson)
                {
                    transform.DOLocalMove(other.Cell.transform.localPosition, 0.2f);
                }
                transform.DOLocalMove(other.Cell.transform.localPosition, 0.2f);
                foreach (var transform in other.listTfPerson)
                {
                    transform.DOLocalMove(cellEnd.transform.localPosition, 0.2f);
                }
                other.transform.DOLocalMove(cellEnd.transform.localPosition, 0.2f);
                yield return new WaitForSeconds(0.2f);
                 other.Cell = cellEnd;
                 other.SetPassiveSkillEff(1);
                Cell = cellOther;
                SoundManager.MoveSoundEnd(unitClass.UnitType,unitClass.ModelClass.Gender);
                 Destroy(goEffHuZhao);
                 goEffHuZhao = null;
            }
            yield return new WaitForSeconds(1);
        }
      
    }
    /// <summary>
    /// Marks the targets and starts the attack animation: the skill's Attanim, or status 2 for a
    /// plain attack.
    /// </summary>
    private void AttactOk()
    {
        MarkAsAttacking(dicUnitAttBackTo);
        if (skillChoose != null)
        {
            ChangeAnimator(skillChoose.ModelClass.Attanim);
        }
        else
        {
            ChangeAnimator(2);
        }
    }

    public void AttactFalse()
    {
        isAttacting = false;
    }
    /// <summary>
    /// Applies one hit, heal or self-effect to this unit. When this unit is its own target, only
    /// the numbers are applied and the method returns before any buffs. Otherwise heals and
    /// zero-damage results finish the attacker at once. Real damage shows effects and the hurt
    /// panel and plays the hit or death animation, whose end callback reports back.
    /// </summary>
    public virtual void Defend(Unit other, bool blnMain = false)
    {
        blnPlayDefSound = false;
        blnPlayDefEff = false;
        unitAttactBy = other;
        if (other.Equals(this))
        {
            // Self-target: a self-buff skill (category 0, AttSoldier 2) finishes the attacker
            // directly. Otherwise this unit, being the attacker, counts its own response off here.
            ChangeUnitNum(defedValueClass);
            if (unitAttactBy.skillChoose != null && unitAttactBy.skillChoose.ModelClass.AttCategory == 0 &&
                unitAttactBy.skillChoose.ModelClass.AttSoldier == 2)
            {
                unitAttactBy.InvokeAttacted();
            }
            else
            {
                iAttactArmyNum--;
                if (defedValueClass.UnitNowNum <= 0)
                {
                    UnitDead();
                }
                else
                {
                    if (skillChoose != null)
                    {
                        // A category 2 skill that takes soldiers from a friend returns without a
                        // hit animation.
                        if (skillChoose.ModelClass.AttCategory == 2 && skillChoose.ModelClass.DelNumToFriend > 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        ChangeAnimator(3);
                    }
                }
            }
            return;
        }
        else
        {
            // Friendly heal: the effect plays and the attacker is told at once, because no hit
            // animation follows.
            if (unitAttactBy.skillChoose != null && unitAttactBy.skillChoose.ModelClass.AttCategory == 2 &&
            unitAttactBy.skillChoose.ModelClass.AddNumToFriend > 0)
            {
                ShowDefendedEff(blnMain);
                ChangeUnitNum(defedValueClass);
                unitAttactBy.InvokeAttacted();
            }
            else if (defedValueClass != null &&
                     (defedValueClass.UnitRecoveryNum > 0 || defedValueClass.AttAllHurt == 0))
            {
                ChangeUnitNum(defedValueClass);
                unitAttactBy.InvokeAttacted();
            }
            else
            {
                ShowDefendedEff(blnMain);
                if (skillPassive != null)
                {
                    ShowSkillPassiveEff();
                }
                if (defedValueClass != null)
                {
                    ChangeUnitNum(defedValueClass);
                    // The breakdown for the panel is built by the attacker's data from the base
                    // hurt and crit sent in defedValueClass; the total shown is the sent total
                    // hurt.
                    HurtValueClass hurtValueClass = other.unitClass.GetHurtValueClassByPara(other, this, defedValueClass.AttBaseHurt, defedValueClass.CritValue);
                    hurtValueClass.iAllHurt = defedValueClass.AttAllHurt;
                    StartCoroutine(ShowHurtPanel(hurtValueClass, unitAttactBy));
                    if (defedValueClass.UnitNowNum <= 0)
                    {
                        UnitDead();
                    }
                    else
                    {
                        ChangeAnimator(3);
                    }
                }
                else
                {
                    ChangeAnimator(3);
                }
            }
        }
        // Skill side effects reach only targets that survive. Defence changes are applied at once
        // and kept in Buffs, so EndMatchTurn can undo them when they expire.
        if (defedValueClass!=null && defedValueClass.UnitNowNum >0 && unitAttactBy.skillChoose !=null)
        {
            if (unitAttactBy.skillChoose.ModelClass.TargetNextMoveStatus > 0)
            {
                NextTurnMoveBuff nextTurnMoveBuff = new NextTurnMoveBuff(unitAttactBy.skillChoose.ModelClass.NoMoveNum, unitAttactBy.skillChoose.ModelClass.NoMoveTowTurn, unitAttactBy.skillChoose.ModelClass.TargetNextMoveStatus);
                Buffs.Add(nextTurnMoveBuff);
            }
            if (unitAttactBy.skillChoose.ModelClass.MagDefDelRate > 0 || unitAttactBy.skillChoose.ModelClass.PhyDefDelRate > 0)
            {
                // Reduction rates are negated so one DefenceBuff type covers both lowering and
                // raising defence.
                DefenceBuff defence = new DefenceBuff(this, unitAttactBy.skillChoose.ModelClass.BuffTurn, -unitAttactBy.skillChoose.ModelClass.MagDefDelRate, -unitAttactBy.skillChoose.ModelClass.PhyDefDelRate);
                defence.Apply(this);
                Buffs.Add(defence);
            }
            if (unitAttactBy.skillChoose.ModelClass.MagDefAddRate > 0 || unitAttactBy.skillChoose.ModelClass.PhyDefAddRate > 0)
            {
                DefenceBuff defence = new DefenceBuff(this, unitAttactBy.skillChoose.ModelClass.BuffTurn, unitAttactBy.skillChoose.ModelClass.MagDefAddRate, unitAttactBy.skillChoose.ModelClass.PhyDefAddRate);
                defence.Apply(this);
                Buffs.Add(defence);
            }
        }
    }
    /// <summary>
    /// Applies a new soldier count. Soldier models are removed from the back while the count is no
    /// longer above their threshold. With 3 models, a drop to 50 removes model 2 (50 ≤ 80) and
    /// keeps model 1 (50 &gt; 20). A count of 0 or less removes none here.
    /// </summary>
    private void ChangeUnitNum(MatchAttactValueClass defedValue)
    {
        UpdateHpBar(defedValue);
        unitClass.SetSolidierNowNum(defedValue.UnitNowNum);
        heroCard.changeNum(unitClass);
        if (defedValue.UnitNowNum > 0)
        {
            for (int i = listTfPerson.Count-1; i >=0; i--)
            {
                if (defedValue.UnitNowNum > arrModelUnitNum[i])
                {
                    break;
                }
                iModelUnitNum--;
                // Only that model's animator gets the death status; the model leaves the list
                // right away but its object stays until its own cleanup.
                ChangeAnimator(4, arrAnimPerson[i]);
                listTfPerson.RemoveAt(i);
            }
        }
    }
    /// <summary>
    /// Removes the unit from the grid's list and its passive cell effects, frees the cell, then
    /// plays the death animation on all models.
    /// </summary>
    private void UnitDead()
    {
        blnDead = true;
        cellGrid.Units.Remove(this);
        RemovePassiveSkillEff();
        Cell.iTakenUnit = -1;
        ChangeAnimator(4);
    }
    /// <summary>
    /// Sets a new soldier count and HP as if a hit had reported them. The heal particle and sound
    /// play only when the count rises and blnAnim is true. Convert.ToInt16 throws OverflowException
    /// above 32767.
    /// </summary>
    public void ChangeSolidNumWithRecoverAnim(int iNum,int iHp, bool blnAnim = true)
    {
        int iNumUp = iNum - unitClass.SoldiersNowNum;
        if (blnAnim)
        {
            if (iNumUp > 0)
            {
                UIManager.GetInstance().AddParticleByName("Skill_ZhiLiao", transform);
                AudioController.Play("Skill_HuiFu");
            }
        }
        MatchAttactValueClass defedValueClass = new MatchAttactValueClass();
        defedValueClass.UnitNowNum = Convert.ToInt16(iNum);
        defedValueClass.HpNow = iHp;
        ChangeUnitNum(defedValueClass);
    }
    /// <summary>
    /// Called when the attack lands. It plays the skill or weapon effect, then asks each target to
    /// defend, counting every Defend in iAttactArmyNum. If no target needs a response,
    /// InvokeAttacted finishes the attack at once.
    /// </summary>
    public void AnimDoShootBack()
    {
        ChangeAnimator(0);
        bool blnEffPlay = false;
        if (skillChoose != null)
        {
            int iCellMaxHeight = 0;
            // Skill 10401 aims its effect at the first target cell, lifted by the tallest target
            // cell.
            if (skillChoose.ModelID == 10401 && arrSendCellAttTo != null && arrSendCellAttTo.Count>0)
            {
                for (int i = 0; i < arrSendCellAttTo.Count; i++)
                {
                    if (iCellMaxHeight < arrSendCellAttTo[i].iCellHeight)
                    {
                        iCellMaxHeight = arrSendCellAttTo[i].iCellHeight;
                    }
                }
                blnEffPlay = AnimDoShowSkillAttEff(0, arrSendCellAttTo[0].transform, iCellMaxHeight);
                
            }
            else if (skillChoose.ModelClass.CellChangeType > 0 && arrSendCellAttTo != null && arrSendCellAttTo.Count > 0)
            {
                // For cell-changing skills, every cell that accepts the change gets a
                // CellChangeTypeBuff that is applied now and kept on this unit, so the change
                // expires with the buff.
                for (int i = 0; i < arrSendCellAttTo.Count; i++)
                {
                    if (arrSendCellAttTo[i].AddChangeCellTypeSkillEff(this))
                    {
                        if (iCellMaxHeight < arrSendCellAttTo[i].iCellHeight)
                        {
                            iCellMaxHeight = arrSendCellAttTo[i].iCellHeight;
                        }
                        CellChangeTypeBuff cellChangeTypeBuff = new CellChangeTypeBuff(skillChoose.ModelClass.BuffTurn,(CellsAddType)skillChoose.ModelClass.CellChangeType,arrSendCellAttTo[i],skillChoose.ModelClass);
                        cellChangeTypeBuff.Apply(this);
                        Buffs.Add(cellChangeTypeBuff);
                    }
                }
                blnEffPlay = AnimDoShowSkillAttEff(0,arrSendCellAttTo[0].transform, iCellMaxHeight);
            }
            else
            {
                blnEffPlay = AnimDoShowSkillAttEff();
            }
            
        }
            
        bool blnHaveOtherStep = false;
        // AttSoldier 5 with at least two targets: the first target is made to attack the second,
        // and this unit finishes only when that attack does.
        if (skillChoose != null  && skillChoose.ModelClass.AttSoldier == 5)
        {
            Unit unitFrom = null;
            Unit unitTo = null;
            if (dicUnitAttBackTo.Count > 1)
            {
                int ix = 0;
                foreach (var item in dicUnitAttBackTo)
                {
                    if (ix == 0)
                    {
                        unitFrom = item.Value;
                    }
                    else if (ix == 1)
                    {
                        unitTo = item.Value;
                    }
                    ix++;
                }
                blnHaveOtherStep = true;
                StartCoroutine(DoAlienateSkill(unitFrom, unitTo));
            }
           
        }
        else if (dicUnitAttBackTo != null && dicUnitAttBackTo.Count > 0 ||
                 dicMyUnitAttBackTo != null && dicMyUnitAttBackTo.Count > 0)
        {
            if (dicUnitAttBackTo != null && dicUnitAttBackTo.Count > 0)
            {
                bool blnFirstBack = true;
                foreach (var item in dicUnitAttBackTo)
                {
                    // Units of arms 50 making a plain attack launch one projectile at the first
                    // target, and the flag stops it from repeating for the rest.
                    if (!blnEffPlay)
                    {
                        if (unitClass.ModelClass.Arms == 50 && skillChoose == null)
                        {
                            SetPersonModelEff(ParticlePathName.Particles_GongJi_Shan, item.Value.transform, 0, 0);
                            AudioController.Play("GongJi_Shan");
                            blnEffPlay = true;
                        }
                    }
                    // Damage range type 6 makes every listed enemy defend. Otherwise only targets
                    // with hurt or recovery to show respond, and the first of them is the main
                    // target for effects shown once.
                    if (skillChoose != null && skillChoose.ModelClass.DamageRangeType == 6)
                    {
                        iAttactArmyNum ++;
                        item.Value.Defend(this);
                        blnHaveOtherStep = true;
                    }
                    else
                    {
                        if (item.Value.defedValueClass!=null && (item.Value.defedValueClass.AttAllHurt > 0 || item.Value.defedValueClass.UnitRecoveryNum > 0))
                        {
                            iAttactArmyNum ++;
                            item.Value.Defend(this, blnFirstBack);
                            blnFirstBack = false;
                            blnHaveOtherStep = true;
                        }
                    }
                }
            }
            if (dicMyUnitAttBackTo != null && dicMyUnitAttBackTo.Count > 0)
            {
                foreach (var item in dicMyUnitAttBackTo)
                {
                    if (!blnEffPlay)
                    {
                        if (unitClass.ModelClass.Arms == 50 && skillChoose == null)
                        {
                            SetPersonModelEff(ParticlePathName.Particles_GongJi_Shan, item.Value.transform, 0, 0);
                            AudioController.Play("GongJi_Shan");
                            blnEffPlay = true;
                        }
                    }
                    // Friendly targets respond when the skill adds soldiers to friends, or when
                    // they have hurt or recovery to show.
                    if (skillChoose != null && skillChoose.ModelClass.AddNumToFriend > 0)
                    {
                        iAttactArmyNum ++;
                        item.Value.Defend(this);
                        blnHaveOtherStep = true;
                    }
                    else
                    {
                        if (item.Value.defedValueClass!=null && (item.Value.defedValueClass.AttAllHurt > 0 || item.Value.defedValueClass.UnitRecoveryNum > 0))
                        {
                            iAttactArmyNum ++;
                            item.Value.Defend(this);
                            blnHaveOtherStep = true;
                        }
                    }
                }
            }
        }
       
        if (!blnHaveOtherStep)
        {
            InvokeAttacted();
        }
    }

    private void JudgeDefend()
    {


    }

    /// <summary>
    /// Forces unitAtt into the attacking state, makes it attack unitAtted, and waits a frame at a
    /// time until that attack clears isAttacting. Then it removes the effect and counts one
    /// response off this unit's own attack.
    /// </summary>
    IEnumerator DoAlienateSkill(Unit unitAtt,Unit unitAtted)
    {
        unitAtt.isAttacting = true;
        Dictionary<uint, Unit> dicAtt = new Dictionary<uint, Unit>();
        dicAtt[unitAtted.unitClass.ID] = unitAtted;
        unitAtt.Attact(dicAtt);
        while (unitAtt.isAttacting)
        {
            yield return null;
        }
        ChangeLiJianEffShow(false);
        InvokeAttacted();
    }
    /// <summary>
    /// Plays the skill's attack sound at most once per attack; blnPlayAttSound is reset in Attact.
    /// </summary>
    public void AnimDoPlayAttSound()
    {
        if (!blnPlayAttSound)
        {
            blnPlayAttSound = true;
            if (skillChoose != null && skillChoose.ModelClass.SoundAtt != string.Empty)
            {
                SoundManager.PlaySkillAttSound(skillChoose);
            }
        }
    }
    /// <summary>
    /// Plays the attacker's defence sound at most once per defence; the flag is reset in Defend and
    /// AnimDoDefendBack.
    /// </summary>
    public void AnimDoPlayDefSound()
    {
        if (!blnPlayDefSound)
        {
            blnPlayDefSound = true;
            if (unitAttactBy.skillChoose != null && unitAttactBy.skillChoose.ModelClass.SoundDef!= string.Empty)
            {
                SoundManager.PlaySkillDefSound(unitAttactBy.skillChoose);
            }
        }
    }
    /// <summary>
    /// The passive skill's effect plays at most once per turn, because iSkillPassiveUseNum returns
    /// to 0 in OnTurnEnd. It plays only when the attacker stands within the passive skill's
    /// AttRange.
    /// </summary>
    public void ShowSkillPassiveEff(Transform tfAdd = null)
    {
        if (skillPassive != null)
        {
            if (iSkillPassiveUseNum == 0)
            {
                if (unitAttactBy != null)
                {
                    if (Cell.GetDistance(unitAttactBy.Cell) <= skillPassive.ModelClass.AttRange)
                    {
                        iSkillPassiveUseNum++;
                        if (skillPassive.ModelClass.SoundAtt != string.Empty)
                        {
                            SoundManager.PlaySkillAttSound(skillPassive);
                        }
                        if (skillPassive.ModelClass.ParticleAtt != string.Empty)
                        {
                            if (tfAdd == null)
                            {
                                tfAdd = listTfPerson[0];
                            }
                            UIManager.GetInstance().AddParticleByName(skillPassive.ModelClass.ParticleAtt, tfAdd);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Plays the attack effect for the current skill and returns whether one played. After the
    /// first effect of an attack, later calls return true at once. When no skill effect plays, bow
    /// and arms 10 units fall back to their weapon effect.
    /// </summary>
    public bool AnimDoShowSkillAttEff(int iDefaultArms = 0,Transform tfEffAdd = null,int iCellHeight = 0)
    {
        bool blnEffPlay = false;
        if (blnPlayAttEff)
        {
            return blnPlayAttEff;
        }
        if (skillChoose != null)
        {
            if (skillChoose.ModelID == 10007 || skillChoose.ModelID == 10016)
            {
                blnPlayAttEff = true;
                blnEffPlay = true;
                StartCoroutine(ShowJianXiongEff());
            }
            else if (skillChoose.ModelID == 10206)
            {
                AnimDoPlayAttSound();
                blnPlayAttEff = true;
                blnEffPlay = true;
                GameObject goEff = UIManager.GetInstance()
                    .AddParticleByName(skillChoose.ModelClass.ParticleAtt, transform);
                // Skill 10206 puts every target into animation status 11.
                if (dicUnitAttBackTo != null && dicUnitAttBackTo.Count > 0)
                {
                    foreach (var item in dicUnitAttBackTo)
                    {
                        item.Value.ChangeAnimator(11);
                    }
                }
            }
            else if (skillChoose.ModelID == 10401)
            {
                if (tfEffAdd != null)
                {
                    AnimDoPlayAttSound();
                    blnPlayAttEff = true;
                    blnEffPlay = true;
                    StartCoroutine(ShowDaHuoQiuEff(2, tfEffAdd, iCellHeight));
                }
            }
            else if (skillChoose.ModelClass.AttSoldier == 0 && skillChoose.ModelClass.DamageRangeType ==1)
            {
                if (tfEffAdd != null)
                {
                    AnimDoPlayAttSound();
                    blnPlayAttEff = true;
                    blnEffPlay = true;
                    GameObject goEff = UIManager.GetInstance()
                        .AddParticleByName(skillChoose.ModelClass.ParticleAtt, tfEffAdd.parent);
                    goEff.name = skillChoose.ModelClass.ParticleAtt;
                    goEff.transform.localPosition = tfEffAdd.localPosition+new Vector3(0,0,-0.01f);
                    if (goEff != null && iCellHeight > 0)
                    {
                        goEff.transform.localPosition = goEff.transform.localPosition +new Vector3(0, 0, -1.3f*iCellHeight);
                    }
                }
            }
            else
            {
                AnimDoPlayAttSound();
                if (skillChoose.ModelClass.ParticleAtt != string.Empty)
                {
                    blnPlayAttEff = true;
                    blnEffPlay = true;
                    Transform[] arrTransform = null;
                    if (tfEffAdd == null)
                    {
                        // With no target transform, ParticleAttAdd chooses the effect hosts: 1 for
                        // every body model, 2 for the first container, anything else for the unit
                        // root.
                        if (skillChoose.ModelClass.ParticleAttAdd == 1)
                        {
                            arrTransform = arrTfPersonModel;
                        }
                        else if (skillChoose.ModelClass.ParticleAttAdd == 2)
                        {
                            arrTransform = new Transform[1];
                            arrTransform[0] = listTfPerson[0];
                        }
                        else
                        {
                            arrTransform = new Transform[1];
                            arrTransform[0] = transform;
                        }
                    }
                    else
                    {
                        arrTransform = new Transform[1];
                        arrTransform[0] = tfEffAdd;
                    }
                    if (unitClass.ModelClass.Arms == 40)
                    {
                        // Bow units (arms 40) pick the arc child by distance to the first target,
                        // clamped to 1–3. The arc is tilted by the height difference × −5, so a
                        // unit 2 levels above the target tilts −10.
                        int iDis = Cell.GetDistance(dicUnitAttBackTo.ElementAt(0).Value.Cell);
                        if (iDis > 3)
                        {
                            iDis = 3;
                        }
                        else if (iDis < 1)
                        {
                            iDis = 1;
                        }
                        for (int i = 0; i < arrTransform.Length; i++)
                        {
                            GameObject goEff = UIManager.GetInstance()
                                .AddParticleByName(skillChoose.ModelClass.ParticleAtt, arrTransform[i]);
                            if (i == 0)
                            {
                                goEff.transform.localPosition= new Vector3(0, 0, -1);
                            }
                            if (dicUnitAttBackTo != null && dicUnitAttBackTo.Count > 0)
                            {
                                float fltAddHeight =
                                    (Cell.iCellHeight - dicUnitAttBackTo.ElementAt(0).Value.Cell.iCellHeight) * (-5);
                                Transform tfHuXian = goEff.transform.FindChild("huxian/huxian" + iDis);
                                if (tfHuXian != null)
                                {
                                    tfHuXian.gameObject.SetActive(true);
                                    tfHuXian.localEulerAngles = tfHuXian.localEulerAngles + new Vector3(fltAddHeight, 0, 0);
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < arrTransform.Length; i++)
                        {
                            GameObject goEff = UIManager.GetInstance()
                                .AddParticleByName(skillChoose.ModelClass.ParticleAtt, arrTransform[i]);
                            if (i == 0)
                            {
                                goEff.transform.localPosition = new Vector3(0, 0, -1);
                            }
                        }
                    }
                }
            }
        }
        if (blnEffPlay == false)
        {
            if (unitClass.ModelClass.Arms == 10)
            {
                AudioController.Play("GongJi_Jian");
                SetPersonModelEff(ParticlePathName.Particles_GongJi_Jian);
            }
            else if (unitClass.ModelClass.Arms == 40)
            {
                int iDis = Cell.GetDistance(dicUnitAttBackTo.ElementAt(0).Value.Cell);
                if (iDis > 3)
                {
                    iDis = 3;
                }
                else if (iDis < 1)
                {
                    iDis = 1;
                }
                if (dicUnitAttBackTo != null && dicUnitAttBackTo.Count > 0)
                {
                    float fltAddHeight = (Cell.iCellHeight - dicUnitAttBackTo.ElementAt(0).Value.Cell.iCellHeight) * (-5);
                    SetPersonModelEff(ParticlePathName.Particles_GongJi_GongJian, null, iDis, fltAddHeight);
                }
            }
        }
        return blnEffPlay;
    }
    /// <summary>
    /// Plays the sound, then the body effect after 0.5 seconds, then a heal particle on the first
    /// model 1 second later.
    /// </summary>
    private IEnumerator ShowJianXiongEff()
    {
        AnimDoPlayAttSound();
        yield return new WaitForSeconds(0.5f);
        SetPersonModelEff("Skill_JianXiong");
        yield return new WaitForSeconds(1f);
        UIManager.GetInstance().AddParticleByName("Skill_ZhiLiao", listTfPerson[0]);
    }

    /// <summary>
    /// Starts the effect toward unitAtt when blnShow is true, otherwise destroys it if present.
    /// </summary>
    public void ChangeLiJianEffShow(bool blnShow,Unit unitAtt = null)
    {
        if (blnShow)
        {
            StartCoroutine(ShowLiJianEff(unitAtt));
        }
        else
        {
            if (goEffLiJian != null)
            {
                Destroy(goEffLiJian);
                goEffLiJian = null;
            }
        }
    }

    /// <summary>
    /// Reuses one effect object: it starts on this unit, flies to unitAtt in 0.3 seconds, and then
    /// switches from its first child to its second.
    /// </summary>
    public IEnumerator ShowLiJianEff(Unit unitAtt)
    {
        if (goEffLiJian ==null)
        {
            goEffLiJian = UIManager.GetInstance().AddParticle(ParticlePathName.Particles_Skill_LiJian,transform.parent);
        }
        goEffLiJian.transform.FindChild("lijian/lijian2").gameObject.SetActive(false);
        goEffLiJian.transform.FindChild("lijian/lijian1").gameObject.SetActive(true);
        goEffLiJian.transform.localPosition = transform.localPosition;
        goEffLiJian.transform.DOLocalMove(unitAtt.transform.localPosition, 0.3f);
        yield return new WaitForSeconds(0.3f);
        goEffLiJian.transform.FindChild("lijian/lijian2").gameObject.SetActive(true);
        goEffLiJian.transform.FindChild("lijian/lijian1").gameObject.SetActive(false);
    }

    /// <summary>
    /// Spawns three short effects, each pushed 5·i to the side over 0.1 seconds and destroyed after
    /// it. The local variable leaves the field of the same name, used by ChangeUnitPos, untouched.
    /// </summary>
    private IEnumerator ShowHuZhaoEff(SkillModelClass skillModel)
    {
        if (skillModel.SkillID == 10103)
        {
            yield return new WaitForSeconds(0.3f);
            for (int i = 1; i <= 3; i++)
            {
                GameObject goEffHuZhao = UIManager.GetInstance().AddParticle(ParticlePathName.Particles_Match_HuZhao,
                    listTfPerson[0]);
                goEffHuZhao.transform.FindChild("Skill_Particle/huzhao").transform.DOLocalMove(
                    goEffHuZhao.transform.localPosition + new Vector3(-5 * i, 0, 0), 0.1f);
                yield return new WaitForSeconds(0.1f);
                Destroy(goEffHuZhao);
                goEffHuZhao = null;
            }
        }
    }

    /// <summary>
    /// Keeps at most one chain effect on the unit; RemoveSuoLianEff clears it.
    /// </summary>
    public void AddSuoLianEff()
    {
        if (goEffSuoLian == null)
        {
            goEffSuoLian = UIManager.GetInstance().AddParticle(ParticlePathName.Particles_Match_SuoLian, transform);
        }
    }

    public void RemoveSuoLianEff()
    {
        if (goEffSuoLian != null)
        {
            Destroy(goEffSuoLian);
            goEffSuoLian = null;
        }
    }

    /// <summary>
    /// Shows the hit effect once per defence. Skill effects follow ParticleDefAdd: 1 on every body,
    /// 2 only on the main target, anything else on the unit root. Without a defence particle, the
    /// attacker's arms choose an arrow, fireball sound, spear or default hit effect.
    /// </summary>
    public void ShowDefendedEff(bool blnMain = false)
    {
        if (blnPlayDefEff)
        {
            return;
        }
        blnPlayDefEff = true;
        if (unitAttactBy.skillChoose != null && unitAttactBy.skillChoose.ModelClass.ParticleDef != string.Empty)
        {
            AnimDoPlayDefSound();
            if (unitAttactBy.skillChoose.ModelClass.ParticleDef != string.Empty)
            {
                if (unitAttactBy.skillChoose.ModelClass.ParticleDefAdd == 1)
                {
                    SetPersonModelEff(unitAttactBy.skillChoose.ModelClass.ParticleDef);
                }
                else if (unitAttactBy.skillChoose.ModelClass.ParticleDefAdd == 2)
                {
                    if (blnMain)
                    {
                        UIManager.GetInstance().AddParticleByName(unitAttactBy.skillChoose.ModelClass.ParticleDef, transform);
                    }
                }
                else
                {
                    var goRen =
                        UIManager.GetInstance()
                            .AddParticleByName(unitAttactBy.skillChoose.ModelClass.ParticleDef, transform);
                    // For attacker model 450 using this particular attack and defence effect pair,
                    // one child of the spawned effect is hidden.
                    if (unitAttactBy.unitClass.ModelID == 450)
                    {
                        if (unitAttactBy.skillChoose.ModelClass.ParticleAtt== "Skill_ZhiLiao" 
                            && unitAttactBy.skillChoose.ModelClass.ParticleDef == "Skill_RenDe"
                            && goRen.transform.Find("kongde/ren")!=null)
                        {
                            goRen.transform.Find("kongde/ren").gameObject.SetActive(false);
                        }
                    }
                }

            }
        }
        else
        {
            if (unitAttactBy.unitClass.ModelClass.Arms == 40)
            {
                SetPersonModelEff(ParticlePathName.Particles_MingZhong_GongJian);
            }
            else if (unitAttactBy.unitClass.ModelClass.Arms == 50)
            {
                AudioController.Play("MingZhong_HuoQiu");
            }
            else if (unitAttactBy.unitClass.ModelClass.Arms == 20)
            {
                // Spear hits turn each model's effect toward the attacker, using the angle from
                // the attacker to this unit minus the model's own z rotation.
                float fltRot = (float) (180*Math.Atan2(transform.localPosition.y - unitAttactBy.transform.localPosition.y,
                    transform.localPosition.x - unitAttactBy.transform.localPosition.x)/Math.PI);
                for (int i = 0; i < listTfPerson.Count; i++)
                {
                    GameObject goEff = UIManager.GetInstance()
                        .AddParticle(ParticlePathName.Particles_MingZhong_ChangMao, arrTfPersonModel[i]);
                    goEff.transform.localEulerAngles=new Vector3(-(180-fltRot)-listTfPerson[i].localEulerAngles.z,goEff.transform.localEulerAngles.y,goEff.transform.localEulerAngles.z);
                }
            }
            else
            {
                SetPersonModelEff(ParticlePathName.Particles_MingZhong_Nomal);
            }
        }
    }

    /// <summary>
    /// End of the hit animation: clears the defence flags, returns to idle, and counts one response
    /// off the attacker's pending total. A unit hit by itself skips the report, because Defend
    /// already counted it.
    /// </summary>
    public void AnimDoDefendBack()
    {
        isAttacted = false;
        blnPlayDefSound = false;
        blnPlayDefEff = false;
        ChangeAnimator(0);
        if (!unitAttactBy.Equals(this))
        {
            unitAttactBy.InvokeAttacted();
        }
    }

    /// <summary>
    /// End of the death animation. UnitDestroyed reports attacker, victim and total hurt, so
    /// defedValueClass must be set when an attacker is known. The objects are then destroyed, and
    /// the attacker is told only if it is still attacking.
    /// </summary>
    public void AnimDoDeadBack()
    {
        if (UnitDestroyed != null)
        {
            if (unitAttactBy != null)
            {
                UnitDestroyed(this, new AttackEventArgs(unitAttactBy, this, defedValueClass.AttAllHurt));
            }
        }
        OnDestroyed();
        if (unitAttactBy != null)
        {
            if (!unitAttactBy.Equals(this) && unitAttactBy.isAttacting)
            {
                unitAttactBy.InvokeAttacted();
            }
        }
    }

    /// <summary>
    /// One soldier model finished dying. Its container is destroyed and the remaining models walk
    /// to the layout for the new count. They are removed from the back, so the first iModelUnitNum
    /// entries are still the living ones.
    /// </summary>
    public void AnimDoOnlyDeadBack(Transform tfPerson)
    {
        UnityEngine.Object.Destroy(tfPerson.gameObject);
        for (int i = 0; i < iModelUnitNum; i++)
        {
            StartCoroutine(ResetUnitPos(listTfPerson[i], arrTfPersonModel[i], arrUnitPos[iModelUnitNum-1,i],i));
        }
    }

    /// <summary>
    /// Turns the model toward its new slot, walks it there at 1 unit per second, then resets its
    /// rotation. The walk and idle animations are skipped while the unit is playing a hit.
    /// </summary>
    private IEnumerator ResetUnitPos(Transform tfPerson,Transform tfPersonModel,Vector3 vecEnd,int iIndex)
    {
        if (tfPersonModel.localPosition != vecEnd)
        {
            Vector3 vec3Des = vecEnd - tfPersonModel.localPosition;
            float fltRot = (float)(Mathf.Atan2(vec3Des.y, vec3Des.x) * 180 / Math.PI);
            SetPersonRotation(fltRot,tfPersonModel);
            if (!isAttacted)
            {
                ChangeAnimator(10, arrAnimPerson[iIndex]);
            }
            
            while (tfPersonModel.localPosition != vecEnd)
            {
                tfPersonModel.localPosition = Vector3.MoveTowards(tfPersonModel.localPosition, vecEnd,
                    Time.deltaTime * 1);
                yield return null;
            }
            if (!isAttacted)
            {
                ChangeAnimator(0, arrAnimPerson[iIndex]);
            }
            tfPersonModel.localEulerAngles = Vector3.zero;
        }
    }
    /// <summary>
    /// Counts one response off the current attack, and at guide step 2, sub-step 14, advances the
    /// guide. Below 1 pending, a unit still attacking raises UnitAttacted, frees the grid, and on
    /// the own side starts the next queued action. isAttacting is cleared in every case.
    /// </summary>
    public void InvokeAttacted()
    {
        iAttactArmyNum--;
        if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[2] && iGuideStepSec == 14  && unitClass.ModelID == AppDelegate.arrGetUnit[2])
        {
            MatchMainController matchMainController =
                GameObject.Find("MatchMainController").GetComponent<MatchMainController>();
            matchMainController.ChangeStepSecond(15);
        }
        if (iAttactArmyNum < 1)
        {
            if (isAttacting && UnitAttacted != null)
            {
                UnitAttacted(this, new EventArgs());
                cellGrid.unitFightingNow = null;
                isAttacting = false;
                if (PlayerNumber == 0)
                {
                    CheckNextTurn();
                }
            }
            isAttacting = false;
        }
    }

    /// <summary>
    /// Shows the base damage at once and any crit panel with it. Each non-zero modifier then
    /// follows after 0.5 seconds, in this order: forest, swamp, height, unit type, union, union
    /// buff.
    /// </summary>
    public IEnumerator ShowHurtPanel(HurtValueClass hurtValueClass, Unit unitAtt)
    {
        int iNum = 0;
        GameObject goHurtAdd = UIManager.GetInstance()
            .AddChild(unitMatchCanvas.transform, EUIType.Match_HurtPanel);
        goHurtAdd.GetComponent<MatchHurtPanel>().ShowAttValue(unitAtt.unitClass.ModelClass.AttType, hurtValueClass.iBaseHurt);
        if (hurtValueClass.iCritValue > 0)
        {
            GameObject goHurtCritAdd = UIManager.GetInstance().AddChild(unitMatchCanvas.transform, EUIType.Match_CritAddPanel);
            goHurtCritAdd.GetComponent<MatchHurtPanel>().ShowCritAddValue(unitAtt.unitClass.ModelClass.AttType, hurtValueClass.iBaseHurt, hurtValueClass.iCritValue);
        }
        
        if (hurtValueClass.iForestValue != 0)
        {
            iNum++;
            yield return showHurtWait;
            GameObject goHurtForest = UIManager.GetInstance()
                .AddChild(unitMatchCanvas.transform, EUIType.Match_HurtAddPanel);
            // Cell model 3 labels the forest line and cell model 1 the swamp line.
            goHurtForest.GetComponent<MatchHurtPanel>().ShowAddValue(CellTypeClass.GetCellModelClassByModelID(3),
                unitAtt.unitClass.ModelClass.AttType, hurtValueClass.iForestValue);
        }
        if (hurtValueClass.iSwampValue != 0)
        {
            iNum++;
            yield return showHurtWait;
            GameObject goHurtForest = UIManager.GetInstance()
                .AddChild(unitMatchCanvas.transform, EUIType.Match_HurtAddPanel);
            goHurtForest.GetComponent<MatchHurtPanel>().ShowAddValue(CellTypeClass.GetCellModelClassByModelID(1),
                unitAtt.unitClass.ModelClass.AttType, hurtValueClass.iSwampValue);
        }
        if (hurtValueClass.iHeightValue != 0)
        {
            iNum++;
            yield return showHurtWait;
            GameObject goHurtForest = UIManager.GetInstance()
                .AddChild(unitMatchCanvas.transform, EUIType.Match_HurtAddPanel);
            goHurtForest.GetComponent<MatchHurtPanel>().ShowHeightAddValue(
                unitAtt.unitClass.ModelClass.AttType, hurtValueClass.iHeightValue);
        }
        if (hurtValueClass.iUnitTypeValue != 0)
        {
            iNum++;
            yield return showHurtWait;
            GameObject goHurtForest = UIManager.GetInstance()
                .AddChild(unitMatchCanvas.transform, EUIType.Match_HurtAddPanel);
            goHurtForest.GetComponent<MatchHurtPanel>().ShowUnitTypeAddValue(hurtValueClass.iUnitType,
                unitAtt.unitClass.ModelClass.AttType, hurtValueClass.iUnitTypeValue);
        }
        if (hurtValueClass.iUnionValue != 0)
        {
            iNum++;
            yield return showHurtWait;
            GameObject goHurtForest = UIManager.GetInstance()
                .AddChild(unitMatchCanvas.transform, EUIType.Match_HurtAddPanel);
            goHurtForest.GetComponent<MatchHurtPanel>().ShowUnionAddValue(unitAtt.unitClass.ModelClass.AttType,
                hurtValueClass.iUnionValue);
        }
        if (hurtValueClass.iUnionBuffValue != 0)
        {
            iNum ++;
            yield return showHurtWait;
            GameObject goHurtForest = UIManager.GetInstance()
                .AddChild(unitMatchCanvas.transform, EUIType.Match_HurtAddPanel);
            goHurtForest.GetComponent<MatchHurtPanel>().ShowUnionBuffAddValue(unitAtt.unitClass.ModelClass.AttType,
                hurtValueClass.iUnionBuffValue);
        }
        // Moves the unit canvas last among its siblings, so it draws above the others.
        unitMatchCanvas.transform.SetSiblingIndex(unitMatchCanvas.transform.parent.childCount-1);
    }
    /// <summary>
    /// Requests a move, optionally followed by an attack. A dead target or a move already running
    /// ends it. For player input, if another unit is fighting, this unit joins the wait queue once
    /// with its parameters. Otherwise it claims the grid and listens for the end of the move. With
    /// blnAi the queue and that listener are skipped.
    /// </summary>
    public virtual void MoveWithAtt(Cell destinationCell, List<Cell> path,Unit _unitAtt = null,Unit _unitAlienate = null,bool blnAi = false)
    {
        if (_unitAtt!=null && _unitAtt.blnDead == true)
        {
            return;
        }
        if (isMoving)
        {
            return;
        }
        if (!blnAi)
        {
            if (cellGrid.unitFightingNow != null)
            {
                if (!cellGrid.listUnitWaitFight.Contains(this))
                {
                    cellGrid.listUnitWaitFight.Add(this);
                    cellWaitMoveTo = destinationCell;
                    listWaitMovePath = path;
                    unitWaitAttactTo = _unitAtt;
                    unitWaitAlienateTo = _unitAlienate;
                }
                return;
            }
            cellGrid.unitFightingNow = this;
            unitAttactTo = _unitAtt;
            unitAlienateTo = _unitAlienate;
            UnitMoved += OnUnitMoveEnd;
        }
        isMoving = true;
        cellMoveTo =destinationCell;
        listMovePath =path;
        // The caller's path list is reversed in place and also kept as listMovePath, so MoveBegin
        // animates the same reversed order.
        path.Reverse();
        // The path message lists the current cell first, then each path cell, as "x,y" joined by
        // '|'. From (2,3) through (3,3) to (4,3) this gives "2,3|3,3|4,3".
        string strSendMovePath = Cell.OffsetCoord.x+","+Cell.OffsetCoord.y;
        
        foreach (var t in path)
        {
            strSendMovePath += "|"+t.OffsetCoord.x+","+t.OffsetCoord.y;
        }
        SendMove(this,
            new SendMoveEventArgs(this, strSendMovePath));
        cellWaitMoveTo = null;
        listWaitMovePath = null;
        unitWaitAttactTo = null;
    }

    /// <summary>
    /// Runs once per move and unsubscribes itself. If a living target was given, the attack begins
    /// now. Otherwise the unit refreshes its passive skill and keeps its action point only if it
    /// still has a usable action; then the next queued unit goes.
    /// </summary>
    private void OnUnitMoveEnd(object sender, EventArgs e)
    {
        UnitMoved -= OnUnitMoveEnd;
        if (unitAttactTo != null && unitAttactTo.blnDead == false)
        {
            AttactBegin(unitAttactTo,unitAlienateTo);
        }
        else
        {
            SetPassiveSkillEff(1);
            cellGrid.unitFightingNow = null;
            CellGridStateUnitSelected cellGridStateUnitSelected = cellGrid.CellGridState as CellGridStateUnitSelected;
            if (cellGridStateUnitSelected != null && cellGridStateUnitSelected._unit.Equals(this))
            {
                OnUnitSelected();
            }
            bool blnNextSkill = false;
            var listTmpUnits = cellGrid.Units.FindAll(u =>
                u.PlayerNumber!=PlayerNumber
            );
            // A remaining active skill that targets self, an area or the whole board (AttSoldier
            // 0, 2 or 4) counts as a possible action, and so does AttSoldier 5 when there are at
            // least two enemies.
            if (unitClass.SkillNum > 0)
            {
                for (int i = 0; i < unitClass.SkillNum; i++)
                {
                    if (unitClass.ListSkill[i].ModelClass.Type == 2 || unitClass.ListSkill[i].PlayNum < 1)
                    {
                        continue;
                    }
                    if (unitClass.ListSkill[i].ModelClass.AttSoldier == 0 || unitClass.ListSkill[i].ModelClass.AttSoldier == 2 || unitClass.ListSkill[i].ModelClass.AttSoldier == 4)
                    {
                        blnNextSkill = true;
                    }
                    else if (unitClass.ListSkill[i].ModelClass.AttSoldier == 5 && listTmpUnits.Count > 1)
                    {
                        blnNextSkill = true;
                    }
                }
            }
            if (blnNextSkill == false)
            {
                // Otherwise any enemy inside this unit's damage range from its new cell keeps the
                // action point.
                foreach (var item in listTmpUnits)
                {
                    blnNextSkill = CellGridStateUnitSelected.JudgeAddInDamageRange(null,cellGrid,this,item,Cell,false);
                    if (blnNextSkill)
                    {
                        break;
                    }
                }
            }
            if (blnNextSkill == false)
            {
                DelActionPoints();
            }
            CheckNextTurn();
        }
        unitAttactTo = null;
        unitAlienateTo = null;
    }

    /// <summary>
    /// Frees the grid and starts the first queued unit. A queued move is dropped if that unit has
    /// no action points, its destination is blocked or its target died. A queued attack is dropped
    /// if a target died. Dropped entries hand over to cellGrid.CheckNextTurn, and an empty queue
    /// ends the step through NextTurn. The result tells whether another unit started.
    /// </summary>
    private bool CheckNextTurn()
    {
        bool blnHaveOtherUnitStep = false;
        cellGrid.unitFightingNow = null;
        if (cellGrid.listUnitWaitFight != null && cellGrid.listUnitWaitFight.Count > 0)
        {
            Unit unitNext = cellGrid.listUnitWaitFight[0];
            cellGrid.listUnitWaitFight.RemoveAt(0);
            if (unitNext.cellWaitMoveTo !=null)
            {
                if (unitNext.ActionPoints == 0 ||unitNext.cellWaitMoveTo.IsTaken || unitNext.cellWaitMoveTo.iTakenUnit != -1 ||(unitNext.unitWaitAttactTo !=null && unitNext.unitWaitAttactTo.blnDead))
                {
                    unitNext.cellWaitMoveTo = null;
                    unitNext.listWaitMovePath = null;
                    unitNext.unitWaitAttactTo = null;
                    cellGrid.CheckNextTurn();
                }
                else
                {
                    blnHaveOtherUnitStep = true;
                    unitNext.MoveWithAtt(unitNext.cellWaitMoveTo,unitNext.listWaitMovePath,unitNext.unitWaitAttactTo,unitNext.unitWaitAlienateTo);
                }
            }
            else if (unitNext.unitWaitAttactTo != null && unitNext.unitWaitAttactTo.blnDead ||
                     unitNext.unitWaitAlienateTo != null && unitNext.unitWaitAlienateTo.blnDead)
            {
                unitNext.unitWaitAttactTo = null;
                unitNext.unitWaitAlienateTo = null;
                unitNext.unitsInSkilldamageRange = null;
                unitNext.cellsInSkilldamageRange = null;
                cellGrid.CheckNextTurn();
            }
            else
            {
                blnHaveOtherUnitStep = true;
                unitNext.SendAttactBegin(unitNext.unitWaitAttactTo,unitNext.unitWaitAlienateTo,unitNext.unitsInSkilldamageRange,unitNext.cellsInSkilldamageRange);
            }
        }
        else
        {
            StartCoroutine(NextTurn());
        }
        return blnHaveOtherUnitStep;
    }

    /// <summary>
    /// Guide step 6 waits 1.5 seconds before the grid checks the next turn; otherwise the check
    /// runs immediately.
    /// </summary>
    private IEnumerator NextTurn()
    {
        if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[6])
        {
            yield return new WaitForSeconds(1.5f);
            cellGrid.CheckNextTurn();
        }
        else
        {
            cellGrid.CheckNextTurn();
        }
    }
    /// <summary>
    /// Requests an attack with the same queue rule as MoveWithAtt: it does nothing if a target is
    /// dead, and while another unit fights it joins the queue once. When it runs, the stored wait
    /// fields are cleared, which also covers calls made from the queue.
    /// </summary>
    public void SendAttactBegin(Unit _unitAtt = null, Unit _unitAlienate = null, List<Unit> _unitsInSkilldamageRange = null, List<Cell> _cellsInSkilldamageRange = null)
    {
        if (_unitAtt != null && _unitAtt.blnDead == true || _unitAlienate != null && _unitAlienate.blnDead == true)
        {
            return;
        }
        if (cellGrid.unitFightingNow != null)
        {
            if (!cellGrid.listUnitWaitFight.Contains(this))
            {
                cellGrid.listUnitWaitFight.Add(this);
                unitsInSkilldamageRange = _unitsInSkilldamageRange;
                cellsInSkilldamageRange = _cellsInSkilldamageRange;
                unitWaitAttactTo = _unitAtt;
                unitWaitAlienateTo = _unitAlienate;
            }
            return;
        }
        cellGrid.unitFightingNow = this;
        AttactBegin(_unitAtt,_unitAlienate,_unitsInSkilldamageRange,_cellsInSkilldamageRange);
        unitWaitAttactTo = null;
        unitWaitAlienateTo = null;
        unitsInSkilldamageRange = null;
        cellsInSkilldamageRange = null;
    }
    /// <summary>
    /// Gathers the units and cells a skill affects, by AttSoldier: 0 keeps the lists given; 1 and 4
    /// use the target plus an area; 2 uses self, the whole board or the area around self; 3 uses a
    /// straight line; 5 uses the target alone. Without a skill it becomes a plain attack.
    /// OnUnitAttactEnd is subscribed before the request goes out.
    /// </summary>
    public void AttactBegin(Unit unitAttact = null, Unit unitAlienate = null, List<Unit> _unitsInSkilldamageRange = null, List<Cell> _cellsInSkilldamageRange = null)
    {
        if (skillChoose != null)
        {
            if (_cellsInSkilldamageRange == null)
            {
                _cellsInSkilldamageRange = new List<Cell>();
            }
            if (_unitsInSkilldamageRange == null)
            {
                _unitsInSkilldamageRange = new List<Unit>();
            }
            if (skillChoose.ModelClass.AttSoldier == 0)
            {
            }
            else if (skillChoose.ModelClass.AttSoldier == 1 || skillChoose.ModelClass.AttSoldier == 4)
            {
                _unitsInSkilldamageRange.Add(unitAttact);
                // Range type 4 adds both cells and this unit. Range type 1 adds every cell and
                // unit within DamageRange of the target, except the target itself. Category 1
                // keeps only enemies, category 2 only allies, and other categories both.
                if (skillChoose.ModelClass.DamageRangeType == 4)
                {
                    _cellsInSkilldamageRange.Add(unitAttact.Cell);
                    _cellsInSkilldamageRange.Add(Cell);
                    _unitsInSkilldamageRange.Add(this);
                }
                else if (skillChoose.ModelClass.DamageRangeType == 1)
                {
                    _cellsInSkilldamageRange =
                        cellGrid.GetCellsByDistance(unitAttact.Cell, skillChoose.ModelClass.DamageRange);
                    List<Unit> units =
                        cellGrid.GetUnitsByDistance(unitAttact.Cell, skillChoose.ModelClass.DamageRange, null);
                    foreach (var item in units)
                    {
                        if (item.Equals(unitAttact))
                        {
                            continue;
                        }
                        if (skillChoose.ModelClass.AttCategory == 1)
                        {
                            if (item.PlayerNumber.Equals(PlayerNumber))
                            {
                                continue;
                            }
                        }
                        else if (skillChoose.ModelClass.AttCategory == 2)
                        {
                            if (item.PlayerNumber != PlayerNumber)
                            {
                                continue;
                            }
                        }
                        _unitsInSkilldamageRange.Add(item);
                    }
                }
            }
            else if (skillChoose.ModelClass.AttSoldier == 2)
            {
                if (skillChoose.ModelClass.AttCategory == 0)
                {
                    _unitsInSkilldamageRange.Add(this);
                }
                else
                {
                    if (skillChoose.ModelClass.DamageRangeType == 6)
                    {
                        List<Unit> units = cellGrid.Units;
                        foreach (var item in units)
                        {
                            if (skillChoose.ModelClass.AttCategory == 1)
                            {
                                if (item.PlayerNumber.Equals(PlayerNumber))
                                {
                                    continue;
                                }
                            }
                            else if (skillChoose.ModelClass.AttCategory == 2)
                            {
                                if (item.PlayerNumber != PlayerNumber)
                                {
                                    continue;
                                }
                            }
                            _unitsInSkilldamageRange.Add(item);
                            _cellsInSkilldamageRange.Add(item.Cell);
                        }
                    }
                    else
                    {
                        _cellsInSkilldamageRange =
                            cellGrid.GetCellsByDistance(Cell, skillChoose.ModelClass.DamageRange);
                        List<Unit> units = cellGrid.GetUnitsByDistance(Cell, skillChoose.ModelClass.DamageRange, this);
                        foreach (var item in units)
                        {
                            if (skillChoose.ModelClass.AttCategory == 1)
                            {
                                if (item.PlayerNumber.Equals(PlayerNumber))
                                {
                                    continue;
                                }
                            }
                            else if (skillChoose.ModelClass.AttCategory == 2)
                            {
                                if (item.PlayerNumber != PlayerNumber)
                                {
                                    continue;
                                }
                            }
                            _unitsInSkilldamageRange.Add(item);
                        }
                    }
                }
            }
            else if (skillChoose.ModelClass.AttSoldier == 3)
            {
                // Tries the six directions for a line of DamageRange cells starting AttackRange
                // away. When IsChange is set, the line must be full length with an empty last
                // cell. The first direction whose line contains the target is used; if none does,
                // the line from the last direction tried remains.
                int iDir = -1;
                for (int i = 0; i < 6; i++)
                {
                    _cellsInSkilldamageRange = Cell.GetCellsByDir(cellGrid.Cells, skillChoose.ModelClass.DamageRange, i,
                        AttackRange, skillChoose.ModelClass.IsChange);
                    if (skillChoose.ModelClass.IsChange == 0 ||
                        _cellsInSkilldamageRange.Count == skillChoose.ModelClass.DamageRange &&
                        _cellsInSkilldamageRange.ElementAt(skillChoose.ModelClass.DamageRange - 1).iTakenUnit == -1)
                    {
                        foreach (var cell in _cellsInSkilldamageRange)
                        {
                            if (cell.Equals(unitAttact.Cell))
                            {
                                iDir = i;
                                break;
                            }
                        }
                    }
                    if (iDir >= 0)
                    {
                        break;
                    }
                }
                foreach (Cell cellFor in _cellsInSkilldamageRange)
                {
                    Unit unitFor =
                        cellGrid.Units.Find(
                            delegate(Unit c) { return c.Cell == cellFor; }
                        );
                    // With DamageDel above 0, an entry is added for every cell, null where the
                    // cell is empty, so list positions match line positions.
                    if (skillChoose.ModelClass.DamageDel > 0 || unitFor != null)
                    {
                        _unitsInSkilldamageRange.Add(unitFor);
                    }
                }
            }
            else if (skillChoose.ModelClass.AttSoldier == 5)
            {
                _unitsInSkilldamageRange.Add(unitAttact);
            }
            UnitAttacted += OnUnitAttactEnd;
            DealSkillDamage(_unitsInSkilldamageRange, _cellsInSkilldamageRange, unitAlienate);
        }
        else
        {
            UnitAttacted += OnUnitAttactEnd;
            DealDamage(unitAttact);
        }
    }

    /// <summary>
    /// Runs once per attack and unsubscribes itself. It refreshes the passive skill, and if the
    /// grid still has this unit selected it returns the grid to waiting for input.
    /// </summary>
    private void OnUnitAttactEnd(object sender, EventArgs e)
    {
        UnitAttacted -= OnUnitAttactEnd;
        SetPassiveSkillEff(1);
        CellGridStateUnitSelected cellGridStateUnitSelected = cellGrid.CellGridState as CellGridStateUnitSelected;
        if (cellGridStateUnitSelected != null && cellGridStateUnitSelected._unit.Equals(this))
        {
            cellGrid.CellGridState = new CellGridStateWaitingForInput(cellGrid);
        }
    }

    public void MoveBeginFalse()
    {
        isMoving = false;
    }

    /// <summary>
    /// Starts the move stored by MoveWithAtt. All movement points are spent, occupancy and Cell
    /// move to the destination before any animation, and each model starts 0.1 seconds after the
    /// previous one. With 3 models the delays are 0, 0.1 and 0.2, and the unit root follows with
    /// the last delay.
    /// </summary>
    public void MoveBegin()
    {
        MovementPoints = 0;
        heroCard.RemoveCardPlusIcon(this,"");
        Cell.iTakenUnit = -1;
        cellMoveTo.iTakenUnit = unitClass.PlayerNumber;
        Cell cellPre = Cell;
        Cell = cellMoveTo;
        int tmpNum = listTfPerson.Count;
        for (int i = 0; i < tmpNum; i ++)
        {
            if (MovementSpeed > 0)
            {
                StartCoroutine(MovementAnimation(cellPre,listMovePath,i*0.1f, listTfPerson[i],i,false));
                if (i == (tmpNum-1))
                {
                    // Only the root animation has blnEnd set, so UnitMoved fires once, when the
                    // root arrives.
                    StartCoroutine(MovementAnimation(cellPre,listMovePath, i * 0.1f, transform,-1,true));
                }
            }
            else
            {
                // With zero or negative speed the models are placed on the cell at once, without
                // the coroutines.
                listTfPerson[i].localPosition =Cell.transform.localPosition;
                if (i == (tmpNum-1))
                {
                    transform.localPosition = Cell.transform.localPosition;
                }
            }
        }
    }

    /// <summary>
    /// Walks one transform cell by cell along the path at MovementSpeed per second. At each step it
    /// faces the neighbour side and moves z by −fCellHeight for each level of height change, with z
    /// clamped at the new level. The root (index −1) skips the animator calls. On the root's
    /// arrival the move is finished and UnitMoved is raised.
    /// </summary>
    protected virtual IEnumerator MovementAnimation(Cell cellBegin,List<Cell> path, float fltSecWait, Transform tfPerson,int iIndex,bool blnEnd)
    {
        isMoving = true;
        if (iIndex >= 0)
        {
            ChangeAnimator(1, arrAnimPerson[iIndex]);
        }
        var cellPre = cellBegin;
        float fltHeight = 0;
        float fltZend = 0;
        yield return new WaitForSeconds(fltSecWait);
        foreach (var cell in path)
        {
            int iPos = cellPre.GetPosByNeighbours(cell);
            if (iPos >= 0)
            {
                SetPersonRotationByPos(iPos, tfPerson);
            }
            fltZend = tfPerson.localPosition.z;
            fltHeight = 0;
            if (cellPre.iCellHeight != cell.iCellHeight)
            {
                fltHeight = cell.iCellHeight - cellPre.iCellHeight;
                if (fltHeight != 0)
                {
                    fltHeight = fltHeight * (-Contans.fCellHeight);
                    fltZend = tfPerson.localPosition.z + fltHeight;
                }
            }
            cellPre = cell;
            while (new Vector2(tfPerson.localPosition.x,tfPerson.localPosition.y) != new Vector2(cell.transform.localPosition.x,cell.transform.localPosition.y))
            {
               
                if (fltHeight != 0)
                {
                    if (tfPerson.localPosition.z != fltZend)
                    {
                        tfPerson.localPosition = Vector3.MoveTowards(tfPerson.localPosition,
                       new Vector3(tfPerson.localPosition.x, tfPerson.localPosition.y, tfPerson.localPosition.z + fltHeight),
                        Time.deltaTime * MovementSpeed);
                        if (fltHeight < 0)
                        {
                            if (tfPerson.localPosition.z < fltZend)
                            {
                                tfPerson.localPosition =new Vector3(tfPerson.localPosition.x, tfPerson.localPosition.y, fltZend);
                            }
                        }
                        else if (fltHeight > 0)
                        {
                            if (tfPerson.localPosition.z > fltZend)
                            {
                                tfPerson.localPosition =new Vector3(tfPerson.localPosition.x, tfPerson.localPosition.y, fltZend);
                            }
                        }
                    }
                }
                tfPerson.localPosition = Vector3.MoveTowards(tfPerson.localPosition, new Vector3(cell.transform.localPosition.x,cell.transform.localPosition.y,tfPerson.localPosition.z),
                    Time.deltaTime * MovementSpeed);
                yield return null;
            }
        }
        // Models after the first go idle without stopping the move sound; the first model's idle
        // stops it.
        if (iIndex > 0)
        {
            ChangeAnimator(0, arrAnimPerson[iIndex], false);
        }
        else if (iIndex == 0)
        {
            ChangeAnimator(0, arrAnimPerson[iIndex]);
        }

        if (blnEnd)
        {
            heroCard.AddCardPlusIcon(this, "");
            if (this.Cell.cellAddType == CellsAddType.Swamp)
            {
                unitMatchCanvas.ShowSwampStop();
            }
            isMoving = false;
            if (UnitMoved != null)
            {
                UnitMoved(this, new EventArgs());
            }
        }
    }

    /// <summary>
    /// iFrom 0 is the game-start case and only applies the movement bonus. Any other value
    /// re-evaluates the positional passive skills. Skill 10002 moves its cell markings to the cells
    /// within DamageRange. Skill 10102 gives PhyDefAddRate for each living ally within AttRange.
    /// </summary>
    public void SetPassiveSkillEff(int iFrom)
    {
        if (skillPassive != null)
        {
            if (iFrom == 0)
            {
                if (skillPassive.ModelClass.MovePointAdd > 0)
                {
                    MovementPointAdd = skillPassive.ModelClass.MovePointAdd;
                }
            }
            else if (skillPassive.ModelID == 10002)
            {
                if (cellsPassiveEff != null)
                {
                    cellsPassiveEff.ForEach(b => b.RemovePassiveSkillEff(this));
                }
                cellsPassiveEff = new List<Cell>();
                cellsPassiveEff = GetCellsByDistance(cellGrid.Cells, skillPassive.ModelClass.DamageRange);
                cellsPassiveEff.ForEach(b => b.AddPassiveSkillEff(this));
            }
            else if (skillPassive.ModelID == 10102)
            {
                // The previous bonus is removed before recounting. With a rate of 0.05, two allies
                // give +0.1; if one ally is left later, 0.1 is taken off and 0.05 added back.
                PhyDefenceAddRate = PhyDefenceAddRate - iRoundSelfUnitNum*skillPassive.ModelClass.PhyDefAddRate;
                iRoundSelfUnitNum = 0;
                List<Unit> list =
                    cellGrid.Units.FindAll(
                        c =>
                            c != null && c.PlayerNumber == PlayerNumber && !c.Equals(this) && c.blnDead == false &&
                            c.Cell.GetDistance(Cell) <= skillPassive.ModelClass.AttRange && c.unitClass.SoldiersNowNum > 0);
                if (list != null && list.Count > 0)
                {
                    iRoundSelfUnitNum = list.Count;
                    PhyDefenceAddRate = PhyDefenceAddRate + iRoundSelfUnitNum * skillPassive.ModelClass.PhyDefAddRate;
                }
            }
        }
    }

    /// <summary>
    /// Only skill 10002 leaves state on cells, so only its markings need removing.
    /// </summary>
    public void RemovePassiveSkillEff()
    {
        if (skillPassive != null)
        {
            if (skillPassive.ModelID == 10002)
            {
                if (cellsPassiveEff != null)
                {
                    cellsPassiveEff.ForEach(b => b.RemovePassiveSkillEff(this));
                }
            }
        }
    }
    public virtual bool IsCellNotTaken(Cell cell)
    {
        return !cell.IsTaken;
    }

    public virtual bool IsCellMovableTo(Cell cell)
    {
        if (cell.IsTaken)
        {
            return false;
        }
        return cell.iTakenUnit == -1;
    }

    /// <summary>
    /// Cells held by this unit's own player are traversable, so paths can pass through allies.
    /// IsCellMovableTo still requires an empty cell to stop on.
    /// </summary>
    public virtual bool IsCellTraversable(Cell cell)
    {
        if (cell.IsTaken)
        {
            return false;
        }
        if (cell.iTakenUnit == -1 || cell.iTakenUnit == unitClass.PlayerNumber)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Lists the cells this unit can stop on. Each empty cell within MovementPoints by hex distance
    /// gets a path over traversable cells, and is accepted when the path cost is above 0 and within
    /// MovementPoints. Every cell on accepted paths is collected, then filtered to empty cells
    /// without duplicates. Each candidate's iMoveExtra records whether its path is longer than
    /// TotalMovementPoints.
    /// </summary>
    public List<Cell> GetAvailableDestinations(List<Cell> cells)
    {
        var availableDestinationTiles = new List<Cell>();
        var journeyTiles = new List<Cell>();
        var path = new List<Cell>();
        var journeyTilesAvailableToMove = new List<Cell>();
        foreach (var s in cells)
        {
            if (s.GetDistance(Cell) <= MovementPoints)
            {
                if (IsCellMovableTo(s))
                {
                    journeyTilesAvailableToMove.Add(s);
                }
                if (IsCellTraversable(s))
                {
                    journeyTiles.Add(s);
                }
            }
        }
        journeyTiles.Add(Cell);
        foreach (var s2 in journeyTilesAvailableToMove)
        {
            if (s2.Equals(Cell))
            {
                continue;
            }
            // FindPath refills the shared graph each time, so this path must be costed before the
            // next call.
            path = FindPath(journeyTiles, s2);
            int iCost = GetPathCost(path,s2);
            if (iCost > 0 &&
                iCost <= MovementPoints)
            {
                availableDestinationTiles.AddRange(path);
            }
            if (path.Count > TotalMovementPoints)
            {
                s2.iMoveExtra = 1;
            }
            else
            {
                s2.iMoveExtra = 0;
            }
        }
        return availableDestinationTiles.FindAll(IsCellMovableTo).Distinct().ToList();
    }

    /// <summary>
    /// Adds the movement cost of every path cell. If the destination is a swamp, its MoveCost is
    /// taken off. If the destination's cost modulo 1000 is 100 or more, another 100 is taken off.
    /// For non-swamp cells costing 1, 1 and 101 that end on the 101 cell, the sum is 103 and the
    /// result is 3.
    /// </summary>
    int GetPathCost(List<Cell> path,Cell cellEnd)
    {
        int iCostNow = path.Sum(c => c.GetMovementCost(this));
        int iCostEnd = cellEnd.GetMovementCost(this);
        if (cellEnd.cellAddType == CellsAddType.Swamp)
        {
            iCostNow -= cellEnd.cellAddModelClass.MoveCost;
        }
        if (iCostEnd%1000 >= 100)
        {
            iCostNow -= 100;
        }
        return iCostNow;
    }

    public List<Cell> GetCellsByDistance(List<Cell> cells,int iDistance)
    {
        return cells.FindAll(c => c.GetDistance(Cell) <= iDistance);
    }

    /// <summary>
    /// Starts from the unit's own cell unless moveBegin is given, and builds the graph fresh for
    /// each search.
    /// </summary>
    public List<Cell> FindPath(List<Cell> cells, Cell destination,Cell moveBegin = null)
    {
        if (moveBegin == null)
        {
            moveBegin =Cell;
        }
        return _pathfinder.FindPath(GetGraphEdges(cells, moveBegin), moveBegin, destination);
    }

    /// <summary>
    /// Nodes are the traversable cells plus the start cell. Each edge leads to a traversable
    /// neighbour and is weighted by that neighbour's movement cost, which is the cost of stepping
    /// into it.
    /// </summary>
    protected virtual Dictionary<Cell, Dictionary<Cell, int>> GetGraphEdges(List<Cell> cells,Cell moveBegin)
    {
        if (ret.Count > 0)
        {
            ret.Clear();
        }
        foreach (var cell in cells)
        {
            if (IsCellTraversable(cell) || cell.Equals(moveBegin))
            {
                ret[cell] = new Dictionary<Cell, int>();
                foreach (var c in cell.GetNeighbours(cells).FindAll(IsCellTraversable))
                {
                    ret[cell][c] = c.GetMovementCost(this);
                }
            }
        }
        return ret;
    }
    /// <summary>
    /// A null argument only shows the current soldier count. When the count is unchanged but HP
    /// fell, the bar animates within the front soldier. With 30 HP per soldier, HitPoints 4500 and
    /// new HP 4490, it goes from 30 to 20 of 30. A changed count just stores the new HP.
    /// </summary>
    private void UpdateHpBar(MatchAttactValueClass valueClass)
    {
        if (unitClass == null)
        {
            return;
        }
        if (valueClass != null)
        {
            unitMatchCanvas.ChangeSoliderNum(valueClass.UnitNowNum, false);

            if (valueClass.UnitNowNum == unitClass.SoldiersNowNum)
            {
                if (valueClass.HpNow < HitPoints)
                {
                    // A remainder of 0 means the front soldier is at full life.
                    int iRest = Convert.ToInt32(HitPoints % unitClass.LifePerSoldier);
                    if (iRest == 0)
                    {
                        iRest = unitClass.LifePerSoldier;
                    }
                    int iNow = Convert.ToInt32(valueClass.HpNow % unitClass.LifePerSoldier);
                    if (iNow < 0)
                    {
                        iNow = 0;
                    }
                    HitPoints = valueClass.HpNow;
                    if (HitPoints < 0)
                    {
                        HitPoints = 0;
                    }
                    unitMatchCanvas.ChangeLifeBar(iRest, iNow, unitClass.LifePerSoldier);
                }
            }
            else
            {
                HitPoints = valueClass.HpNow;
            }
        }
        else
        {
            unitMatchCanvas.ChangeSoliderNum(unitClass.SoldiersNowNum, true);
        }
    }
    /// <summary>
    /// Returns a low and high base damage. Damage is soldiers × hurt per soldier × (100 + passive
    /// bonus)/100 × AttackValue / defence. Defence is magic for AttType 2 and physical otherwise,
    /// raised by the defender's rate, and replaced by 1 if negative. The level ratio raises the
    /// high value when above 1 and lowers the low value otherwise.
    /// </summary>
    public float[] GetBaseHurtValue(Unit unitDef,Cell cellAtt)
    {
        float fltLvlRate = 1;
        if (unitDef.unitClass.UnitLvl > 0)
        {
            fltLvlRate = unitClass.UnitLvl/(unitDef.unitClass.UnitLvl*1.0f);
        }
        int iHurtAddRate = 0;
        if (skillPassive != null && skillPassive.ModelClass.HurtAddRate > 0)
        {
            // The passive bonus is HurtAddRate for each own unit near the attacking cell; two
            // units at 10 give +20%.
            List<Unit> listUnitSelf =cellGrid.GetUnitsByDistance(cellAtt,skillPassive.ModelClass.AttRange,this).FindAll(u => u.PlayerNumber == PlayerNumber);
            if (listUnitSelf != null && listUnitSelf.Count > 0)
            {
                iHurtAddRate = listUnitSelf.Count*skillPassive.ModelClass.HurtAddRate;
            }
        }
        float fltHurt = unitClass.SoldiersNowNum*unitClass.HurtPerSoldier*(100+iHurtAddRate)/100.0f;
        float fltDef = 0;
        if (unitClass.ModelClass.AttType == 2)
        {
            fltDef = unitDef.unitClass.MagicDefence +unitDef.unitClass.MagicDefence*unitDef.MagDefenceAddRate;
        }
        else
        {
            fltDef = unitDef.unitClass.PhysicalDefence +unitDef.unitClass.PhysicalDefence*unitDef.PhyDefenceAddRate;
        }

        if (fltDef < 0)
        {
            fltDef = 1;
        }
        // For example, 100 soldiers × 10 hurt = 1000, × attack 50 / defence 100 = 500. Level 20
        // against level 10 then gives [500, 1000], and level 10 against level 20 gives [250, 500].
        fltHurt = fltHurt*unitClass.AttackValue/(fltDef*1.0f);
        float[] arrHurt = new float[] { Mathf.Floor(fltHurt), Mathf.Floor(fltHurt) };
        if (fltLvlRate > 1)
        {
            arrHurt[1] = Mathf.Floor(fltHurt*fltLvlRate);
        }
        else
        {
            arrHurt[0] = Mathf.Floor(fltHurt*fltLvlRate);
        }
        return arrHurt;
    }
    /// <summary>
    /// Scales the base pair by iHurtRate percent, adds the cell and unit-type percentage, then
    /// applies the defender's passive reduction. [500, 1000] with +30% becomes [650, 1300], and a
    /// 20% reduction gives [520, 1040].
    /// </summary>
    public float[] GetHurtValueByPara(Unit unitAtt,Unit unitDef,Cell cellAtt,int iHurtRate = 100)
    {
        float[] arrHurt = GetBaseHurtValue(unitDef, cellAtt);
        arrHurt[0] = arrHurt[0]*(iHurtRate/100.0f);
        arrHurt[1] = arrHurt[1] * (iHurtRate / 100.0f);
        float fltCellValue = UnitFunctionClass.GetCellAddValue(unitAtt,unitDef,cellAtt);
        arrHurt[0] = arrHurt[0] + arrHurt[0]*(fltCellValue/100.0f);
        arrHurt[1] = arrHurt[1] + arrHurt[1] * (fltCellValue / 100.0f);
        if (unitDef.skillPassive!=null)
        {
            int iRate = unitDef.skillPassive.GetDamageReduce(unitAtt);
            arrHurt[0] = arrHurt[0]*((100 - iRate)/100.0f);
            arrHurt[1] = arrHurt[1] * ((100 - iRate) / 100.0f);
        }
        return arrHurt;
    }

    /// <summary>
    /// DamageType 1 skills scale with this unit's lost HP: 1000 lost at BaseDamage 50 gives 500.
    /// Other skills take the base pair × iHurtRate% × skill percent, then add the cell percentage.
    /// The defender's passive reduction applies in both cases.
    /// </summary>
    public float[] GetSkillHurtValueByPara(Unit unitDef, Cell cellAtt, SkillClass skillClass, int iSkillHurtPos,int iHurtRate = 100)
    {
        float[] arrHurt = new float[2];
        if (skillClass.ModelClass.DamageType == 1)
        {
            float fltHurts = Mathf.Floor((TotalHitPoints - HitPoints)*skillClass.ModelClass.BaseDamage/100.0f);
            arrHurt[0] = fltHurts;
            arrHurt[1] = fltHurts;
        }
        else
        {
            arrHurt = GetBaseHurtValue(unitDef, cellAtt);
            arrHurt[0] = arrHurt[0]*iHurtRate/100.0f;
            arrHurt[1] = arrHurt[1]*iHurtRate/100.0f;
            float fltSkillHurt = skillClass.ModelClass.BaseDamage;
            // Position −1 uses DamageSpurting. Later positions lose DamageDel per step, so base
            // 120 with DamageDel 20 at position 2 gives 80%. Results below 0 become 0.
            if (iSkillHurtPos == -1)
            {
                fltSkillHurt = skillClass.ModelClass.DamageSpurting;
            }
            else if (iSkillHurtPos > 0)
            {
                fltSkillHurt = fltSkillHurt - skillClass.ModelClass.DamageDel*iSkillHurtPos;
            }
            if (fltSkillHurt < 0)
            {
                fltSkillHurt = 0;
            }

            arrHurt[0] = arrHurt[0] * fltSkillHurt / 100.0f;
            arrHurt[1] = arrHurt[1] * fltSkillHurt / 100.0f;
            float fltCellValue = 0;
            // Swap skills work out the cell bonus as if the two units had already changed cells.
            if (skillClass.ModelClass.IsChange == 1)
            {
                fltCellValue = UnitFunctionClass.GetCellAddValue(this, unitDef, unitDef.Cell, Cell);
            }
            else
            {
                fltCellValue = UnitFunctionClass.GetCellAddValue(this, unitDef);
            }
            arrHurt[0] = arrHurt[0] + arrHurt[0]*fltCellValue/100.0f;
            arrHurt[1] = arrHurt[1] + arrHurt[1] * fltCellValue / 100.0f;
        }
        if (unitDef.skillPassive != null)
        {
            int iRate = unitDef.skillPassive.GetDamageReduce(this);
            arrHurt[0] = arrHurt[0]*(100 - iRate)/100.0f;
            arrHurt[1] = arrHurt[1] * (100 - iRate) / 100.0f;
        }
        return arrHurt;
    }
    /// <summary>
    /// Sets the integer Status parameter on one animator, or on the first iModelUnitNum animators
    /// when none is given. Statuses 1 and 10 run at double speed and start the move sound; any
    /// other status stops it when blnSoundEnd is true.
    /// </summary>
    public virtual void ChangeAnimator(int iStatus,Animator animPerson = null,bool blnSoundEnd = true)
    {
        if (blnSoundEnd && iStatus != 1 && iStatus != 10)
        {
            SoundManager.GetInstance().MoveSoundEnd(unitClass.ModelClass.Type, unitClass.ModelClass.Gender);
        }
        if (animPerson == null)
        {
            for (int i = 0; i < iModelUnitNum; i++)
            {
                arrAnimPerson[i].speed = 1;
            }
        }
        else
        {
            animPerson.speed = 1;
        }
        if (iStatus == 1 || iStatus == 10)
        {
            if (animPerson == null)
            {
                for (int i = 0; i < iModelUnitNum; i++)
                {
                    arrAnimPerson[i].speed = 2;
                }
            }
            else
            {
                animPerson.speed = 2;
            }
            SoundManager.GetInstance().MoveSoundBegin(unitClass.ModelClass.Type, unitClass.ModelClass.Gender);
            if (animPerson == null)
            {
                for (int i = 0; i < iModelUnitNum; i++)
                {
                    arrAnimPerson[i].SetInteger("Status", iStatus);
                }
            }
            else
            {
                animPerson.SetInteger("Status", iStatus);
            }
        }
        else if (iStatus == 2)
        {
            if (animPerson == null)
            {
                for (int i = 0; i < iModelUnitNum; i++)
                {
                    arrAnimPerson[i].SetInteger("Status", 2);
                }
            }
            else
            {
                animPerson.SetInteger("Status", 2);
            }
        }
        else if (iStatus == 3)
        {
            if (unitAttactBy != null)
            {
                SoundManager.GetInstance().DefendSoundBegin(unitClass, unitAttactBy.unitClass);
            }
            else
            {
                SoundManager.GetInstance().DefendSoundBegin(unitClass);
            }
            // Hit (3) and death (4) force Status through 0 first when it is not already 0, and a
            // hit sets isAttacted, which pauses the position reset animations.
            isAttacted = true;
            if (animPerson == null)
            {
                for (int i = 0; i < iModelUnitNum; i++)
                {
                    if (arrAnimPerson[i].GetInteger("Status")!=0)
                    {
                        arrAnimPerson[i].SetInteger("Status", 0);
                    }
                    arrAnimPerson[i].SetInteger("Status", 3);
                }
            }
            else
            {
                if (animPerson.GetInteger("Status")!=0)
                {
                    animPerson.SetInteger("Status", 0);
                }
                animPerson.SetInteger("Status", 3);
            }
        }
        else if (iStatus == 4)
        {
            // A whole-unit death also frees the cell and plays the death sound and particle; a
            // single model's death only animates that model.
            if (animPerson == null)
            {
                Cell.iTakenUnit = -1;
                if (unitAttactBy != null)
                {
                    SoundManager.GetInstance().DeadSoundBegin(unitClass, unitAttactBy.unitClass);
                }
                else
                {
                    SoundManager.GetInstance().DeadSoundBegin(unitClass);
                }
                for (int i = 0; i < iModelUnitNum; i++)
                {
                    if (arrAnimPerson[i].GetInteger("Status")!=0)
                    {
                        arrAnimPerson[i].SetInteger("Status", 0);
                    }
                    arrAnimPerson[i].SetInteger("Status", 4);
                }
                UIManager.GetInstance().AddParticle(ParticlePathName.Particles_Match_SiWang, listTfPerson[0]);
            }
            else
            {
                if (animPerson.GetInteger("Status")!=0)
                {
                    animPerson.SetInteger("Status", 0);
                }
                animPerson.SetInteger("Status", 4);
            }
        }
        else if (iStatus>0)
        {
            if (animPerson == null)
            {
                for (int i = 0; i < iModelUnitNum; i++)
                {
                    arrAnimPerson[i].SetInteger("Status", iStatus);
                }
            }
            else
            {
                animPerson.SetInteger("Status", iStatus);
            }
        }
        else
        {
            if (animPerson == null)
            {
                for (int i = 0; i < iModelUnitNum; i++)
                {
                    arrAnimPerson[i].SetInteger("Status",0);
                }
            }
            else
            {
                animPerson.SetInteger("Status",0);
            }
        }
    }

    /// <summary>
    /// Shows the bonus marker when this unit's type is in the attacker's list of favoured target
    /// types.
    /// </summary>
    public void ShowAttactedAdd(Unit unitAtt)
    {
        if (unitAtt.unitClass.ArrHurtToUnit != null)
        {
            for (int i = 0; i < unitAtt.unitClass.ArrHurtToUnit.Length; i++)
            {
                if (unitAtt.unitClass.ArrHurtToUnit[i] == unitClass.UnitType)
                {
                    unitMatchCanvas.ShowAttAdd(true);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Each hex side is a −60° step around z, so side 3 faces −180°.
    /// </summary>
    public void SetPersonRotationByPos(int iPosTo,Transform tfPerson = null)
    {
        if (tfPerson != null)
        {
            tfPerson.localEulerAngles = new Vector3(0, 0, -60*iPosTo);
        }
        else
        {
            foreach (var transform in listTfPerson)
            {
                transform.localEulerAngles = new Vector3(0, 0, -60*iPosTo);
            }
        }
    }
    /// <summary>
    /// An angle from atan2 is turned by −30° to match the model's facing; 90° becomes 60°.
    /// </summary>
    public void SetPersonRotation(float fltRot,Transform tfPerson = null)
    {
        if (tfPerson != null)
        {
            tfPerson.localEulerAngles = new Vector3(0, 0, -30+fltRot);
        }
        else
        {
            foreach (var transform in listTfPerson)
            {
                transform.localEulerAngles = new Vector3(0, 0, -30+fltRot);
            }
        }
    }
    /// <summary>
    /// Stores the buff without applying it; OnTurnStart applies it along with the other buffs.
    /// </summary>
    public void AddBuff(Buff buff)
    {
        Buffs.Add(buff);
    }
    /// <summary>
    /// Spawns the effect on every body model. The first model's copy sits at z −1 with its particle
    /// scale doubled. With a target the copies reparent to the target's parent and fly there in 0.3
    /// seconds. A positive distance turns on that arc child, tilted by fltRot.
    /// </summary>
    public void SetPersonModelEff(ParticlePathName particlePathName,Transform tfEffMoveEnd = null,int iAttDis = 0,float fltRot = 0)
    {
        for (int i = 0; i < iModelUnitNum; i++)
        {
            GameObject goEff = UIManager.GetInstance().AddParticle(particlePathName, arrTfPersonModel[i]);
            if (i == 0)
            {
                goEff.transform.localPosition = new Vector3(0, 0, -1);
                ParticleScaler particleScaler = goEff.GetComponent<ParticleScaler>();
                if (particleScaler != null)
                {
                    particleScaler.particleScale = particleScaler.particleScale*2;
                }
            }
            if (tfEffMoveEnd != null)
            {
                goEff.transform.SetParent(tfEffMoveEnd.parent);
                goEff.transform.DOMove(tfEffMoveEnd.position, 0.3f);
            }
            if (iAttDis>0)
            {

                Transform tfHuXian = goEff.transform.FindChild("huxian/huxian"+iAttDis);
                if (tfHuXian !=null)
                {
                    tfHuXian.gameObject.SetActive(true);
                    tfHuXian.localEulerAngles = tfHuXian.localEulerAngles + new Vector3(fltRot, 0, 0);
                }
            }

        }
    }
    /// <summary>
    /// Same as the enum version, but loads the effect by name and has no flying or arc options.
    /// </summary>
    public void SetPersonModelEff(string strParticlePathName)
    {
        for (int i = 0; i < iModelUnitNum; i++)
        {
            GameObject goEff = UIManager.GetInstance().AddParticleByName(strParticlePathName, arrTfPersonModel[i]);
            if (i == 0)
            {
                goEff.transform.localPosition = new Vector3(0, 0, -1);
            }
        }
    }
}
