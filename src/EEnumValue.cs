// Slots of AppDelegate.setIntValue/getInt: 1 the chosen unit's model id, 3 where an army panel was
// opened from (100 the army detail, 200 the equipment upgrade; InsertCardScence.Onclick_return reads it).
public static class EEnumValue
{
    public const int EClick = 1;
    public const int EGuideStep = 3;
}
