/*
 * Builds and refreshes the hex battle map from JSON cell lists. CreateMap reads a map file from
 * the platform's streaming assets location and instantiates a cell prefab for each "GridMap1"
 * entry under this object. Under tfObjects it then spawns height models (goGaoDi1 to goGaoDi3),
 * token-type models for "Rock" and "Water", and add-on models for forest, village, bridge, swamp
 * and tower cells. SetMap creates nothing: it loads a map text through DataModelController and
 * finds each existing cell by its "[column,row]" name. It resets that cell's MyHexagon data, links
 * forest and village cells to renderers of models at the same rounded x and y, and returns the
 * largest column and row. SetMap therefore needs the cells and models to exist already.
 */
using System;
using UnityEngine;
using System.IO;
using LitJson;
using System.Globalization;

public class CreateMapByJson : Base
{
    /// <summary>
    /// When true, Start appends ".txt" to strName and builds the map at once; when false, nothing
    /// is built at startup.
    /// </summary>
    public bool blnTest=false;
    public Transform tfWaters;
    public Transform tfObjects;

    /// <summary>
    /// Height models picked by cell height: 1 uses goGaoDi1, 2 uses goGaoDi2, anything higher uses
    /// goGaoDi3.
    /// </summary>
    public GameObject goGaoDi1;
    public GameObject goGaoDi2;
    public GameObject goGaoDi3;
    public GameObject goShuLin1;
    public GameObject goShuLin2;
    public GameObject goRock;
    /// <summary>
    /// Village cells instantiate element 1, so the array needs at least two entries.
    /// </summary>
    public GameObject[] arrGoJunYing;
    public GameObject goBridge;
    public GameObject goHai;
    public GameObject goZhaoZe;
    public GameObject goTaLou;


    /// <summary>
    /// Prefabs for passable and blocked cells, fetched from UIManager at the start of both
    /// CreateMap and SetMap.
    /// </summary>
    GameObject goCellPref;
    GameObject goCellPrefNull;
    /// <summary>
    /// For CreateMap this is the full file name including its extension, resolved inside the
    /// platform's streaming assets folder.
    /// </summary>
    public string strName = string.Empty;
    private void Start()
    {
        if (blnTest)
        {
            strName = strName + ".txt";
            CreateMap();
        }
    }

    /// <summary>
    /// 创建地图
    /// </summary>
    public void CreateMap()
    {
        //////////////////获取文件数据
        string filePath = string.Empty;
        // iOS keeps streaming assets under dataPath plus "/Raw/", Android uses
        // streamingAssetsPath, and every other platform uses the StreamingAssets folder under
        // dataPath.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            filePath = Application.dataPath + "/Raw/";
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            filePath = Application.streamingAssetsPath + "/";
        }
        else
            filePath = Application.dataPath + "/StreamingAssets/";

        filePath += strName;

        //文件流信息
        string infoData;
        // On Android the streaming assets sit inside the application package rather than as a
        // plain file, so the text is fetched with WWW and the empty loop spins until the download
        // finishes, holding up the frame.
        if (Application.platform == RuntimePlatform.Android)
        {
            WWW www = new WWW(filePath);
            while (!www.isDone) { }
            infoData = www.text;
        }
        else
        {
            StreamReader sr = File.OpenText(filePath);
            infoData = sr.ReadToEnd();
        }
        JsonData jsonData = JsonMapper.ToObject(infoData);
        // A single generator serves the whole map, so each forest cell draws its own value.
        System.Random json = new System.Random();
        JsonData arrCells = jsonData["GridMap1"];
        goCellPref = global::UIManager.GetInstance().GetPrefabObject(EUIType.Cells_Cell);
        goCellPrefNull = global::UIManager.GetInstance().GetPrefabObject(EUIType.Cells_CellNull);
        int i;
        int iRow = 0;
        int iColumn = 0;
        int nTowerHeight = 0;
        bool blnIsToken = false;
        int iForest = 0;
        for (i = 0; i < arrCells.Count; i++)
        {

            JsonData data = arrCells[i];
            int nColum = (int)data["column"];
            int nRow = (int)data["row"];
            //x,y范围
            iRow = Mathf.Max(iRow, nRow);
            iColumn = Mathf.Max(iColumn, nColum);
            // Read per cell and used both to sink the cell and to lift its height model back.
            nTowerHeight = (int)data["cellHeight"];

            Vector3 v3Posi = Vector3.zero;
            Vector3 v3Rota = Vector3.zero;
            Vector3 v3Scale = Vector3.zero;

            JsonData jPosi = data["position"];
            JsonData jRota = data["rotation"];
            JsonData jScale = data["scale"];

            v3Posi.x = float.Parse((string)jPosi[0]["x"], CultureInfo.InvariantCulture);
            v3Posi.y = float.Parse((string)jPosi[0]["y"], CultureInfo.InvariantCulture);
            // The cell sinks along z by height times Contans.fCellHeight; with z "0" and height 2
            // it sits at -2 × fCellHeight.
            v3Posi.z = float.Parse((string)jPosi[0]["z"], CultureInfo.InvariantCulture) - (nTowerHeight * Contans.fCellHeight);

            v3Rota.x = float.Parse((string)jRota[0]["x"], CultureInfo.InvariantCulture);
            v3Rota.y = float.Parse((string)jRota[0]["y"], CultureInfo.InvariantCulture);
            v3Rota.z = float.Parse((string)jRota[0]["z"], CultureInfo.InvariantCulture);

            v3Scale.x = float.Parse((string)jScale[0]["x"], CultureInfo.InvariantCulture);
            v3Scale.y = float.Parse((string)jScale[0]["y"], CultureInfo.InvariantCulture);
            v3Scale.z = float.Parse((string)jScale[0]["z"], CultureInfo.InvariantCulture);

            string strCellAddType = (string)data["cellAddTypeName"];
            string strCellType = (string)data["cellTokenType"];
            int nCellAddType = (int)data["cellAddType"];
            CellsAddType cellAddType = (CellsAddType)Enum.ToObject(typeof(CellsAddType), nCellAddType);
            // Reset for every entry so one cell's blocked state never carries over to the next.
            blnIsToken = false;

            // Any token type other than "Nomal" blocks the cell, except that a Bridge add type
            // keeps it passable whatever its token type.
            if (strCellType != "Nomal")
            {
                blnIsToken = true;
            }
            if (cellAddType == CellsAddType.Bridge)
            {
                blnIsToken = false;
            }
            GameObject goClone = null;
            // Blocked cells are built from the null-cell prefab, passable ones from the normal
            // cell prefab.
            if (blnIsToken)
            {
                goClone = (GameObject)Instantiate(goCellPrefNull);
            }
            else
            {
                goClone = (GameObject)Instantiate(goCellPref);
            }

            // Parent is set before the local transform values, so they are taken relative to this
            // object.
            goClone.transform.parent = this.transform;

            // The cell is shifted by -0.02 on z relative to the models that are placed at v3Posi.
            goClone.transform.localPosition = v3Posi + new Vector3(0,0,-0.02f);
            goClone.transform.localEulerAngles = v3Rota;
            goClone.transform.localScale = v3Scale;
            // SetMap later finds the cell by exactly this "[column,row]" name, e.g. "[3,5]".
            goClone.name = "["+nColum+","+nRow+"]";

            MyHexagon cellData = goClone.GetComponent<MyHexagon>();
            // CreateMap leaves the cost at 1; SetMap is where an add-on model's MoveCost is added.
            cellData.MovementCost = 1;
            cellData.cellAddType = cellAddType;
            cellData.IsTaken = blnIsToken;
            cellData.OffsetCoord = new Vector2(nColum, nRow);
            cellData.iID = i;
            JsonData jBoundType = data["boundType"];
            cellData.arrboundType[0] = (int)jBoundType[0]["0"];
            cellData.arrboundType[1] = (int)jBoundType[0]["1"];
            cellData.arrboundType[2] = (int)jBoundType[0]["2"];
            cellData.arrboundType[3] = (int)jBoundType[0]["3"];
            cellData.arrboundType[4] = (int)jBoundType[0]["4"];
            cellData.arrboundType[5] = (int)jBoundType[0]["5"];
            cellData.iCellHeight = (int)data["cellHeight"];
            cellData.blnCellBeginOther = (bool)arrCells[i]["otherChoose"];
            cellData.blnCellBeginChoose = (bool)arrCells[i]["beginChoose"];
            // Reset to -1 at build time; SetMap resets it the same way.
            cellData.iTakenUnit = -1;

            // The lookup guards against a prefab without a CellCanvas child; where one exists, the
            // ImgChange highlight starts hidden.
            if (cellData.transform.FindChild("CellCanvas") != null)
            {
                cellData.transform.Find("CellCanvas").FindChild("ImgChange").gameObject.SetActive(false);
            }
            #region 添加具体Cell
            // Height 0 adds no height model; height 1, 2, or 3 and above selects goGaoDi1,
            // goGaoDi2 or goGaoDi3.
            if (cellData.iCellHeight > 0)
            {
                GameObject goTower = null;
                if (cellData.iCellHeight == 1)
                {
                    goTower = (GameObject)Instantiate(goGaoDi1);
                }
                else if (cellData.iCellHeight == 2)
                {
                    goTower = (GameObject)Instantiate(goGaoDi2);
                }
                else
                {
                    goTower = (GameObject)Instantiate(goGaoDi3);
                }
                goTower.transform.parent = tfObjects;
                // Subtracting (0, 0, -h × fCellHeight) adds the sink back, so the height model
                // sits at the file's own z while the cell sits h × fCellHeight below it: z 0 and
                // height 2 put the cell at -2 × fCellHeight and the model at 0.
                goTower.transform.localPosition =v3Posi - new Vector3(0,0,-nTowerHeight* Contans.fCellHeight);
                goTower.transform.localEulerAngles = Vector3.zero;
            }

            JsonData jRenRotaType = data["childrotation"];
            Vector3 v3RenTypeRota = Vector3.zero;
            v3RenTypeRota.x = float.Parse((string)jRenRotaType[0]["x"], CultureInfo.InvariantCulture);
            v3RenTypeRota.y = float.Parse((string)jRenRotaType[0]["y"], CultureInfo.InvariantCulture);
            v3RenTypeRota.z = float.Parse((string)jRenRotaType[0]["z"], CultureInfo.InvariantCulture);
            GameObject goCloneAdd = null;

            // Only the "Rock" and "Water" token types get a model here; other non-"Nomal" types
            // are blocked but show nothing.
            if (strCellType == "Rock")
            {
                goCloneAdd = (GameObject)Instantiate(goRock);

            }
            else if (strCellType == "Water")
            {
                goCloneAdd = (GameObject)Instantiate(goHai);
            }
            if (goCloneAdd != null)
            {
                goCloneAdd.transform.parent = tfObjects;
                goCloneAdd.transform.localPosition = v3Posi;
                // Token-type models use the child rotation from "childrotation", not the cell's
                // own rotation.
                goCloneAdd.transform.localEulerAngles = v3RenTypeRota;
                goCloneAdd.name = strCellType;
            }

            GameObject goCloneAddType = null;
            if (cellData.cellAddType == CellsAddType.Forest)
            {
                // Next(0, 10) returns 0 to 9, so values 0 to 5 (six in ten) pick goShuLin1 and 6
                // to 9 pick goShuLin2.
                iForest = json.Next(0, 10);
                if (iForest < 6)
                {
                    goCloneAddType = (GameObject)Instantiate(goShuLin1);
                }
                else
                {
                    goCloneAddType = (GameObject)Instantiate(goShuLin2);
                }
                // The cell keeps the model's mesh renderers; SetMap re-links them later by
                // position and name.
                cellData.arrGoAddRenders = goCloneAddType.GetComponentsInChildren<MeshRenderer>();
            }
            else if (cellData.cellAddType == CellsAddType.Village)
            {
                // Villages always use element 1 of arrGoJunYing.
                goCloneAddType = (GameObject)Instantiate(arrGoJunYing[1]);
                cellData.arrGoAddRenders = goCloneAddType.GetComponentsInChildren<MeshRenderer>();
            }
            else if (cellData.cellAddType == CellsAddType.Bridge)
            {
                goCloneAddType = (GameObject)Instantiate(goBridge);
            }
            else if (cellData.cellAddType == CellsAddType.Swamp)
            {
                goCloneAddType = (GameObject)Instantiate(goZhaoZe);
            }
            else if (cellData.cellAddType == CellsAddType.Tower)
            {
                goCloneAddType = (GameObject)Instantiate(goTaLou);
            }
            if (goCloneAddType != null)
            {
                goCloneAddType.transform.parent = tfObjects;
                goCloneAddType.transform.localPosition = v3Posi;
                // Towers get an extra 30 degrees about z on top of the child rotation.
                if (cellData.cellAddType == CellsAddType.Tower)
                {
                    goCloneAddType.transform.localEulerAngles = v3RenTypeRota + new Vector3(0, 0, 30);
                }
                else
                {
                    goCloneAddType.transform.localEulerAngles = v3RenTypeRota;
                }

                // Add-on models are named by cellAddTypeName, which SetMap later matches against
                // "ShuLin" and "JunYing".
                goCloneAddType.name = strCellAddType;
            }
            #endregion
        }
    }

    /// <summary>
    /// Loads map iMapID of kind iMapType, where 0, 1 and 2 each select one file-name prefix, and
    /// re-initialises the existing cells from it. Returns {largest column, largest row}. Any other
    /// iMapType leaves the text empty, so no cell changes and {0, 0} comes back.
    /// </summary>
    public int[] SetMap(int iMapID,int iMapType)
    {
        string filePath = string.Empty;
        if (iMapType == 1)
        {
            // Despite its name, filePath holds the map text returned by GetMapData, which is then
            // parsed directly as JSON.
            filePath = DataModelController.GetMapData("UI_DiTu_" + iMapID + ".txt");
        }
        else if (iMapType == 0)
        {
            filePath = DataModelController.GetMapData("UI_XinShou_" + iMapID + ".txt");
        }
        else if (iMapType == 2)
        {
            filePath = DataModelController.GetMapData("UI_MengZhan_" + iMapID + ".txt");
        }

        goCellPref = global::UIManager.GetInstance().GetPrefabObject(EUIType.Cells_Cell);
        goCellPrefNull = global::UIManager.GetInstance().GetPrefabObject(EUIType.Cells_CellNull);

        int iRow = 0;
        int iColumn = 0;
        int nTowerHeight = 0;
        bool blnIsToken = false;
        // An empty text skips the whole refresh, leaving iColumn and iRow at 0.
        if (filePath != string.Empty)
        {
            JsonData jsonData = JsonMapper.ToObject(filePath);
            JsonData arrCells = jsonData["GridMap1"];
            for (int i = 0; i < arrCells.Count; i++)
            {

                JsonData data = arrCells[i];
                int nColum = (int)data["column"];
                int nRow = (int)data["row"];
                //x,y范围
                iRow = Mathf.Max(iRow, nRow);
                iColumn = Mathf.Max(iColumn, nColum);
                nTowerHeight = (int)data["cellHeight"];

                Vector3 v3Posi = Vector3.zero;
                Vector3 v3Rota = Vector3.zero;
                Vector3 v3Scale = Vector3.zero;

                JsonData jPosi = data["position"];
                JsonData jRota = data["rotation"];
                JsonData jScale = data["scale"];

                v3Posi.x = float.Parse((string)jPosi[0]["x"], CultureInfo.InvariantCulture);
                v3Posi.y = float.Parse((string)jPosi[0]["y"], CultureInfo.InvariantCulture);
                v3Posi.z = float.Parse((string)jPosi[0]["z"], CultureInfo.InvariantCulture) - (nTowerHeight * Contans.fCellHeight);

                v3Rota.x = float.Parse((string)jRota[0]["x"], CultureInfo.InvariantCulture);
                v3Rota.y = float.Parse((string)jRota[0]["y"], CultureInfo.InvariantCulture);
                v3Rota.z = float.Parse((string)jRota[0]["z"], CultureInfo.InvariantCulture);

                v3Scale.x = float.Parse((string)jScale[0]["x"], CultureInfo.InvariantCulture);
                v3Scale.y = float.Parse((string)jScale[0]["y"], CultureInfo.InvariantCulture);
                v3Scale.z = float.Parse((string)jScale[0]["z"], CultureInfo.InvariantCulture);

                string strCellAddType = (string)data["cellAddTypeName"];
                string strCellType = (string)data["cellTokenType"];
                int nCellAddType = (int)data["cellAddType"];
                CellsAddType cellAddType = (CellsAddType)Enum.ToObject(typeof(CellsAddType), nCellAddType);
                blnIsToken = false;

                if (strCellType != "Nomal")
                {
                    blnIsToken = true;
                }
                if (cellAddType == CellsAddType.Bridge)
                {
                    blnIsToken = false;
                }
                // Each cell must already exist as a child named "[column,row]"; a missing one
                // makes the .gameObject access throw a NullReferenceException.
                GameObject goClone = this.transform.FindChild("[" + nColum + "," + nRow + "]").gameObject;

                MyHexagon cellData = goClone.GetComponent<MyHexagon>();
                cellData.MovementCost = 1;
                cellData.cellAddType = cellAddType;
                cellData.IsTaken = blnIsToken;
                cellData.OffsetCoord = new Vector2(nColum, nRow);
                cellData.iID = i;

                if (strCellType != "Nomal")
                {
                    cellData.IsTaken = true;
                }
                if (cellData.cellAddType == CellsAddType.Bridge)
                {
                    cellData.IsTaken = false;
                }
                // Unlike CreateMap, the add-on model's MoveCost is added here, e.g. 1 + 2 = 3, and
                // stays at 1 when the model class is null.
                if (nCellAddType > 0 && strCellAddType != "Nomal")
                {
                    cellData.cellAddModelClass = CellTypeClass.GetCellModelClassByModelID(nCellAddType);
                    if (cellData.cellAddModelClass != null)
                    {
                        cellData.MovementCost += cellData.cellAddModelClass.MoveCost;
                    }
                }
                JsonData jBoundType = data["boundType"];
                cellData.arrboundType[0] = (int)jBoundType[0]["0"];
                cellData.arrboundType[1] = (int)jBoundType[0]["1"];
                cellData.arrboundType[2] = (int)jBoundType[0]["2"];
                cellData.arrboundType[3] = (int)jBoundType[0]["3"];
                cellData.arrboundType[4] = (int)jBoundType[0]["4"];
                cellData.arrboundType[5] = (int)jBoundType[0]["5"];
                cellData.iCellHeight = (int)data["cellHeight"];
                cellData.blnCellBeginOther = (bool)arrCells[i]["otherChoose"];
                cellData.blnCellBeginChoose = (bool)arrCells[i]["beginChoose"];
                cellData.iTakenUnit = -1;

                if (cellData.transform.FindChild("CellCanvas") != null)
                {
                    cellData.transform.Find("CellCanvas").FindChild("ImgChange").gameObject.SetActive(false);
                }

                // Forest and village models are matched to the cell when their x and y round to
                // the same integers under Convert.ToInt32 (banker's rounding, so 2.5 becomes 2)
                // and their name contains "ShuLin" or "JunYing". Every object under tfObjects is
                // scanned for each such cell, and the last match wins.
                if (cellData.cellAddType == CellsAddType.Forest || cellData.cellAddType == CellsAddType.Village)
                {
                    foreach (Transform tf in tfObjects) 
                    {
                        if ((Convert.ToInt32(tf.localPosition.x))==(Convert.ToInt32(cellData.transform.localPosition.x)))
                        {
                            if ((Convert.ToInt32(tf.localPosition.y)) == (Convert.ToInt32(cellData.transform.localPosition.y)))
                            {
                                if (tf.gameObject.name.Contains("ShuLin") || tf.gameObject.name.Contains("JunYing"))
                                {
                                    cellData.arrGoAddRenders = tf.GetComponentsInChildren<MeshRenderer>();
                                }
                            }
                        }
                    }
                }
            }
        }

        // Column comes first, then row.
        int[] arrRet = new int[2] { iColumn,iRow};

        return arrRet;
    }
}
