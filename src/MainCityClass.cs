using LitJson;

// One row of MainCityModel.txt: a main city level.
public class MainCityClass
{
    public int CastleLvl { get; private set; }

    public void SetValue(JsonData data)
    {
        CastleLvl = (int)data["castlelvl"];
    }
}
