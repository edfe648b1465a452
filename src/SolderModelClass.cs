using LitJson;

// One row of standard_Solder.txt: a common soldier, keyed by id; the game reads no other column.
public class SolderModelClass
{
    public void SetValue(JsonData data)
    {
    }
}
