using System.Collections.Generic;
using LitJson;

// One row of TaskModel.txt: a main (category 1) or side (category 2) task.
public class TaskModelClass
{
    public int IDex { get; private set; }
    public int ModelID { get; private set; }
    public int Category { get; private set; }
    public int AirID { get; private set; }          // area the task belongs to
    public int AirNeedCount { get; private set; }   // cities of that area needed, the sort key
    public string Name { get; private set; }
    public List<string> Rewards { get; private set; } // "type,id,count" each
    public string[] Terms { get; private set; }

    public void SetValue(JsonData data, int iIndex)
    {
        IDex = iIndex;
        ModelID = (int)data["missionid"];
        Category = (int)data["category"];
        AirID = (int)data["air"];
        AirNeedCount = (int)data["airneedcount"];
        Name = (string)data["name"];
        Rewards = new List<string>(((string)data["rewards"]).Split('|'));
        Terms = ((string)data["terms"]).Split(',');
    }
}
