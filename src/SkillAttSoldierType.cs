// Values of SkillModelClass.AttSoldier that the AI names (1 single unit, 3 fixed point, 5 alienate).
public enum SkillAttSoldierType
{
	Soldier = 1,
	PositionSoldier = 3,
	Alienate = 5
}
