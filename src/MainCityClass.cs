using LitJson;

// One row of MainCityModel.txt: a main city level, keyed by castlelvl; the game reads no other column.
public class MainCityClass
{
    public void SetValue(JsonData data)
    {
    }
}
