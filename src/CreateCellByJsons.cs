/*
 * Builds the hex cell grid at startup from a JSON map text fetched through DataModelController
 * under the name strName plus ".txt". Each entry of the "GridMap1" array becomes a cell added
 * under tfCellGrid. Its MyHexagon component receives position, height, offset coordinate, six
 * bound values, movement cost and start-selection flags. A token type other than "Nomal" marks the
 * cell taken and, unless it is "DontShow", adds a model under tfWaters. A positive add type adds
 * an object model under tfObjects and clears the taken flag again. Vector fields sit as strings
 * inside a one-element array and are parsed with the invariant culture.
 */
using System;
using UnityEngine;
using LitJson;
using System.Globalization;


public class CreateCellByJsons : MonoBehaviour{
    public Transform tfWaters;
    public Transform tfObjects;
    public Transform tfCellGrid;
    public int iMapID = 1;
    /// <summary>
    /// Map file base name without extension; Start appends ".txt" before asking DataModelController
    /// for the text.
    /// </summary>
    public string strName = string.Empty;

    public void Start()
    {
        string filePath = strName + ".txt";
        string strData = DataModelController.GetMapData(filePath);

        JsonData jsonData = JsonMapper.ToObject(strData);
        JsonData arrCells = jsonData["GridMap1"];
        for (int i = 0; i < arrCells.Count; i++)
        {

            JsonData data = arrCells[i];

            Vector3 v3Posi = Vector3.zero;
            Vector3 v3Rota = Vector3.zero;
            Vector3 v3Scale = Vector3.zero;
            // Rotation for the models placed on the cell, read from "childrotation"; the cell
            // itself uses v3Rota.
            Vector3 v3RentoP = Vector3.zero;

            JsonData jPosi = data["position"];
            JsonData jRota = data["rotation"];
            JsonData jScale = data["scale"];
            JsonData jRenType = data["childrotation"];

            // Each vector lives in a one-element array whose object stores the components as
            // strings, hence jPosi[0]["x"] and the string cast before parsing; the invariant
            // culture keeps '.' as the decimal separator whatever the system locale.
            v3Posi.x = float.Parse((string)jPosi[0]["x"], CultureInfo.InvariantCulture);
            v3Posi.y = float.Parse((string)jPosi[0]["y"], CultureInfo.InvariantCulture);
            v3Posi.z = float.Parse((string)jPosi[0]["z"], CultureInfo.InvariantCulture);

            v3Rota.x = float.Parse((string)jRota[0]["x"], CultureInfo.InvariantCulture);
            v3Rota.y = float.Parse((string)jRota[0]["y"], CultureInfo.InvariantCulture);
            v3Rota.z = float.Parse((string)jRota[0]["z"], CultureInfo.InvariantCulture);

            v3Scale.x = float.Parse((string)jScale[0]["x"], CultureInfo.InvariantCulture);
            v3Scale.y = float.Parse((string)jScale[0]["y"], CultureInfo.InvariantCulture);
            v3Scale.z = float.Parse((string)jScale[0]["z"], CultureInfo.InvariantCulture);

            v3RentoP.x = float.Parse((string)jRenType[0]["x"], CultureInfo.InvariantCulture);
            v3RentoP.y = float.Parse((string)jRenType[0]["y"], CultureInfo.InvariantCulture);
            v3RentoP.z = float.Parse((string)jRenType[0]["z"], CultureInfo.InvariantCulture);

            #region 添加具体Cell
            // The cell object is created by UIManager under tfCellGrid, and its MyHexagon
            // component carries all the grid data set below.
            GameObject goClone = UIManager.GetInstance().AddChild(tfCellGrid, EUIType.Cells_Cell);

            MyHexagon cellData = goClone.GetComponent<MyHexagon>();
            // Base cost of entering the cell; an add-on model's MoveCost is added further down,
            // e.g. 1 + 2 = 3 for a model with MoveCost 2.
            cellData.MovementCost = 1;
            cellData.iCellHeight = (int)data["cellHeight"];
            int nCellAddType = (int)data["cellAddType"];
            cellData.cellAddType = (CellsAddType)Enum.ToObject(typeof(CellsAddType), nCellAddType);
            // Overwrites the z read above: height lowers the cell by whole units, so z "0.5" with
            // cellHeight 2 gives -1.5, and a Tower add type then raises it by 1 to -0.5.
            v3Posi.z = float.Parse((string)jPosi[0]["z"], CultureInfo.InvariantCulture) - cellData.iCellHeight;
            if (cellData.cellAddType == CellsAddType.Tower)
            {
                v3Posi.z += 1;
            }
            // Position is applied only after the height and Tower adjustments, and the same v3Posi
            // is reused for the models spawned below.
            goClone.transform.localPosition = v3Posi;
            goClone.transform.localEulerAngles = v3Rota;
            goClone.transform.localScale = v3Scale;

            int nColum= (int)data["column"];
            int nRow = (int)data["row"];

            // Column becomes x and row becomes y of the offset coordinate.
            cellData.OffsetCoord = new Vector2(nColum, nRow);

            // The cell id is the entry's index in the GridMap1 array.
            cellData.iID = i;

            JsonData jBoundType = data["boundType"];
            // Six bound values come from keys "0" through "5" of the one-element boundType array;
            // arrboundType must already hold at least six slots.
            cellData.arrboundType[0] = (int)jBoundType[0]["0"];
            cellData.arrboundType[1] = (int)jBoundType[0]["1"];
            cellData.arrboundType[2] = (int)jBoundType[0]["2"];
            cellData.arrboundType[3] = (int)jBoundType[0]["3"];
            cellData.arrboundType[4] = (int)jBoundType[0]["4"];
            cellData.arrboundType[5] = (int)jBoundType[0]["5"];

            string strCellType = (string)data["cellTokenType"];
            //添加水、陆地
            if (strCellType != "Nomal")
            {
                // Any token type other than "Nomal" blocks the cell; "DontShow" blocks it without
                // spawning a model.
                cellData.IsTaken = true;
                if (strCellType != "DontShow")
                {
                    // The model is looked up by the token type name itself and placed at the cell
                    // position with the child rotation.
                    GameObject objWater = UIManager.GetInstance().AddChild(EUIType.Cells_Cells, strCellType, tfWaters);
                    objWater.transform.localPosition = v3Posi;
                    objWater.transform.localEulerAngles = v3RentoP;
                }
                goClone.name = strCellType;
            }
            string strCellAddType = (string)data["cellAddTypeName"];
            // An add-on with a positive type id and a name other than "Nomal" clears the taken
            // flag, so a cell whose token type blocked it above becomes enterable again.
            if (nCellAddType > 0 && strCellAddType != "Nomal")
            {
                cellData.IsTaken = false;
                // The model class can come back null, in which case the cost stays at 1.
                cellData.cellAddModelClass = CellTypeClass.GetCellModelClassByModelID(nCellAddType);
                if (cellData.cellAddModelClass != null)
                {
                    cellData.MovementCost += cellData.cellAddModelClass.MoveCost;
                }
                GameObject objAdd = UIManager.GetInstance().AddChild(EUIType.Cells_Cells, strCellAddType, tfObjects);
                objAdd.transform.localPosition = v3Posi;
                objAdd.transform.localEulerAngles = v3RentoP;
                goClone.name = strCellAddType;
            }

            // Runs after both branches so it sees the final IsTaken; blocked cells hide their
            // CellCanvas child.
            if(cellData.IsTaken)
            {
                cellData.transform.FindChild("CellCanvas").gameObject.SetActive(false);
            }

            // The final name is the coordinate, e.g. "[3,5]" for column 3, row 5.
            goClone.name = "[" + nColum + "," + nRow + "]";

            // Both start flags are read straight from the entry's "otherChoose" and "beginChoose"
            // booleans.
            cellData.blnCellBeginOther = (bool)arrCells[i]["otherChoose"];
            cellData.blnCellBeginChoose = (bool)arrCells[i]["beginChoose"];

            // Cells marked as starting choices show their ImgChange highlight.
            if (cellData.blnCellBeginChoose)
            {
                goClone.transform.Find("CellCanvas").FindChild("ImgChange").gameObject.SetActive(true);
            }

            #endregion
        }
    }
}
