/// <summary>
/// Holds one soldier recovery record. SetValue reads seven ints in order: model ID, start time, end
/// time, next start time, total count, single time and remaining count. Only TotalNum and RemainNum
/// have setters, so callers can adjust the counts afterward while the timing fields stay as read.
/// </summary>
public class SoldierRecoverClass
{
    private int _modelID;
    public int ModelID
    {
        get { return _modelID; }
    }

    private int _startTime;
    public int StartTime
    {
        get { return _startTime; }
    }

    private int _endTime;
    public int EndTime
    {
        get { return _endTime; }
    }

    private int _nextStartTime;
    public int NextStartTime
    {
        get { return _nextStartTime; }
    }

    private int _totalNum;
    public int TotalNum
    {
        set { _totalNum = value; }
        get { return _totalNum; }
    }

    private int _singleTime;
    public int SingleTime
    {
        get { return _singleTime; }
    }

    private int _remainNum;
    public int RemainNum
    {
        set { _remainNum = value; }
        get { return _remainNum; }
    }

    public void SetValue(NetBitStream bitStream)
    {
        _modelID = bitStream.ReadInt();
        _startTime = bitStream.ReadInt();
        _endTime = bitStream.ReadInt();
        _nextStartTime = bitStream.ReadInt();
        _totalNum = bitStream.ReadInt();
        _singleTime = bitStream.ReadInt();
        _remainNum = bitStream.ReadInt();

    }
}
