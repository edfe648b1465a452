/// <summary>
/// Contract for a unit effect: apply, undo, clone, duration and status.
/// </summary>
public interface Buff
{
    void Apply(Unit unit);
    void Undo(Unit unit);
    Buff Clone();
    int Duration { set; get; }
    int Status { get; set; }
}
