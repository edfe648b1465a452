// The base of the managers that GameManager creates and registers with AppFacade.
public class Manager : Base
{
}
