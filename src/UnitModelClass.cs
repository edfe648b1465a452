/*
 * Holds one unit model that SetValue reads from a LitJson row, and SetValue is the only writer
 * because every setter is private. Numbers are cast straight from the row's ints, list fields are
 * split out of pipe- and comma-separated strings, and StarNeed and Fetters stay raw strings. Each
 * nonzero skill id is looked up through DataModelController while the row is read.
 */
using System.Collections.Generic;
using LitJson;

// One row of UnitModel.txt: a unit (hero or soldier) model, keyed by soldierid.
// Rows 500.. (id = type + 499) describe the unit types themselves (UnitInfoTitle, PVPInfo).
public class UnitModelClass
{
    public float fPays { get; private set; }
    public int IconID { get; private set; }
    public int ID { get; private set; }
    public string Name { get; private set; }
    public string Intro { get; private set; }
    public byte Type { get; private set; }          // 1 infantry … 6 healer (Contans.arrUnitTypeName)
    public byte SubType { get; private set; }       // 0 hero, 1 god general, 2 soldier, 3 famous general
    public byte Gender { get; private set; }
    public byte Arms { get; private set; }
    public ushort Num { get; private set; }
    public int Hurt { get; private set; }
    public int Life { get; private set; }
    public byte AttType { get; private set; }       // 1 physical, 2 magic
    public int AttValue { get; private set; }
    public short AttAddValue { get; private set; }
    public byte[] ArrAttTarge { get; private set; } // unit types that AttAddValue applies to
    public int PhysicalDef { get; private set; }
    public int MagicDef { get; private set; }
    public byte AttRange { get; private set; }
    public byte CritRate { get; private set; }
    public int CritValue { get; private set; }
    public byte MovePoint { get; private set; }
    public int[] ArrEquip { get; private set; }
    public int SkillNum { get; private set; }
    public int[] ArrSkillID { get; private set; }    // five slots, 0 = none
    public SkillModelClass[] ArrSkill { get; private set; }
    public string StarNeed { get; private set; }
    public int ExpValue { get; private set; }
    public int Armscardgid { get; private set; }
    public int Country { get; private set; }
    public byte SpecialModel { get; private set; }
    public int WQModelID { get; private set; }
    public int ZBModelID { get; private set; }
    public int ArmModelID { get; private set; }
    public int HandModelID { get; private set; }
    public int WaistModelID { get; private set; }
    public string Fetters { get; private set; }
    public List<int> RecruitID { get; private set; }
    public List<int> Recruitodd { get; private set; }

    public void SetValue(JsonData data)
    {
        ID = (int)data["soldierid"];
        Name = (string)data["name"];
        Intro = (string)data["intro"];
        IconID = (int)data["iconid"];
        // Byte, ushort and short fields take the row's int through a cast that is unchecked in
        // C#'s default context, so an out-of-range value keeps only its low bits: 300 read as a
        // byte becomes 44.
        Type = (byte)(int)data["type"];
        SubType = (byte)(int)data["subtype"];
        Gender = (byte)(int)data["gender"];
        Arms = (byte)(int)data["arms"];
        Country = (int)data["country"];
        Num = (ushort)(int)data["num"];
        Hurt = (int)data["damage"];
        Life = (int)data["hp"];
        AttType = (byte)(int)data["atttype"];
        AttValue = (int)data["attack"];
        AttAddValue = (short)(int)data["attackadd"];
        string strTarge = (string)data["attacktarget"];
        // An empty string gives an empty array, and "1|3" gives {1, 3}. Each part goes through
        // byte.Parse, so an empty part (as from a trailing pipe) or a value above 255 throws.
        ArrAttTarge = strTarge == string.Empty ? new byte[0] : System.Array.ConvertAll(strTarge.Split('|'), byte.Parse);
        PhysicalDef = (int)data["defense"];
        MagicDef = (int)data["magdefense"];
        AttRange = (byte)(int)data["attrange"];
        CritRate = (byte)(int)data["crit"];
        CritValue = (int)data["critdamage"];
        MovePoint = (byte)(int)data["movepoint"];
        // There are always three slots, read from eqid1 to eqid3 as stored, zeros included.
        ArrEquip = new int[3];
        for (int i = 0; i < 3; i++) ArrEquip[i] = (int)data["eqid" + (i + 1)];
        ArrSkillID = new int[5];
        ArrSkill = new SkillModelClass[5];
        // SkillNum counts the nonzero ids, not the last used slot, and slots are not packed: ids
        // {5, 0, 7, 0, 0} give SkillNum 2 with ArrSkill[1] left null, so code that walks ArrSkill
        // has to skip nulls.
        SkillNum = 0;
        for (int i = 0; i < 5; i++)
        {
            ArrSkillID[i] = (int)data["skillid" + (i + 1)];
            if (ArrSkillID[i] == 0) continue;
            ArrSkill[i] = DataModelController.GetInstance().GetSkillModelClassByModelID(ArrSkillID[i]);
            SkillNum++;
        }
        StarNeed = (string)data["starneed"];
        ExpValue = (int)data["exp"];
        Armscardgid = (int)data["armscardgid"];
        SpecialModel = (byte)(int)data["specialmodel"];
        WQModelID = (int)data["wqmodelid"];
        ZBModelID = (int)data["zbmodelid"];
        ArmModelID = (int)data["armmodelid"];
        HandModelID = (int)data["handmodelid"];
        WaistModelID = (int)data["waistmodelid"];
        Fetters = (string)data["fetters"];
        // The invariant culture makes a value like "1.5" read the same whatever the device's
        // locale is.
        fPays = float.Parse((string)data["pays"], System.Globalization.CultureInfo.InvariantCulture);
        // "modelid,odds|…": the units a recruit of this one can bring, with their weights.
        RecruitID = new List<int>();
        Recruitodd = new List<int>();
        // The two lists are filled side by side, so index i of RecruitID pairs with index i of
        // Recruitodd: "12,30|15,70" gives {12, 15} and {30, 70}. An empty field splits to one
        // empty part, which is skipped, so both lists stay empty.
        foreach (string s in ((string)data["recruit"]).Split('|'))
        {
            if (s == string.Empty) continue;
            RecruitID.Add(int.Parse(s.Split(',')[0]));
            Recruitodd.Add(int.Parse(s.Split(',')[1]));
        }
    }

}
