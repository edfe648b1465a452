using System;
using System.Collections.Generic;
using System.IO;
using LitJson;
using LuaFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static OnServer;

public class BattleTests
{
    // A unit as the board sees it, without the scene's soldier models and cards.
    class BoardUnit : Unit
    {
        /// <summary>
        /// Every marking hook is a no-op, so units can sit on the board without the scene's
        /// highlighter and soldier objects.
        /// </summary>
        public override void MarkAsAttacking(Dictionary<uint, Unit> dicSendUnitAttTo) { }
        public override void MarkAsFriendly() { }
        public override void MarkAsReachableEnemy() { }
        public override void MarkAsSameEnemy() { }
        public override void MarkAsSelected(bool blnEff) { }
        public override void MarkAsFinished() { }
        public override void UnMark() { }
    }

    static void Tables()
    {
        // The engine loop is reset for every test; a ResourceManager is added only when the shared
        // AppFacade does not hold one yet, so later tests reuse it.
        EngineLoop.Reset();
        if (AppFacade.Instance.GetManager<ResourceManager>("ResourceManager") == null)
            AppFacade.Instance.AddManager<ResourceManager>("ResourceManager");
    }

    // The cells of a cols x rows map, as CreateMapByJson leaves them.
    static List<Cell> Board(int iCols, int iRows)
    {
        // Cells are made column by column, so iID is c * iRows + r; on a 5x5 board, [2,3] gets 13.
        var cells = new List<Cell>();
        for (int c = 0; c < iCols; c++)
            for (int r = 0; r < iRows; r++)
            {
                var cell = new GameObject("[" + c + "," + r + "]").AddComponent<MyHexagon>();
                cell.OffsetCoord = new Vector2(c, r);
                cell.iID = cells.Count;
                cells.Add(cell);
            }
        return cells;
    }

    static Cell At(List<Cell> cells, int c, int r)
    {
        // A linear search by offset coordinate, returning null when the coordinate is off the
        // board.
        return cells.Find(x => x.OffsetCoord == new Vector2(c, r));
    }

    static Unit UnitOn(Cell cell, int iModelID, byte iPlayer)
    {
        var unit = new GameObject("Unit").AddComponent<BoardUnit>();
        var uc = new UnitClass();
        uc.ModelID = iModelID;
        // AttackRange is copied from the class only after UpdateUnitRealValue has run for this
        // model and player.
        uc.UpdateUnitRealValue(iPlayer);
        unit.unitClass = uc;
        unit.PlayerNumber = iPlayer;
        unit.AttackRange = uc.AttackRange;
        unit.Cell = cell;
        // The cell records its owner's player number; an empty cell reads -1 in the knock-back
        // test. IsTaken is left alone, so a blocked cell and an occupied cell are separate marks.
        cell.iTakenUnit = iPlayer;
        return unit;
    }

    [Fact]
    public void PathGoesAroundBlockedCellsAndNeverIntoAnEnemy()
    {
        Tables();
        List<Cell> cells = Board(5, 5);
        // Column 2 is blocked at rows 1 to 3, the unit starts at [1,2], and an enemy holds [3,3].
        foreach (int r in new[] { 1, 2, 3 }) At(cells, 2, r).IsTaken = true;
        Unit unit = UnitOn(At(cells, 1, 2), 101, 0);
        At(cells, 3, 3).iTakenUnit = 1;

        List<Cell> path = unit.FindPath(cells, At(cells, 3, 2));

        // The path runs from the target back to the start, so path[0] is the target. The loop
        // walks it from the far end and checks that every step is one cell long, unblocked and not
        // the enemy's.
        Assert.Equal(At(cells, 3, 2), path[0]);
        Cell prev = unit.Cell;
        for (int i = path.Count - 1; i >= 0; i--)
        {
            Assert.Equal(1, prev.GetDistance(path[i]));
            Assert.False(path[i].IsTaken);
            Assert.NotEqual(1, path[i].iTakenUnit);
            prev = path[i];
        }
        // Going round the blocked column takes four steps.
        Assert.Equal(4, path.Count);
        // A path onto the enemy's own cell comes back empty.
        Assert.Empty(unit.FindPath(cells, At(cells, 3, 3)));
    }

    [Fact]
    public void HexDistanceNeighboursAndWalls()
    {
        Tables();
        List<Cell> cells = Board(6, 6);
        Cell center = At(cells, 2, 2);

        // Distances count hex steps between offset coordinates: [0,0] to [3,2] is 3, and [1,2] to
        // [3,2] is 2.
        Assert.Equal(3, At(cells, 0, 0).GetDistance(At(cells, 3, 2)));
        Assert.Equal(2, At(cells, 1, 2).GetDistance(At(cells, 3, 2)));
        List<Cell> neighbours = center.GetNeighbours(cells);
        // An inner cell has six neighbours; the corner [0,0] has only three.
        Assert.Equal(6, neighbours.Count);
        foreach (Cell n in neighbours)
        {
            // Each neighbour's side number maps back to its coordinate. Seen from the neighbour,
            // the centre lies on the opposite side, three sides round: side 1 pairs with 4, and
            // side 4 with 1.
            int iPos = center.GetPosByNeighbours(n);
            Assert.Equal(n.OffsetCoord, center.GetOneGetNeighboursByPos((byte)iPos));
            Assert.Equal((iPos + 3) % 6, n.GetPosByNeighbours(center));
        }
        Assert.Equal(3, At(cells, 0, 0).GetNeighbours(cells).Count);

        // A wall on side 1 cuts that neighbour off, for moves and for outlines that judge walls.
        center.arrboundType[1] = 1;
        // An arrboundType of 1 on side 1 makes that side a wall.
        Vector2 v2Wall = center.GetOneGetNeighboursByPos(1);
        Assert.DoesNotContain(center.GetNeighbours(cells), c => c.OffsetCoord == v2Wall);
        // GetHasNeighbours judges walls by default and reports 0 for the walled side; passed
        // false, it ignores walls and reports 1.
        Assert.Equal(0, center.GetHasNeighbours(cells)[1]);
        Assert.Equal(1, center.GetHasNeighbours(cells, false)[1]);
        // With 4 as the second argument the walk finds two cells; with 1 it stops at the wall
        // unless the third argument is 3.
        Assert.Equal(2, center.GetCellsByDir(cells, 2, 4, 1, 0).Count);
        Assert.Empty(center.GetCellsByDir(cells, 2, 1, 1, 0));
        Assert.Equal(2, center.GetCellsByDir(cells, 2, 1, 3, 0).Count);
    }

    [Fact]
    public void DamageBreakdownAddsHeightTerrainUnitTypeAndCrit()
    {
        Tables();
        List<Cell> cells = Board(4, 4);
        // The attacker stands one level up and the defender in forest; 1000 is the base damage and
        // 50 the crit handed in. HurtAddValue 20 turns into the 200 type bonus on a base of 1000,
        // just as HurtAdd 50 gives 60 on 120 in the counter match test.
        Cell high = At(cells, 1, 1);
        high.iCellHeight = 1;
        Cell forest = At(cells, 2, 1);
        forest.cellAddType = CellsAddType.Forest;
        forest.cellAddModelClass = CellTypeClass.GetCellModelClassByModelID((int)CellsAddType.Forest);
        Unit guanYu = UnitOn(high, 102, 0);
        guanYu.unitClass.HurtAddValue = 20;
        Unit huangZhong = UnitOn(forest, 104, 1);

        HurtValueClass hurt = guanYu.unitClass.GetHurtValueClassByPara(guanYu, huangZhong, 1000, 50);

        // Each part is an amount on the base of 1000: the height adds 200 and the forest takes 150
        // off. iUnitType 4 is the counter type found, and the crit passes through as given.
        Assert.Equal(200, hurt.iHeightValue);
        Assert.Equal(-150, hurt.iForestValue);
        Assert.Equal(4, hurt.iUnitType);
        Assert.Equal(200, hurt.iUnitTypeValue);
        Assert.Equal(50u, hurt.iCritValue);

        // From below there is no height bonus; a swamp lowers the defence; no counter type, no bonus.
        Cell swamp = At(cells, 0, 2);
        // The swamp cell [0,2] has height 0, so liuBei stands below the raised cell.
        swamp.cellAddType = CellsAddType.Swamp;
        swamp.cellAddModelClass = CellTypeClass.GetCellModelClassByModelID((int)CellsAddType.Swamp);
        Unit liuBei = UnitOn(swamp, 101, 1);
        // With liuBei striking up from the low swamp at guanYu, there is no height part.
        HurtValueClass hurt2 = huangZhong.unitClass.GetHurtValueClassByPara(liuBei, guanYu, 1000, 0);
        Assert.Equal(0, hurt2.iHeightValue);
        HurtValueClass hurt3 = guanYu.unitClass.GetHurtValueClassByPara(guanYu, liuBei, 1000, 0);
        // Against a defender on the swamp, the swamp adds 200.
        Assert.Equal(200, hurt3.iSwampValue);
        Assert.Equal(0, hurt3.iUnitTypeValue);
    }

    [Fact]
    public void SkillRangeReplacesAttackRangeAndWallsStopMelee()
    {
        Tables();
        List<Cell> cells = Board(6, 6);
        // The unit's own range is forced to 1 and the enemy is out of it, so only the skill's
        // range reaches the enemy.
        Unit zhuge = UnitOn(At(cells, 1, 1), 103, 0);
        zhuge.AttackRange = 1;
        Unit enemy = UnitOn(At(cells, 4, 1), 201, 1);
        SkillClass fire = new SkillClass();
        fire.ModelID = 10301;

        Assert.False(zhuge.IsUnitAttackable(enemy, zhuge.Cell, null));
        Assert.True(zhuge.IsUnitAttackable(enemy, zhuge.Cell, fire));
        Assert.True(fire.JudgePlay(zhuge.Cell, enemy, null));
        // With no uses left, the skill can no longer be played.
        fire.PlayNum = 0;
        Assert.False(fire.JudgePlay(zhuge.Cell, enemy, null));

        // A melee unit cannot strike across a wall side of its own cell.
        Unit guanYu = UnitOn(At(cells, 3, 3), 102, 0);
        // The target stands in the cell next to guanYu's.
        Cell front = At(cells, 3, 4);
        Unit target = UnitOn(front, 201, 1);
        Assert.True(guanYu.IsUnitAttackable(target, guanYu.Cell, null));
        // The wall goes on the side of the attacker's cell that faces the target.
        guanYu.Cell.arrboundType[guanYu.Cell.GetPosByNeighbours(front)] = 1;
        Assert.False(guanYu.IsUnitAttackable(target, guanYu.Cell, null));
    }

    [Fact]
    public void BuffsApplyOnTurnStartAndUndoWhenTheyRunOut()
    {
        Tables();
        List<Cell> cells = Board(3, 3);
        var unit = new GameObject("Unit").AddComponent<BoardUnit>();
        unit.Cell = At(cells, 1, 1);
        unit.Initialize();
        unit.unitClass = new UnitClass();
        // A turn start gives 3 movement from this, as the asserts below read.
        unit.MovementPointAdd = 3;

        // Applied on a turn start, kept while its rounds last, undone and dropped after.
        unit.AddBuff(new AttackBuff(1, 10));
        // The buff applies on the first turn start and survives one turn end; the second turn end
        // undoes the 10 and drops the buff from Buffs.
        unit.OnTurnStart(1);
        Assert.Equal(10, unit.AttackAdd);
        unit.EndMatchTurn();
        Assert.Equal(10, unit.AttackAdd);
        unit.EndMatchTurn();
        Assert.Equal(0, unit.AttackAdd);
        Assert.Empty(unit.Buffs);

        // A one-round stop spares the round it was cast in and takes the next one's movement.
        unit.AddBuff(new NextTurnMoveBuff(1, 0, 1));
        // Movement is 3 in the round the stop was cast, 0 on the next turn start, and 3 again one
        // round later.
        unit.OnTurnStart(0);
        Assert.Equal(3, unit.MovementPoints);
        unit.EndMatchTurn();
        unit.OnTurnStart(0);
        Assert.Equal(0, unit.MovementPoints);
        unit.EndMatchTurn();
        unit.OnTurnStart(0);
        Assert.Equal(3, unit.MovementPoints);
    }

    /// <summary>
    /// These wrap OnServer's helpers with the parent first; Go returns the child's Transform.
    /// </summary>
    static T Add<T>(Transform tfParent, string strName) where T : Component { return OnServer.Add<T>(tfParent, strName); }
    static Transform Go(Transform tfParent, string strName) { return Child(tfParent, strName).transform; }

    // The hero card of the unit strips and the result row (UnitChooseCard, Match/AwardCard).
    static GameObject CardPrefab(string strName)
    {
        // The unit card layout, plus a hidden ImgExpBg strip on the root holding ImgExpBar and
        // TextExp.
        Transform root = Go(null, strName);
        HeroCard card = Add<HeroCard>(root, "UnitCard");
        card.tfTransform = card.transform;
        card.textHitPoint = Add<Text>(card.transform, "TextNum");
        card.imgTop = Add<Image>(card.transform, "ImgTop");
        card.imgLogo = Add<Image>(card.transform, "ImgLogo");
        card.imgGreen = Add<Image>(card.transform, "ImgGreen");
        card.processSlider = Add<Slider>(card.transform, "Slider");
        card.unitType = Add<UnitType>(card.transform, "UnitType");
        card.unitType.textType = Add<Text>(card.unitType.transform, "Text");
        card.tfStarParent = Go(card.transform, "Stars");
        for (int i = 1; i <= 5; i++) Go(card.tfStarParent, "ImgStar" + i).gameObject.SetActive(false);
        Transform tfExp = Go(root, "ImgExpBg");
        Add<Image>(tfExp, "ImgExpBar");
        Add<Text>(tfExp, "TextExp");
        tfExp.gameObject.SetActive(false);
        return root.gameObject;
    }

    static MatchHurtPanel HurtPanelPrefab()
    {
        MatchHurtPanel panel = Add<MatchHurtPanel>(null, "HurtPanel");
        // Every hurt-type panel carries a CanvasGroup alongside its label, icon and two value
        // texts.
        panel.gameObject.AddComponent<CanvasGroup>();
        panel.textAddType = Add<Text>(panel.transform, "TextAddType");
        panel.imgIcon = Add<Image>(panel.transform, "ImgIcon");
        panel.textValue = Add<Text>(panel.transform, "TextValue");
        panel.textCritValue = Add<Text>(panel.transform, "TextCritValue");
        return panel;
    }

    // A unit on the board: the soldier models (Person with its animator), highlighter and effects.
    static GameObject UnitPrefab()
    {
        // Highlighter images, five hidden effects texiao_1 to texiao_5, and six soldier prefab
        // slots.
        MyUnit unit = Add<MyUnit>(null, "Unit");
        Transform tfHigh = Go(unit.transform, "Highlighter");
        Add<Image>(tfHigh, "ImageChange");
        Add<Image>(tfHigh, "ImageBase");
        Transform tfTeXiao = Go(unit.transform, "TeXiao");
        for (int i = 1; i <= 5; i++) Go(tfTeXiao, "texiao_" + i).gameObject.SetActive(false);
        unit.arrGoPrefPerson = new GameObject[6];
        // Slot 0 is a bare PersonRoot. Slots 1 to 5 are Person objects, each with a flag and a
        // Person model holding an Animator, a PersonAnimEvent and a skinned mesh named Base.
        unit.arrGoPrefPerson[0] = Child(null, "PersonRoot");
        for (int i = 1; i < 6; i++)
        {
            Person person = Add<Person>(null, "Person_" + i);
            person.goFlag = Child(person.transform, "Flag");
            Transform tfModel = Go(person.transform, "Person");
            tfModel.gameObject.AddComponent<Animator>();
            tfModel.gameObject.AddComponent<PersonAnimEvent>();
            Add<SkinnedMeshRenderer>(tfModel, "Base");
            unit.arrGoPrefPerson[i] = person.gameObject;
        }
        // Each of the two material sets holds five materials, each made fresh.
        unit.arrMaterialNan = new Material[5];
        unit.arrMaterialNv = new Material[5];
        for (int i = 0; i < 5; i++) { unit.arrMaterialNan[i] = new Material(); unit.arrMaterialNv[i] = new Material(); }
        // The soldier models are prefabs of their own that the unit prefab points at.
        foreach (GameObject go in unit.arrGoPrefPerson) EngineLoop.RegisterResource("Prefabs/Match/Person/" + go.name, go);
        return unit.gameObject;
    }

    static GameObject UnitCanvasPrefab()
    {
        // The canvas above a unit: the attack-bonus icon, the hurt panel with its type icon and
        // value, the soldier count on its background, and the life bar.
        UnitMatchCanvas canvas = Add<UnitMatchCanvas>(null, "UnitMatchCanvas");
        canvas.imgAttAdd = Add<Image>(canvas.transform, "ImgAttAdd");
        canvas.goPanelHurt = Child(canvas.transform, "PanelHurt");
        canvas.imgAttType = Add<Image>(canvas.goPanelHurt.transform, "ImgAttType");
        canvas.textHurtValue = Add<Text>(canvas.goPanelHurt.transform, "TextHurt");
        canvas.tfNumBg = Add<Image>(canvas.transform, "NumBg").transform;
        canvas.textSoliderNum = Add<Text>(canvas.tfNumBg, "TextNum");
        canvas.goLifeBarBg = Child(canvas.transform, "LifeBarBg");
        canvas.imgLifeBar = Add<Image>(canvas.goLifeBarBg.transform, "LifeBar");
        return canvas.gameObject;
    }

    static GameObject EndLayerPrefab()
    {
        MatchEndLayer layer = Add<MatchEndLayer>(null, "MatchEndLayer");
        Transform tf = layer.transform;
        layer.tfWin = Go(tf, "Win");
        // The win background holds two hidden decorations. The win, second-win and lost roots all
        // start hidden, so whichever one is active shows the result.
        Go(Go(layer.tfWin, "ImgWinBg"), "ImgWin").gameObject.SetActive(false);
        Go(layer.tfWin.Find("ImgWinBg"), "DaHuoQuanSheng").gameObject.SetActive(false);
        layer.tfWin2 = Go(tf, "Win2");
        layer.tfLost = Go(tf, "Lost");
        Add<Text>(layer.tfLost, "ImgLost");
        layer.imgLost = Child(layer.tfLost, "ImgLostImg");
        layer.imgBack = Child(layer.tfLost, "ImgBack");
        foreach (Transform t in new[] { layer.tfWin, layer.tfWin2, layer.tfLost }) t.gameObject.SetActive(false);
        layer.tfWinNPCList = Go(layer.tfWin, "NPCList");
        layer.tfWinNPCList2 = Go(layer.tfWin2, "NPCList");
        layer.tfLostNPCList = Go(layer.tfLost, "NPCList");
        Transform tfScroll = Add<ScrollRect>(tf, "AwardScroll").transform;
        layer.tfAwardList = Add<RectTransform>(Go(tfScroll, "Viewport"), "AwardList");
        layer.tfAwardName = Add<RectTransform>(tf, "AwardName");
        layer.tfAwardAddName = Add<RectTransform>(tf, "AwardAddName");
        layer.goAwardTitle = AwardTitle(tf).transform;

        AwardEntryPrefab();
        return layer.gameObject;
    }

    static void RegisterLoading()
    {
        // The loading overlay is tagged TAG_LoadingScene; the full match test waits until no
        // object carries that tag before deploying.
        GameObject goOverlay = Child(null, "SceneLoading");
        goOverlay.tag = Contans.TAG_LoadingScene;
        SceneLoading loading = goOverlay.AddComponent<SceneLoading>();
        loading.tfPerson = Go(goOverlay.transform, "Person");
        loading.image_tishi = Add<Image>(goOverlay.transform, "Tishi");
        loading.sprit_tishi = new[] { new Sprite() };
        loading.tfBarTop = Add<RectTransform>(goOverlay.transform, "BarTop");
        EngineLoop.RegisterResource("Prefabs/SceneLoading", goOverlay);
        // LoadingScene is registered as a scene builder as well.
        EngineLoop.RegisterScene("LoadingScene", () => new GameObject("LoadingScene").AddComponent<LoadingScene>());
    }

    // The battle scene MatchScene_1 and its prefabs as the engine holds them: the map's cells (one per
    // cell of UI_DiTu_1, by the names CreateMapByJson looks for), the board, its widgets, the two
    // players and the controller with its start button.
    static void RegisterMatchScene()
    {
        RegisterLoading();
        // The cell prefab carries a CellCanvas holding its ImgChange image, and that canvas is
        // wired into tfCellCanvas.
        MyHexagon cellPrefab = Add<MyHexagon>(null, "Cell");
        Transform tfCellCanvas = Go(cellPrefab.transform, "CellCanvas");
        cellPrefab.tfCellCanvas = tfCellCanvas;
        Add<Image>(tfCellCanvas, "ImgChange");
        EngineLoop.RegisterResource("Prefabs/Cells/Cell", cellPrefab.gameObject);
        EngineLoop.RegisterResource("Prefabs/Match/Unit", UnitPrefab());
        EngineLoop.RegisterResource("Prefabs/UnitChooseCard", CardPrefab("UnitChooseCard"));
        EngineLoop.RegisterResource("Prefabs/Match/AwardCard", CardPrefab("AwardCard"));
        EngineLoop.RegisterResource("Prefabs/Match/UnitMatchCanvas", UnitCanvasPrefab());
        // The five hurt-panel kinds share one layout, and each is registered from its own fresh
        // copy.
        foreach (string strName in new[] { "HurtPanel", "HurtAddPanel", "CritAddPanel", "AddPanel", "SkillNotTarget" })
            EngineLoop.RegisterResource("Prefabs/Match/" + strName, HurtPanelPrefab().gameObject);
        EngineLoop.RegisterResource("Prefabs/Match/EndLayer", EndLayerPrefab());

        EngineLoop.RegisterScene("MatchScene_1", () =>
        {
            // Built inactive and woken together, as a loaded scene wakes with its fields in place.
            var roots = new List<GameObject>();
            // Each root starts inactive and is inserted at the front of roots, so the roots wake
            // in reverse creation order: Main Camera first, Map last.
            Func<string, Transform> Root = strName => { Transform tf = Go(null, strName); tf.gameObject.SetActive(false); roots.Insert(0, tf.gameObject); return tf; };
            Transform tfMap = Root("Map");
            CellGrid grid = Add<CellGrid>(tfMap, "CellGrid");
            CreateMapByJson map = grid.gameObject.AddComponent<CreateMapByJson>();
            map.tfObjects = Go(tfMap, "Objects");
            // One cell is made per entry of GridMap1 in UI_DiTu_1, named [column,row], the names
            // CreateMapByJson and CellAt look up.
            JsonData cells = JsonMapper.ToObject(File.ReadAllText(Path.Combine(EngineLoop.DataPath, "mapmodels/UI_DiTu_1.txt")))["GridMap1"];
            for (int i = 0; i < cells.Count; i++)
                UnityEngine.Object.Instantiate(cellPrefab.gameObject, grid.transform).name = "[" + cells[i]["column"] + "," + cells[i]["row"] + "]";
            Go(tfMap, "Units");
            CellChooseCanvas choose = Add<CellChooseCanvas>(tfMap, "CellChooseCanvas");
            choose.tfImg = Go(choose.transform, "Img");

            Transform tfCommon = Root("MatchCommon");
            Transform tfPlayers = Go(tfCommon, "Players");
            // Player 0 is the human side, player 1 the AI.
            Add<HumanPlayer>(tfPlayers, "Player0").PlayerNumber = 0;
            Add<NaiveAiPlayer>(tfPlayers, "Player1").PlayerNumber = 1;
            Transform tfUI = Go(tfCommon, "MatchMainUICanvas");
            ChangeTurnInfo turnInfo = Add<ChangeTurnInfo>(Go(tfUI, "ChangeTurnInfoParent"), "ChangeTurnInfo");
            turnInfo.gameObject.AddComponent<Image>();
            turnInfo.textShow = Add<Text>(turnInfo.transform, "Text");
            Transform tfBottom = Go(tfUI, "MatchBottom");
            // NextTurn ends the turn through EndTurn(false).
            Add<Button>(Go(tfBottom, "ImgBottomBg"), "NextTurn").onClick.AddListener(() => grid.EndTurn(false));
            foreach (string strSide in new[] { "Left", "Right" })
                Add<RectTransform>(Go(Add<ScrollRect>(tfBottom, "HeroList" + strSide + "Scroll").transform, "Viewport"), "HeroList" + strSide);
            Transform tfTop = Go(tfUI, "MatchTop");
            grid.scrollMyCardList = Add<ScrollRect>(tfTop, "MyCardListPanel");
            grid.scrollMyCardList.viewport = Add<RectTransform>(grid.scrollMyCardList.transform, "Viewport");
            grid.tfCardList = Add<RectTransform>(grid.scrollMyCardList.viewport, "CardList");
            Go(tfTop, "Image_Slider").gameObject.SetActive(false);
            // Two skill panels of the same shape with three skill buttons each: one under the UI
            // canvas, the other a root of its own. The player's panel starts hidden.
            foreach (MatchSkillInfo info in new[] { Add<MatchSkillInfo>(tfUI, "MyUnitSkillInfo"), Root("OtherUnitSkillInfo").gameObject.AddComponent<MatchSkillInfo>() })
            {
                info.textName = Add<Text>(info.transform, "TextName");
                info.arrBtnSkill = new Button[3];
                info.arrImgSkill = new Image[3];
                info.arrTextNum = new Text[3];
                for (int i = 0; i < 3; i++)
                {
                    info.arrBtnSkill[i] = Add<Button>(info.transform, "BtnSkill" + i);
                    info.arrImgSkill[i] = Add<Image>(info.arrBtnSkill[i].transform, "Img");
                    info.arrTextNum[i] = Add<Text>(info.arrBtnSkill[i].transform, "TextNum");
                }
            }
            tfUI.Find("MyUnitSkillInfo").gameObject.SetActive(false);
            MatchMainController controller = Add<MatchMainController>(tfCommon, "MatchMainController");
            controller.textJunXiang = Add<Text>(tfUI, "TextJunXiang");
            controller.textAwardTurn = Add<Text>(tfUI, "TextAwardTurn");
            // BtnBegin starts the match through BeginMatch; Deploy presses it.
            Add<Button>(tfUI, "BtnBegin").onClick.AddListener(controller.BeginMatch);
            Transform tfCellInfo = Root("MatchCellInfo");
            tfCellInfo.gameObject.AddComponent<CanvasGroup>();
            tfCellInfo.gameObject.AddComponent<MatchCellInfo>().textInfo = Add<Text>(tfCellInfo, "TextInfo");
            Root("UnitCanvas").gameObject.AddComponent<Canvas>();
            Transform tfCamera = Root("Main Camera");
            // Tagged MainCamera so Camera.main finds it.
            tfCamera.gameObject.tag = "MainCamera";
            tfCamera.gameObject.AddComponent<Camera>();
            foreach (GameObject go in roots) go.SetActive(true);
        });
    }

    // Frames run until the condition holds; a timeout reports what the frames threw.
    static void Wait(Func<bool> cond)
    {
        // A timeout is rethrown carrying the errors the frames logged, one per line.
        try { Until(cond); }
        catch (TimeoutException) { throw new TimeoutException(string.Join("\n", EngineLoop.Errors)); }
    }

    /// <summary>
    /// Returns the first unit of that player, or null when it has none.
    /// </summary>
    static Unit On(CellGrid grid, int iPlayer) { return grid.Units.Find(u => u.PlayerNumber == iPlayer); }
    /// <summary>
    /// Cells are children of the grid named [column,row]; a missing name makes Find return null and
    /// GetComponent throw.
    /// </summary>
    static Cell CellAt(CellGrid grid, string strName) { return grid.transform.Find(strName).GetComponent<Cell>(); }

    // Signed in on the server stand-in with one unit (a 步兵) and the guide done; map 1 holds one 黄巾兵 at [4,0].
    // setUp may change the player's units and the NPC before the server holds them.
    static CellGrid StartMatch(string strNpcPos, Action<GameServer.Player, GameServer.Unit> setUp = null)
    {
        // The account named player loses its units and gets one: id 7, model 500, 1 damage per
        // soldier, attack 12, no crits.
        AppDelegate app = OnServer.Start();
        GameServer.Player player = OnServer.Server.Accounts["player"].Player;
        player.Units.Clear();
        player.Units.Add(new GameServer.Unit { Id = 7, ModelId = 500, HurtPerSoldier = 1, Attack = 12, CritRate = 0 });
        // The NPC is model 201 with 20 soldiers of 10 life each, 1 damage per soldier, attack 10
        // and no crits.
        var npc = new GameServer.Unit { Id = 900, ModelId = 201, Soldiers = 20, LifePerSoldier = 10, HurtPerSoldier = 1, Attack = 10, CritRate = 0 };
        if (setUp != null) setUp(player, npc);
        // Map 1 then holds only this NPC, at strNpcPos, given as column,row.
        OnServer.Server.MapNpcs[1] = new List<KeyValuePair<GameServer.Unit, string>> { new KeyValuePair<GameServer.Unit, string>(npc, strNpcPos) };
        AppFacade.Instance.GetManager<NetworkManager>("NetworkManager").GetUnitList();
        // The client reloads its unit list and waits until it holds as many units as the server's
        // player.
        Wait(() => app.dicMyBaseUnitList != null && app.dicMyBaseUnitList.Count == player.Units.Count);

        // The fight setup that LoadScene reads: match type 0, map cell 1, map model 1, and empty
        // union and recruit data.
        app.iMatchType = 0;
        app.iFightMapCellID = 1;
        app.mapClassFight = new MapClass { ID = 1, ModelID = 1 };
        app.unionClassMy = new UnionClass();
        app.dicRecruinUnit = new Dictionary<int, UnitClass>();
        RegisterMatchScene();
        app.LoadScene("MatchScene_1", true, false);
        CellGrid grid = null;
        // Loading counts as done once a grid exists and holds its single unit, the NPC.
        Wait(() => (grid = UnityEngine.Object.FindObjectOfType<CellGrid>()) != null && grid.Units != null && grid.Units.Count == 1);
        return grid;
    }

    // Deploys the units of the first cards on these start cells and presses the start button.
    static Unit Deploy(CellGrid grid, params string[] arrCells)
    {
        // Card i goes to arrCells[i]: a click on the card, then one on the cell. Passing more
        // cells than there are cards runs past the end of HeroCards.
        for (int i = 0; i < arrCells.Length; i++)
        {
            grid.HeroCards[i].OnClick();
            CellAt(grid, arrCells[i]).OnPointerClick(null);
        }
        // GameObject.Find sees only active objects, so BtnBegin must be active by now; MatchStatus
        // 1 marks the match as started.
        GameObject.Find("BtnBegin").GetComponent<Button>().onClick.Invoke();
        Wait(() => grid.MatchStatus == 1);
        return On(grid, 0);
    }

    [Fact]
    public void AMatchPlaysFromTheSceneStartToTheResultAgainstTheServer()
    {
        CellGrid grid = StartMatch("4,0");
        Unit npc = On(grid, 1);
        // The map data puts a blocked cell at [2,2] and a height-1 cell at [3,1].
        Assert.Equal(CellAt(grid, "[4,0]"), npc.Cell);
        Assert.True(CellAt(grid, "[2,2]").IsTaken);
        Assert.Equal(1, CellAt(grid, "[3,1]").iCellHeight);
        // Deploying waits for the loading overlay to go.
        Wait(() => GameObject.FindWithTag(Contans.TAG_LoadingScene) == null);

        Unit mine = Deploy(grid, "[0,0]");
        Assert.Equal(0, grid.CurrentPlayerNumber);

        // Select, choose [3,0] as the stop, then the enemy: the unit walks there and strikes.
        mine.OnPointerClick(null);
        // Choosing [3,0] first makes the unit walk there before it strikes; the NPC's 20 soldiers
        // drop to 8 and the turn passes to the AI.
        CellAt(grid, "[3,0]").OnPointerClick(null);
        npc.OnPointerClick(null);
        Wait(() => npc.unitClass.SoldiersNowNum == 8 && grid.CurrentPlayerNumber == 1);
        Assert.Equal(CellAt(grid, "[3,0]"), mine.Cell);
        List<int> sent = OnServer.Server.Received;
        Assert.True(sent.IndexOf(GameServer.Server.MATCH_MOVE) < sent.IndexOf(GameServer.Server.MATCH_ATTACK));

        // The AI's turn: its unit strikes back from where it stands, and the turn comes back.
        Wait(() => grid.CurrentPlayerNumber == 0 && grid.NumRounds == 1);
        // 8 soldiers x 1 x attack 10 over defence 10: 8 of the 2000 hit points.
        Assert.Equal(1992, mine.HitPoints);
        // The NPC struck back from [4,0] without moving, so the match holds one move (the
        // player's) and two attacks.
        Assert.Equal(CellAt(grid, "[4,0]"), npc.Cell);
        Assert.Equal(1, Sent(GameServer.Server.MATCH_MOVE));
        Assert.Equal(2, Sent(GameServer.Server.MATCH_ATTACK));

        // The second strike ends it: the server's result opens the result layer with the win.
        mine.OnPointerClick(null);
        // The player's unit still stands beside the NPC, so the second strike needs no move.
        npc.OnPointerClick(null);
        MatchEndLayer end = null;
        Wait(() => (end = UnityEngine.Object.FindObjectOfType<MatchEndLayer>()) != null);
        OnServer.Settle(40);
        // The win root opens with one NPC entry, for the NPC beaten.
        Assert.True(end.tfWin.gameObject.activeSelf);
        Assert.Equal(1, end.tfWinNPCList.childCount);
        Assert.Equal(5100, App.GetCoinNum());
        Assert.Equal(30u, OnServer.Server.Accounts["player"].Player.Units[0].Exp);
        Assert.Empty(EngineLoop.Errors);
    }

    // The player ends the turn at once; the AI's one unit strikes when a target is in range from where it
    // stands, and otherwise walks toward the nearest one.
    [Theory]
    [InlineData("1,0", true)]
    [InlineData("5,4", false)]
    public void TheAiStrikesATargetInRangeRatherThanMoving(string strNpcPos, bool blnInRange)
    {
        // From [1,0] the NPC is one step from [0,0]; from [5,4] it is out of reach.
        CellGrid grid = StartMatch(strNpcPos);
        Unit npc = On(grid, 1);
        Cell cellNpc = npc.Cell;
        Unit mine = Deploy(grid, "[0,0]");
        int iDistance = cellNpc.GetDistance(mine.Cell);

        // The player ends the turn at once, and the wait runs through the AI's turn.
        GameObject.Find("NextTurn").GetComponent<Button>().onClick.Invoke();
        Wait(() => grid.CurrentPlayerNumber == 0 && grid.NumRounds == 1);

        Assert.Equal(blnInRange ? 1 : 0, Sent(GameServer.Server.MATCH_ATTACK));
        Assert.Equal(blnInRange ? 0 : 1, Sent(GameServer.Server.MATCH_MOVE));
        Assert.Equal(blnInRange, npc.Cell == cellNpc);
        // A strike takes 20 soldiers x 1 x attack 10 over defence 10 = 20 of the 2000 hit points,
        // leaving 1980; a move leaves all 2000.
        Assert.Equal(blnInRange ? 1980 : 2000, mine.HitPoints);
        // In range, the NPC stays adjacent; otherwise it ends at least one step closer.
        Assert.True(npc.Cell.GetDistance(mine.Cell) <= (blnInRange ? 1 : iDistance - 1));
        Assert.Empty(EngineLoop.Errors);
    }

    // The card strip holds only the units that can fight; an enemy with a weapon in its first slot and
    // none in its second is built; a hit shows the base damage and the attacker's type counter
    // (刘备 counters 长矛兵) on the defender's labels.
    [Fact]
    public void TheBoardListsFightersBuildsAGearedEnemyAndAHitShowsTheAttackersCounter()
    {
        CellGrid grid = StartMatch("1,0", (player, npc) =>
        {
            // Unit 7 becomes model 101 with a counter bonus of 50.
            player.Units[0].ModelId = 101;
            player.Units[0].HurtAdd = 50;
            // Unit 8 is on an expedition and unit 9 has no soldiers left, so only units 7 and 10
            // get cards.
            player.Units.Add(new GameServer.Unit { Id = 8, ModelId = 502, Expedition = 1 });
            player.Units.Add(new GameServer.Unit { Id = 9, ModelId = 503, SoldiersNow = 0 });
            player.Units.Add(new GameServer.Unit { Id = 10, ModelId = 500 });
            // The NPC becomes model 501 with weapon 1001 in its first slot only.
            npc.ModelId = 501;
            npc.Equip = new[] { 1001, 0, 0 };
        });
        Assert.Empty(EngineLoop.Errors);
        Assert.Equal(2, grid.HeroCards.Count);
        // The card list is 85 wide per card plus 60: 2 x 85 + 60 = 230.
        Assert.Equal(2 * 85 + 60, grid.tfCardList.GetComponent<RectTransform>().sizeDelta.x);

        Unit npc = On(grid, 1);
        Deploy(grid, "[0,0]", "[0,4]");
        // The striker is looked up by its id rather than by card order.
        Unit mine = grid.Units.Find(u => u.unitClass.ID == 7);
        Assert.Equal(2, grid.Units.FindAll(u => u.PlayerNumber == 0).Count);
        mine.OnPointerClick(null);
        npc.OnPointerClick(null);
        var labels = new HashSet<string>();
        // Damage panels appear and disappear, so Shown records every label under the NPC's canvas
        // on each check the wait makes.
        Func<bool, bool> Shown = blnDone =>
        {
            foreach (MatchHurtPanel panel in npc.unitMatchCanvas.GetComponentsInChildren<MatchHurtPanel>())
                labels.Add(panel.textAddType.text + panel.textValue.text);
            return blnDone;
        };
        // The second unit still may act: the player ends the turn.
        Wait(() => Shown(npc.unitClass.SoldiersNowNum == 8));
        GameObject.Find("NextTurn").GetComponent<Button>().onClick.Invoke();
        Wait(() => Shown(grid.CurrentPlayerNumber == 0 && grid.NumRounds == 1));
        // 100 soldiers x 1 x attack 12 over defence 10 = 120; the counter adds 50% of it.
        Assert.Equal(8, npc.unitClass.SoldiersNowNum);
        Assert.Contains("120", labels);
        Assert.Contains(Contans.arrUnitTypeName[2] + ":+60", labels);
        // Only two labels ever appeared: the base damage and the counter line.
        Assert.Equal(2, labels.Count);
        Assert.Empty(EngineLoop.Errors);
    }

    // The turn banner, the cell-choose pulse and the terrain info as the board drives them.
    [Fact]
    public void TheBannerRestartsFromRestThePulseFromItsImageAndTerrainInfoFades()
    {
        Tables();
        // A second Show in the middle of a slide starts again from rest Y (100) and drops 81.
        var goBanner = new GameObject("ChangeTurnInfo");
        // The rest position is y 100; 0.25 s into a slide the banner is at 59.5, half of the 81
        // drop.
        goBanner.transform.localPosition = new Vector3(5, 100, 0);
        goBanner.AddComponent<Image>();
        ChangeTurnInfo banner = goBanner.AddComponent<ChangeTurnInfo>();
        banner.textShow = Add<Text>(goBanner.transform, "Text");
        banner.Show(0);
        EngineLoop.Step(0.25f);
        Assert.Equal(59.5f, goBanner.transform.localPosition.y, 3);
        // A second Show in mid-slide starts again from 100, so the same 0.25 s lands on 59.5
        // again.
        banner.Show(1);
        EngineLoop.Step(0.25f);
        Assert.Equal(59.5f, goBanner.transform.localPosition.y, 3);
        Assert.Equal("敌方回合", banner.textShow.text);
        // After 75 more frames, the banner is back at rest.
        EngineLoop.Run(75);
        Assert.Equal(new Vector3(5, 100, 0), goBanner.transform.localPosition);

        // The choose frame moves its image onto the cell and restarts the image's pulse; the canvas keeps its scale.
        var goChoose = new GameObject("CellChooseCanvas");
        // The choose canvas wakes with its image at scale 2, which the pulse then grows from.
        goChoose.SetActive(false);
        CellChooseCanvas choose = goChoose.AddComponent<CellChooseCanvas>();
        choose.tfImg = Go(goChoose.transform, "Img");
        choose.tfImg.localScale = new Vector3(2, 2, 2);
        goChoose.SetActive(true);
        Cell cell = Board(1, 1)[0];
        cell.transform.localPosition = new Vector3(3, 4, 0);
        choose.ShowChoose(cell.gameObject);
        EngineLoop.Step(0.5f);
        // Half a second into the pulse, the image is 10% larger: 2.2.
        Assert.Equal(2.2f, choose.tfImg.localScale.x, 3);
        choose.HiddenChoose();
        Assert.False(choose.tfImg.gameObject.activeSelf);
        // Showing again moves the image onto the cell at (3,4,0) and resets it to scale 2; the
        // canvas itself stays at scale 1.
        choose.ShowChoose(cell.gameObject);
        Assert.True(choose.tfImg.gameObject.activeSelf);
        Assert.Equal(new Vector3(3, 4, 0), choose.tfImg.localPosition);
        Assert.Equal(new Vector3(2, 2, 2), choose.tfImg.localScale);
        Assert.Equal(Vector3.one, goChoose.transform.localScale);

        // A forest cell's bonus fades in with its name and text, and out again after two seconds.
        GameObject goInfo = Child(null, "MatchCellInfo");
        CanvasGroup group = goInfo.AddComponent<CanvasGroup>();
        // The group starts transparent; after show it reaches full alpha within 15 frames and is
        // back to 0 within 60 more.
        group.alpha = 0;
        MatchCellInfo info = goInfo.AddComponent<MatchCellInfo>();
        info.textInfo = Add<Text>(goInfo.transform, "TextInfo");
        cell.cellAddType = CellsAddType.Forest;
        info.show(cell);
        Assert.Equal("树林\t防御提升", info.textInfo.text);
        EngineLoop.Run(15);
        Assert.Equal(1f, group.alpha);
        EngineLoop.Run(60);
        Assert.Equal(0f, group.alpha);
        Assert.Empty(EngineLoop.Errors);
    }

    // Passive 10102 (激励) adds its defence rate for each living ally in range and takes the bonus off
    // once when the allies leave, not again on every later refresh.
    // A forest cell swamped by skill 10406: another terrain skill on it, changing it (10406) or not
    // (10301), leaves the forest to come back when the swamp's buff runs out.
    [Fact]
    public void ASwampedCellGetsItsOwnTerrainBackAfterASecondTerrainSkill()
    {
        Tables();
        foreach (int iSecond in new[] { 10301, 10406 })
        {
            // Each pass uses a fresh forest cell: the monk's 10406 swamps it, then the second
            // skill is tried on the same cell.
            Cell cell = Board(1, 1)[0];
            cell.cellAddType = CellsAddType.Forest;
            cell.cellAddModelClass = CellTypeClass.GetCellModelClassByModelID((int)CellsAddType.Forest);
            var monk = new GameObject("Unit").AddComponent<BoardUnit>();
            monk.skillChoose = new SkillClass { ModelID = 10406 };
            var other = new GameObject("Unit").AddComponent<BoardUnit>();
            other.skillChoose = new SkillClass { ModelID = iSecond };

            Assert.True(cell.AddChangeCellTypeSkillEff(monk));
            // The swamp's one-round buff is built for this cell and the monk's skill model.
            var swamp = new CellChangeTypeBuff(1, CellsAddType.Swamp, cell, monk.skillChoose.ModelClass);
            // The second skill's result is ignored; either way the cell stays swamp, and undoing
            // the swamp buff brings back the forest.
            cell.AddChangeCellTypeSkillEff(other);
            Assert.Equal(CellsAddType.Swamp, cell.cellAddType);
            swamp.Undo(monk);
            Assert.Equal(CellsAddType.Forest, cell.cellAddType);
        }
    }

    [Fact]
    public void AllyDefencePassiveIsTakenOffOnceWhenTheAlliesLeave()
    {
        Tables();
        List<Cell> cells = Board(6, 3);
        var goGrid = new GameObject("CellGrid");
        // The grid's object stays inactive, so the grid does not wake and only the three units set
        // here are on it.
        goGrid.SetActive(false);
        CellGrid grid = goGrid.AddComponent<CellGrid>();
        Unit liuBei = UnitOn(At(cells, 1, 1), 101, 0);
        // An ally next to liuBei and an enemy below him, each with 10 soldiers.
        Unit ally = UnitOn(At(cells, 2, 1), 102, 0);
        ally.unitClass.SetSolidierNowNum(10);
        Unit enemy = UnitOn(At(cells, 1, 2), 201, 1);
        enemy.unitClass.SetSolidierNowNum(10);
        grid.Units = new List<Unit> { liuBei, ally, enemy };
        liuBei.cellGrid = grid;
        liuBei.skillPassive = new SkillClass { ModelID = 10102 };
        liuBei.PhyDefenceAddRate = 0.5f;

        // With the ally in range, the passive raises the 0.5 rate to 2000.5. Moving the ally to
        // [5,1] takes the bonus off, and a further refresh leaves 0.5 rather than taking it off a
        // second time.
        liuBei.SetPassiveSkillEff(1);
        Assert.Equal(2000.5f, liuBei.PhyDefenceAddRate);
        ally.Cell = At(cells, 5, 1);
        liuBei.SetPassiveSkillEff(1);
        Assert.Equal(0.5f, liuBei.PhyDefenceAddRate);
        liuBei.SetPassiveSkillEff(1);
        Assert.Equal(0.5f, liuBei.PhyDefenceAddRate);
    }

    // A knock-back skill (the 10201 row with ischange 4) is usable when a cell beside the enemy gives a
    // free landing, though the last such cell ([3,3], at the map's edge) gives none. Struck from [2,4],
    // the enemy is pushed onto [4,3], which then holds the enemy's side, and the striker takes its cell.
    [Fact]
    public void AKnockBackSkillIsUsableByAFreeLandingAndThePushedEnemyKeepsItsSide()
    {
        // Unit 7 becomes model 101, and the NPC stands at [3,4].
        CellGrid grid = StartMatch("3,4", (player, npc) => player.Units[0].ModelId = 101);
        // The skill table is read fresh from the data folder. Row 10201 is copied to id 19901 with
        // ischange 4 and added to the skill model data, and every unit of the player then gets
        // 19901 as its first skill.
        JsonData rows = JsonMapper.ToObject(File.ReadAllText(Path.Combine(EngineLoop.DataPath, "datamodels/SkillModel.txt")));
        JsonData row = null;
        for (int i = 0; i < rows.Count; i++) if ((int)rows[i]["skillid"] == 10201) row = rows[i];
        row["skillid"] = 19901;
        row["ischange"] = 4;
        var knockBack = new SkillModelClass();
        knockBack.SetValue(row);
        DataModelController.GetInstance().GetSkillModelData()[19901] = knockBack;
        foreach (UnitClass uc in OnServer.App.dicMyBaseUnitList.Values) uc.ListSkill[0].ModelID = 19901;
        Unit npc = On(grid, 1);
        Unit mine = Deploy(grid, "[0,4]");

        mine.OnPointerClick(null);
        MatchSkillInfo skills = GameObject.Find("MyUnitSkillInfo").GetComponent<MatchSkillInfo>();
        // Selecting the unit opens its skill panel with the first button usable and no second
        // skill shown.
        Assert.Equal("刘备", skills.textName.text);
        Assert.True(skills.arrBtnSkill[0].interactable);
        Assert.False(skills.arrBtnSkill[1].gameObject.activeSelf);
        skills.arrBtnSkill[0].onClick.Invoke();
        Assert.NotNull(mine.skillChoose);
        Assert.Equal(19901, mine.skillChoose.ModelID);
        // The stop [2,4] is chosen first, then the NPC; once the push is over, [2,4] is left with
        // no unit on it, which reads -1.
        CellAt(grid, "[2,4]").OnPointerClick(null);
        npc.OnPointerClick(null);
        Wait(() => npc.Cell == CellAt(grid, "[4,3]") && grid.CurrentPlayerNumber == 1);
        Assert.Equal(1, npc.Cell.iTakenUnit);
        Assert.Equal(CellAt(grid, "[3,4]"), mine.Cell);
        Assert.Equal(0, mine.Cell.iTakenUnit);
        Assert.Equal(-1, CellAt(grid, "[2,4]").iTakenUnit);
        Assert.Empty(EngineLoop.Errors);
    }
}
