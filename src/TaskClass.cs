/// <summary>
/// One task entry. SetValue reads the ID, model ID and award flag byte in that order. IsGet is not
/// on the wire and stays 0 until a caller sets it.
/// </summary>
public class TaskClass
{
    private int _ID;
    public int ID
    {
        get { return _ID; }
    }
    private int _modelID;
    public int ModelID
    {
        set
        {
            _modelID = value;
        }
        get { return _modelID; }
    }
    private byte _isAward;
    public byte IsAward
    {
        set
        {
            _isAward = value;
        }
        get { return _isAward; }
    }
    private byte _isGet;
    public byte IsGet
    {
        set
        {
            _isGet = value;
        }
        get { return _isGet; }
    }
    

    

    public void SetValue(NetBitStream bitStream)
    {
        _ID = bitStream.ReadInt();
        _modelID = bitStream.ReadInt();
        _isAward = bitStream.ReadByte();
    }

}
