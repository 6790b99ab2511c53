using System;
using System.Linq;
using UnityEngine;
using Xunit;
using com.game.module.battle;

public class BattleTests
{
	static void runUntil(BattlePVEController battle, Func<bool> done)
	{
		// Capped at 2000 frames of 0.05 s (100 s), so a stuck battle fails the assert below
		// instead of hanging.
		for (int i = 0; i < 2000 && !done(); i++) {
			Scenes.frame(battle.gameObject, 0.05f);
		}
		Assert.True(done());
	}

	static string[] states(RoleController role)
	{
		return role.fsm.stateStack.Select(s => s.name).ToArray();
	}

	[Fact]
	public void theLeadMarchesPointToPointAndTheAssaultStartsAtIndexThreeNotTwo()
	{
		BattlePVEController battle = Scenes.buildBattle();
		BattleHeroController lead = battle.curEnemyTarget;
		// At road index 3 the battle is still in its normal state.
		runUntil(battle, () => battle.roadPos == 3);
		Assert.InRange(lead.transform.position.x, 170f, 230f);
		Assert.Equal("Battle_Normal", battle.battleFsm.getCurState().name);

		// The assault begins with roadPos at 4, and the boss's target is someone other than the
		// lead.
		runUntil(battle, () => battle.battleFsm.getCurState().name == "OT");
		Assert.Equal(4, battle.roadPos);
		Assert.InRange(lead.transform.position.x, 270f, 300f);
		Assert.NotSame(lead, battle.monsterCtrl.curTargetCtrl);
	}

	[Fact]
	public void aRoadIndexPastTheLastPointWrapsToTheFirst()
	{
		BattlePVEController battle = Scenes.buildBattle();
		// One past the last valid index; pushing the normal state wraps it to 0.
		battle.roadPos = battle.roadPoint.Length;
		battle.battleFsm.pushState(new BattleStateNormal(), true);
		Assert.Equal(0, battle.roadPos);
	}

	[Fact]
	public void theAssaultRebuildsTheStacksAndRestoresThemWhenTheStruckHeroDies()
	{
		BattlePVEController battle = Scenes.buildBattle();
		MonsterController boss = battle.monsterCtrl;
		BattleHeroController lead = battle.teamList[0], struck = battle.teamList[1], fled = battle.teamList[2];
		tk2dSprite mask = battle.blackMask.GetComponent<tk2dSprite>();
		// Assaulting the second hero shows the mask at half alpha, gives every role a new state
		// stack and sends the third hero running to y -200.
		battle.enterOTState(struck);

		Assert.True(mask.gameObject.activeSelf);
		Assert.Equal(0.5f, mask.color.a);
		Assert.Equal(new[] { "OT", "SKILL1", "CHASE", "ATTACK" }, states(boss));
		Assert.Equal(new[] { "BEATTACKED", "CHASE_ATTACK", "NORMAL" }, states(lead));
		Assert.Equal(new[] { "BEATTACKED", "SCARE", "NORMAL", "NORMAL" }, states(struck));
		Assert.Equal(new[] { "BEATTACKED", "SCARE", "RUN", "NORMAL" }, states(fled));
		HeroState run = (HeroState)fled.fsm.stateStack.ElementAt(2);
		Assert.Equal(-200f, ((Vector3)run.param["position"]).y);
		Assert.Same(boss.leftOTAttackPos, lead.chaseTargetTrans);
		Assert.NotNull(lead.transform.Find("ui.bubble-1"));
		Assert.NotNull(boss.avatorCtrl.getComponent("ae-2").transform.Find("me-ot-1"));

		// One frame after the struck hero dies, the assault ends, its mask, bubble and boss effect
		// go, and the boss chases the lead again.
		struck.beHit(boss, 1000, false, AttackType.NORMAL_ATTACK);
		Scenes.frame(battle.gameObject, 0.05f);
		Assert.Equal("Battle_Normal", battle.battleFsm.getCurState().name);
		Assert.False(mask.gameObject.activeSelf);
		Assert.Null(lead.transform.Find("ui.bubble-1"));
		Assert.Null(boss.avatorCtrl.getComponent("ae-2").transform.Find("me-ot-1"));
		Assert.Equal("CHASE_ATTACK", boss.getCurStateName());
		Assert.Same(lead, boss.curTargetCtrl);
		Assert.Equal(new[] { "ATTACK_WAIT" }, states(lead));
		Assert.Equal(new[] { "CHASE_ATTACK" }, states(fled));
		Assert.Equal(new[] { "DIE" }, states(struck));
		Assert.Same(lead.headTex, battle.battleUIScript.curTarget.mainTexture);
	}

	[Fact]
	public void theAttackPositionsAreMirroredOnlyWhenTheBossIsLow()
	{
		BattlePVEController battle = Scenes.buildBattle();
		Transform melee = battle.monsterCtrl.meleeAttackPosList[0];
		battle.enterOTState(battle.teamList[1]);
		BattleStateMonsterOT assault = (BattleStateMonsterOT)battle.battleFsm.getCurState();
		// At its built position the boss is not low, so the melee point keeps y 30.
		assault.changeDirection();
		Assert.Equal(30f, melee.localPosition.y);

		// Moving the boss down to y -100 mirrors the melee point from 30 to 70.
		battle.monsterCtrl.transform.position = new Vector3(450, -100, 0);
		assault.changeDirection();
		Assert.Equal(70f, melee.localPosition.y);
	}

	[Fact]
	public void aRoleRunsItsTopStateAndADeadRoleKeepsDie()
	{
		BattlePVEController battle = Scenes.buildBattle();
		BattleHeroController hero = battle.teamList[2];
		hero.pushState("NORMAL", null, false);
		hero.pushState("ATTACK_WAIT", null, true);
		// 21 frames of 0.05 s is 1.05 s, after which the ATTACK_WAIT on top has given way to the
		// NORMAL beneath it.
		for (int i = 0; i < 21; i++) {
			Scenes.frame(hero.gameObject, 0.05f);
		}
		Assert.Equal("NORMAL", hero.getCurStateName());
		hero.clearState();
		// An empty stack reports an empty name.
		Assert.Equal("", hero.getCurStateName());

		// A blocked blow does half damage: (40 - 4) / 2.
		hero.curBattle[(int)BattleProperty.BLOCK] = 100;
		bool block;
		float damage = battle.monsterCtrl.battleHurtFormula(hero, out block);
		hero.beHit(battle.monsterCtrl, damage, block, AttackType.NORMAL_ATTACK);
		// From 100, the blocked 18 leaves 82.
		Assert.Equal(82f, hero.curBattle[2]);

		// A lethal hit leaves health at 0, and clearing afterwards still keeps DIE.
		hero.beHit(battle.monsterCtrl, 1000, false, AttackType.NORMAL_ATTACK);
		hero.clearState();
		Assert.Equal(new[] { "DIE" }, states(hero));
		Assert.Equal(0f, hero.curBattle[2]);
	}
}
