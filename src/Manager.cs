// The base of the managers that GameManager creates and registers with AppFacade.
public class Manager : Base
{
    // A manager has no view of its own: a day panel that AppDelegate opens over itself leaves the managers running.
    public override void HidSelf()
    {
    }
}
