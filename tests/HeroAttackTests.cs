using UnityEngine;
using Xunit;
using FennoDex.Application;
using FennoDex.Cache;
using com.game.module.battle;
using com.model.bean.game.spec;

public class HeroAttackTests
{
	static void animationEvent(RoleController hero, string eve)
	{
		hero.gameObject.SendMessage("handleAnimationEvent", eve);
	}

	[Fact]
	public void meleeFacesTheTargetHitsAtContinuedAndWaitsAtOver()
	{
		BattlePVEController battle = Scenes.buildBattle();
		BattleHeroController hero = battle.teamList[0];
		hero.pushState("ATTACK", null, true);
		// Pushing ATTACK turns the hero to face the boss.
		Assert.True(hero.isRight);
		Assert.Equal("attack", hero.baseAnimation);

		animationEvent(hero, "attack-effect");
		Assert.NotNull(hero.avatorCtrl.getComponent("ae-1").transform.Find("emit-phy"));
		Assert.Equal("phy-hit", hero.lastSound);
		// The effect event only plays the hit effect and sound; health drops from 500 to 475 on
		// the continued event.
		Assert.Equal(500f, battle.monsterCtrl.curBattle[2]);
		animationEvent(hero, "attack-continued");
		Assert.Equal(475f, battle.monsterCtrl.curBattle[2]);
		animationEvent(hero, "attack-over");
		Assert.Equal("ATTACK_WAIT", hero.getCurStateName());
		// CycleActCount 2: the cycle skill is readied at the end of the second attack.
		Assert.False(hero.isCycleSkillReady);
		// One second of frames ends ATTACK_WAIT and starts the second attack.
		Scenes.frame(hero.gameObject, 1f);
		Assert.Equal("ATTACK", hero.getCurStateName());
		animationEvent(hero, "attack-over");
		Assert.True(hero.isCycleSkillReady);
	}

	[Fact]
	public void everyThirdCountPlaysTheVariantAndTheWallNeverReadiesTheCycle()
	{
		BattlePVEController battle = Scenes.buildBattle();
		BattleHeroController hero = battle.teamList[0];
		hero.isOnWall = true;
		// A count of 2 makes this the third attack, which plays the variant.
		hero.attackTimes = 2;
		hero.pushState("ATTACK", null, true);
		Assert.Equal("attack-tiao", hero.baseAnimation);
		animationEvent(hero, "attack-over");
		Assert.Equal(3, hero.attackTimes);
		// On the wall the cycle skill stays unready even as the count advances.
		Assert.False(hero.isCycleSkillReady);
	}

	[Fact]
	public void aProjectileSpendsAngerAndItsBallHitsTheTarget()
	{
		BattlePVEController battle = Scenes.buildBattle();
		BattleHeroController hero = battle.teamList[1];
		hero.pushState("ATTACK", null, true);
		animationEvent(hero, "attack2-effect");
		// 10 x (1 + 0.2) + 2 = 14 of 50.
		Assert.Equal(36f, hero.getBattleProperty(BattleProperty.ANGRY), 3);

		animationEvent(hero, "attack2-process");
		Transform ball = CacheManager.CacheAnchor.Find("ball-fire");
		Assert.NotNull(ball);
		// Frames until the ball lands, capped at 20 frames (1 s).
		for (int i = 0; i < 20 && battle.monsterCtrl.curBattle[2] == 500; i++) {
			Scenes.frame(hero.gameObject, 0.05f);
		}
		Assert.Equal(475f, battle.monsterCtrl.curBattle[2]);
		// A ball that has hit is deactivated.
		Assert.False(ball.gameObject.activeSelf);
	}

	[Fact]
	public void rangedDamageRetargetsAndIsScaledByConstantFiveInTheArena()
	{
		BattlePVEController battle = Scenes.buildBattle();
		BattleHeroController hero = battle.teamList[2], lead = battle.teamList[0];
		MonsterController boss = battle.monsterCtrl;
		hero.spec = FennoDexApplication.getSpecItem<IHero>("hero-3");
		hero.pushState("ATTACK", null, true);
		battle.battleType = BattleType.BT_PVP_ARENA;
		animationEvent(hero, "attack2-continued");
		Assert.Same(boss, hero.curTargetCtrl);
		// (30 - 5) x (1 + 0.5)
		Assert.Equal(462.5f, boss.curBattle[2]);
		Assert.Equal(100f, lead.curBattle[2]);

		// A hero of the enemy side takes the enemies' target.
		battle.battleType = BattleType.BT_PVE;
		hero.isEnemy = true;
		animationEvent(hero, "attack2-continued");
		// As an enemy it hits the lead instead: 100 - 26 = 74.
		Assert.Equal(74f, lead.curBattle[2]);

		// With no avatar the lead takes no damage.
		lead.avatorCtrl = null;
		animationEvent(hero, "attack2-continued");
		Assert.Equal(74f, lead.curBattle[2]);
	}
}
