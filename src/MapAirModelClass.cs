using System;
using LitJson;

// One row of MapAirModel.txt: a world-map area and the map cells (MapModel gridids) in it.
public class MapAirModelClass
{
    public int ID { get; private set; }
    public string Name { get; private set; }
    public int[] ArrMapIds { get; private set; }

    public void SetValue(JsonData data)
    {
        ID = (int)data["air"];
        Name = (string)data["name"];
        ArrMapIds = Array.ConvertAll(((string)data["mapids"]).Split(','), int.Parse);
    }
}
