// Newcomer guide steps compared with the club's int guide step (iGuideStep).
public static class ENowGuideStep
{
    // The army card insert lesson (InsertCardScence's iGuideCard).
    public const int GETARMYCARD = 120;
}
