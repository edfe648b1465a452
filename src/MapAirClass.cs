/*
 * Describes one map area entry. SetValue reads only the ID (int), model ID (one byte widened to
 * int), crossing count (byte) and prestige (int), in that order. IsOpen, IsAcross, Tasks and
 * IsUnion are not touched by it and keep their defaults (IsUnion false, Tasks null) until callers
 * set them.
 */
using System.Collections.Generic;
public class MapAirClass
{
    private int _ID;
    public int ID
    {
        set { _ID = value; }
        get { return _ID; }
    }

    private int _modelID;
    public int ModelID
    {
        set { _modelID = value; }
        get { return _modelID; }
    }

    private byte _acorssCount;
    public byte AcorssCount
    {
        set { _acorssCount = value; }
        get { return _acorssCount; }
    }

    private byte _isOpen;
    public byte IsOpen
    {
        set { _isOpen = value; }
        get { return _isOpen; }
    }

    private byte _isAcross;
    public byte IsAcross
    {
        set { _isAcross = value; }
        get { return _isAcross; }
    }

    private List<TaskClass> _tasks;
    public List<TaskClass> Tasks
    {
        set { _tasks = value; }
        get { return _tasks; }
    }

    private int _prestige;
    public int Prestige
    {
        set { _prestige = value; }
        get { return _prestige; }
    }

    public void SetValue(NetBitStream bitStream)
    {
        _ID = bitStream.ReadInt();
        _modelID = bitStream.ReadByte();
        _acorssCount = bitStream.ReadByte();
        _prestige = bitStream.ReadInt();
    }


    private bool _isunion=false;
    public bool IsUnion
    {
        set { _isunion = value; }
        get { return _isunion;  }
    }
    
    

}
