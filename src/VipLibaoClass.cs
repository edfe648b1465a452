using LitJson;

// One row of Viplibao.txt: the gift pack a VIP level may buy (keyed by viplever).
public class VipLibaoClass
{
    public int Gold { get; private set; }
    public int Price { get; private set; }
    public int Oldprice { get; private set; }
    public string Levytoke { get; private set; }
    public int Challenge { get; private set; }
    public string Card { get; private set; }        // up items "id,n|…" or "0"
    public string Perdebris { get; private set; }   // unit fragments "modelid,n|…" or "0"
    public string Equip { get; private set; }       // equipment "id,n|…" or "0"

    public void SetValue(JsonData data)
    {
        Gold = (int)data["gold"];
        Price = (int)data["price"];
        Oldprice = (int)data["oldprice"];
        Levytoke = (string)data["levytoke"];
        Challenge = (int)data["challenge"];
        Card = (string)data["card"];
        Perdebris = (string)data["perdebris"];
        Equip = (string)data["equip"];
    }
}
