/*
 * Parses one liveness reward row into three parallel arrays of equal length, so reward i is
 * ArrType[i], ArrModelID[i], ArrNum[i].
 */
using LitJson;

// One row of DayTaskRewardModel.txt: the reward for reaching a daily liveness total.
public class DayTaskRewardModelClass
{
    public int NeedLiveness { get; private set; }
    public int[] ArrType { get; private set; }
    public int[] ArrModelID { get; private set; }
    public int[] ArrNum { get; private set; }

    public void SetValue(JsonData data)
    {
        NeedLiveness = (int)data["needliveness"];
        // "type,id,count|…"
        string[] arrReward = ((string)data["rewards"]).Split('|');
        ArrType = new int[arrReward.Length];
        ArrModelID = new int[arrReward.Length];
        ArrNum = new int[arrReward.Length];
        for (int i = 0; i < arrReward.Length; i++)
        {
            // Each piece needs three numeric comma parts: "1,20,5" gives type 1, id 20, count 5,
            // and a shorter or non-numeric piece throws.
            string[] arr = arrReward[i].Split(',');
            ArrType[i] = int.Parse(arr[0]);
            ArrModelID[i] = int.Parse(arr[1]);
            ArrNum[i] = int.Parse(arr[2]);
        }
    }
}
