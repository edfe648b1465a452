/*
 * Copies one gift-bag row out of a LitJson object into read-only properties; SetValue must run
 * before they are read, and each call overwrites every field, including a fresh Reward list.
 */
using System.Collections.Generic;
using LitJson;

// One row of activegift.txt: an activity gift bag.
public class ActiveGiftClass
{
    public int ID { get; private set; }
    public int Type { get; private set; }           // a unit model id for a unit bag
    public int Gold { get; private set; }
    public int RMB { get; private set; }
    public int Timer { get; private set; }
    public string Name { get; private set; }
    public string Intro { get; private set; }
    public string LeftIcon { get; private set; }
    public string RightIcon { get; private set; }
    public string Scale { get; private set; }
    public string AppStarID { get; private set; }   // recharge product id
    public List<string> Reward { get; private set; } // "type,id,count" each

    public void SetValue(JsonData data)
    {
        ID = (int)data["id"];
        Type = (int)data["type"];
        Gold = (int)data["gold"];
        RMB = (int)data["rmb"];
        Timer = (int)data["timer"];
        Name = (string)data["name"];
        Intro = (string)data["intro"];
        LeftIcon = (string)data["lefticon"];
        RightIcon = (string)data["righticon"];
        Scale = (string)data["scale"];
        AppStarID = (string)data["appstarid"];
        // Split keeps empty pieces, so "a|b" yields two entries and an empty reward string yields
        // one empty entry.
        Reward = new List<string>(((string)data["reward"]).Split('|'));
    }
}
