using LitJson;

// One row of standard_Solder.txt: a common soldier.
public class SolderModelClass
{
    public int ID { get; private set; }

    public void SetValue(JsonData data)
    {
        ID = (int)data["id"];
    }
}
