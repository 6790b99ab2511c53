using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A battle against a monster: the lead hero (curEnemyTarget) marches along the road points, and
/// the monster's assault interrupts the march.
/// </summary>
public class BattlePVEController : BattleController
{
	public BattleFSM battleFsm;
	public MonsterController monsterCtrl;
	public List<BattleHeroController> teamList;
	public Transform[] roadPoint;
	public int roadPos;
	public Transform blackMask;
	public BattleUIScript battleUIScript;

	void Awake()
	{
		battleFsm = new BattleFSM(this);
	}

	/// <summary>
	/// The heroes target the monster and the monster the lead hero; then the march begins.
	/// </summary>
	void Start()
	{
		monsterCtrl.ctrlRoot = this;
		monsterCtrl.curTargetCtrl = curEnemyTarget;
		curTeamTarget = monsterCtrl;
		foreach(BattleHeroController hero in teamList)
		{
			hero.ctrlRoot = this;
			hero.curTargetCtrl = monsterCtrl;
		}
		battleFsm.pushState(new BattleStateNormal(), true);
	}

	void Update()
	{
		// The lead hero walks on once it has nothing left to do.
		if(curEnemyTarget.getCurStateName().Length==0)
		{
			curEnemyTarget.isHeroMove = true;
		}
		battleFsm.run();
	}

	public void enterOTState(BattleHeroController hero)
	{
		monsterCtrl.curTargetCtrl = hero;
		battleFsm.pushState(new BattleStateMonsterOT(), true);
	}
}
