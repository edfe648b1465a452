/// <summary>
/// Read-only shop entry filled from one JSON row by SetValue: storeid becomes ID, stateid becomes
/// AirId, rewards becomes ItemInfo and needmoney becomes Cost, plus the buy count and needed
/// contribution. needoffid is cast to byte, so values outside 0 to 255 wrap. Every field reads 0 or
/// empty until SetValue runs.
/// </summary>
public class MingChengShopModelClass
{
    private int _id = 0;
    public int ID
    {
        get { return _id; }
    }

    private int _cost = 0;
    public int Cost
    {

        get { return _cost; }
    }
    private int _airid = 0;
    public int AirId
    {

        get { return _airid; }
    }
    private int _needoffid = 0;
    public int NeedOffID
    {

        get { return _needoffid; }
    }
    private int _buycount = 0;
    public int BuyCount
    {

        get { return _buycount; }
    }
    private int _needcontribution = 0;
    public int NeedContribution
    {

        get { return _needcontribution; }
    }
    private string _itemInfo = string.Empty;
    public string ItemInfo
    {

        get { return _itemInfo; }
    }

    public void SetValue(LitJson.JsonData data)
    {

        _id = (int)data["storeid"];
        _airid = (int)data["stateid"];
        _itemInfo = (string)data["rewards"];
        _cost = (int)data["needmoney"];
        _needoffid = (byte)(int)data["needoffid"];
        _buycount = (int)data["buycount"];
        _needcontribution = (int)data["needcontribution"];
    }
}
