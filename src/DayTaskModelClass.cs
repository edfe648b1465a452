using LitJson;

// One row of DayTaskModel.txt: a daily task, its liveness points and how often it counts.
public class DayTaskModelClass
{
    public int ModelID { get; private set; }
    public int LivenessNums { get; private set; }
    public int NumMax { get; private set; }
    public string Intro { get; private set; }

    public void SetValue(JsonData data)
    {
        ModelID = (int)data["actionid"];
        LivenessNums = (int)data["liveness"];
        NumMax = (int)data["nummax"];
        Intro = (string)data["intro"];
    }
}
