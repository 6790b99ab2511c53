namespace com.game.module.battle
{
	/// <summary>
	/// Indexes of a role's curBattle values.
	/// </summary>
	public enum BattleProperty
	{
		ATTACK = 0,
		DEFENSE = 1,
		HP = 2,
		BLOCK = 3,
		ANGRY = 4
	}

	public enum AttackType
	{
		NORMAL_ATTACK
	}

	public enum BattleType
	{
		BT_PVE,
		BT_PVP_ARENA
	}
}
