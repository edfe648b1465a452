/*
 * Static map helpers: a lookup of a map model by ID, and a mapping from a stage's strength,
 * relative to a given strength, to a difficulty level from 1 to 5.
 */
using LitJson;

public class MapFunctionClass
{
    /// <summary>
    /// Returns null instead of indexing when the ID is not in the model table.
    /// </summary>
    public static MapModelClass GetMapModelClassByModelID(int iModelID)
    {
        if (DataModelController.GetInstance().GetMapModelData().ContainsKey(iModelID))
        {
            return DataModelController.GetInstance().GetMapModelData()[iModelID];
        }
        return null;
    }

    /// <summary>
    /// Bands by the ratio of map strength to iStrength: up to 0.5 gives 1, below 0.9 gives 2, up to
    /// 1.2 gives 3, below 1.5 gives 4, otherwise 5. For example, iStrength 1000 and map strength
    /// 1100 give 3. The chain covers every value, so the initial 1 never decides the result.
    /// </summary>
    public static int GetMapDifficultyByClass(MapClass mapClass, int iStrength)
    {
        int iDifficlty = 1;

        if (mapClass.IStrength <= iStrength * 0.5)
        {
            iDifficlty = 1;
        }
        else if (mapClass.IStrength < iStrength * 0.9)
        {
            iDifficlty = 2;
        }
        else if (mapClass.IStrength <= iStrength * 1.2)
        {
            iDifficlty = 3;
        }
        else if (mapClass.IStrength < iStrength * 1.5)
        {
            iDifficlty = 4;
        }
        else if (mapClass.IStrength >= iStrength * 1.5)
        {
            iDifficlty = 5;
        }
        return iDifficlty;
    }

    /// <summary>
    /// Uses the same bands for union maps; the initial 0 is likewise always replaced.
    /// </summary>
    public static int GetUnionMapDifficultyByClass(UnionMapClass mapClass, int iStrength)
    {
        int iDifficlty = 0;

        if (mapClass.IStrength <= iStrength * 0.5)
        {
            iDifficlty = 1;
        }
        else if (mapClass.IStrength < iStrength * 0.9)
        {
            iDifficlty = 2;
        }
        else if (mapClass.IStrength <= iStrength * 1.2)
        {
            iDifficlty = 3;
        }
        else if (mapClass.IStrength < iStrength * 1.5)
        {
            iDifficlty = 4;
        }
        else if (mapClass.IStrength >= iStrength * 1.5)
        {
            iDifficlty = 5;
        }
        return iDifficlty;
    }
}
