// A unit model's arm (UnitModelClass.Arms) as the battle plays its effects: 10 sword, 20 spear, 40 bow.
public enum HeroArmType
{
    JIAN = 10,
    MAO = 20,
    GONG = 40,
}
