/// <summary>
/// Read-only definition of an official post loaded from JSON: its ID and name plus rewards of union
/// money, items text, provisions and gold. officialid is cast to byte, so it wraps outside 0 to
/// 255. All values stay 0 or empty until SetValue runs.
/// </summary>
public class UnionAirOfficialModelClass
{
    private byte _officialID;
    public byte OfficialID
    {
        get { return _officialID; }
    }

    private string _officialName = string.Empty;
    public string OfficialName
    {
        get { return _officialName; }
    }

    private int _awardUnionMomey = 0;
    public int AwardUnionMomey
    {
        get { return _awardUnionMomey; }
    }

    private string _awardItems = string.Empty;

    public string AwardItems
    {
        get { return _awardItems; }
    }

    private int _awardProvisons = 0;
    public int AwardProvisons
    {
        get { return _awardProvisons; }
    }

    private int _awardGold = 0;
    public int AwardGold
    {
        get { return _awardGold; }
    }
    public void SetValue(LitJson.JsonData data)
    {
        _officialID = (byte)(int)data["officialid"];
        _officialName = (string)data["officialname"];
        _awardUnionMomey = (int)data["unionmoney"];
        _awardItems = (string)data["items"];
        _awardProvisons = (int)data["provisions"];
        _awardGold = (int)data["gold"];
    }



}
