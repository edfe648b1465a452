using LitJson;

// One row of standard_unitdetailed.txt: the long description of a unit model.
public class MilitaryInfoModelClass
{
    public int ID { get; private set; }
    public string Name { get; private set; }
    public string Intro { get; private set; }
    public string Location { get; private set; }
    public string Channel { get; private set; }     // where the unit can be got

    public void SetValue(JsonData data)
    {
        ID = (int)data["modelid"];
        Name = (string)data["name"];
        Intro = (string)data["intro"];
        Location = (string)data["location"];
        Channel = (string)data["channel"];
    }
}
