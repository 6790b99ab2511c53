using UnityEngine;
using com.game.module.battle;

public class BattleController : MonoBehaviour
{
	public BattleHeroController curEnemyTarget;
	public RoleController curTeamTarget;
	public BattleType battleType;

	/// <summary>
	/// Told when a hero's normal attack is over: a hero whose target has died stops attacking and
	/// idles.
	/// </summary>
	public void heroAttack(BattleHeroController hero)
	{
		if(hero.curTargetCtrl.curBattle[(int)BattleProperty.HP]<=0)
		{
			hero.clearState();
		}
	}
}
