using LitJson;

// One rank of BossReward.txt: the reward text for that rank.
public class RangkingModelClass
{
    public string Reward { get; private set; }

    public void SetValue(JsonData data)
    {
        Reward = (string)data["reward"];
    }
}
