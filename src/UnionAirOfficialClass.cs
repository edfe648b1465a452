/// <summary>
/// One air-area official post held by a union. SetValue reads the union ID, air ID, official ID
/// (byte), union name and club name in that order. ClubID is not read and stays 0 unless set, and
/// the setters let callers change any field afterward.
/// </summary>
public class UnionAirOfficialClass
{
    private int _airID;
    public int AirID
    {
        get { return _airID; }
        set { _airID = value; }
    }
    private byte _officialID;
    public byte OfficialID
    {
        get { return _officialID; }
        set { _officialID = value; }
    }
    private int _unionID;
    public int UnionID
    {
        get { return _unionID; }
        set { _unionID = value; }
    }

    private string _unionName = string.Empty;
    public string UnionName
    {
        get { return _unionName; }
        set { _unionName = value; }
    }

    private int _clubID;
    public int ClubID
    {
        get { return _clubID; }
        set { _clubID = value; }
    }

    private string _clubName = string.Empty;
    public string ClubName
    {
        get { return _clubName; }
        set { _clubName = value; }
    }

    public void SetValue(NetBitStream bitStream)
    {
        _unionID = bitStream.ReadInt();
        _airID = bitStream.ReadInt();
        _officialID = bitStream.ReadByte();

        _unionName = bitStream.ReadString();
        _clubName = bitStream.ReadString();
    }
}
