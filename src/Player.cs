using UnityEngine;

// 플레이어 클래스 (턴 플레이 관리)
public abstract class Player : Base
{
    public byte PlayerNumber;

    protected Player() : base()
    { }

    /// <summary>
    /// Each concrete player decides how its turn is played on the grid.
    /// </summary>
    public abstract void Play(CellGrid cellGrid);

}
