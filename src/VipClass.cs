using System.Globalization;
using LitJson;

// One row of VipModel.txt: the privileges of a VIP level (rows in level order from 0).
public class VipClass
{
    public int Money { get; private set; }          // recharge needed to reach this level
    public int Markrefresh { get; private set; }
    public float Wooddiscount { get; private set; } // 1 = none, 0.8 = 20% off
    public float Reply { get; private set; }        // fraction of dead soldiers restored
    public string LevySoldernum { get; private set; } // "0" or "fraction,…"
    public int Expedition { get; private set; }
    public string Levy { get; private set; }        // "0" or "slots,…"
    public int Challenge { get; private set; }
    public int Recruit { get; private set; }

    public void SetValue(JsonData data)
    {
        Money = (int)data["money"];
        Markrefresh = (int)data["markrefresh"];
        Wooddiscount = float.Parse((string)data["wooddiscount"], CultureInfo.InvariantCulture);
        Reply = float.Parse((string)data["reply"], CultureInfo.InvariantCulture);
        LevySoldernum = (string)data["levysoldernum"];
        Expedition = (int)data["expedition"];
        Levy = (string)data["levy"];
        Challenge = (int)data["challenge"];
        Recruit = (int)data["recruit"];
    }
}
