/*
 * Holds one officer rank's row, which SetValue reads from a LitJson object. The private setters
 * mean only SetValue fills the properties, and each column is cast straight to the JSON type it
 * must hold.
 */
using LitJson;

// One row of OfficerModel.txt: an officer rank (jobid 1..30), what it needs and what it gives.
public class OfficerClass
{
    public string Offname { get; private set; }
    public int NeedState { get; private set; }      // states held
    public int Needprestige { get; private set; }
    public int Dayreward { get; private set; }      // yuanbao salary per day
    public string Reward1 { get; private set; }     // rank pack: coin
    public string Reward2 { get; private set; }     // yuanbao
    public string Reward3 { get; private set; }     // pay (junxiang)
    public string Reward4 { get; private set; }     // "type,id,count"
    public int PayMax { get; private set; }
    public float PayBySecond { get; private set; }
    /// <summary>
    /// Free market refreshes per day; NewMainCity shows the market mark while this exceeds the
    /// club's MarkFrequency.
    /// </summary>
    public int Marketfreenum { get; private set; }
    public int GarrisonNum { get; private set; }
    public int Soliderreply { get; private set; }
    public int ArmyMaxNum { get; private set; }
    public int RecruitNum { get; private set; }

    public void SetValue(JsonData data)
    {
        Offname = (string)data["offname"];
        NeedState = (int)data["needstate"];
        Needprestige = (int)data["needprestige"];
        Dayreward = (int)data["dayreward"];
        Reward1 = (string)data["reward1"];
        Reward2 = (string)data["reward2"];
        Reward3 = (string)data["reward3"];
        Reward4 = (string)data["reward4"];
        PayMax = (int)data["paymax"];
        // This column arrives as a string and is parsed with the invariant culture, so a decimal
        // point reads the same under any device locale.
        PayBySecond = float.Parse((string)data["paybysecond"], System.Globalization.CultureInfo.InvariantCulture);
        Marketfreenum = (int)data["marketfreenum"];
        GarrisonNum = (int)data["garrisonnum"];
        Soliderreply = (int)data["soliderreply"];
        ArmyMaxNum = (int)data["armymaxnum"];
        RecruitNum = (int)data["recruitnum"];
    }
}
