using LitJson;

// One row of boss_tip.txt: the tips shown for a boss; both texts are '_'-separated lists.
public class BossTipModelClass
{
    public string Name { get; private set; }
    public string Info { get; private set; }

    public void SetValue(JsonData data)
    {
        Name = (string)data["name"];
        Info = (string)data["info"];
    }
}
