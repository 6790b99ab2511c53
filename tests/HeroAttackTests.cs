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
		Assert.True(hero.isRight);
		Assert.Equal("attack", hero.baseAnimation);

		animationEvent(hero, "attack-effect");
		Assert.NotNull(hero.avatorCtrl.getComponent("ae-1").transform.Find("emit-phy"));
		Assert.Equal("phy-hit", hero.lastSound);
		Assert.Equal(500f, battle.monsterCtrl.curBattle[2]);
		animationEvent(hero, "attack-continued");
		Assert.Equal(475f, battle.monsterCtrl.curBattle[2]);
		animationEvent(hero, "attack-over");
		Assert.Equal("ATTACK_WAIT", hero.getCurStateName());
		// CycleActCount 2: the attack counts once on enter and once at its end.
		Assert.True(hero.isCycleSkillReady);
	}

	[Fact]
	public void everyThirdCountPlaysTheVariantAndTheWallNeverReadiesTheCycle()
	{
		BattlePVEController battle = Scenes.buildBattle();
		BattleHeroController hero = battle.teamList[0];
		hero.isOnWall = true;
		hero.attackTimes = 2;
		hero.pushState("ATTACK", null, true);
		Assert.Equal("attack-tiao", hero.baseAnimation);
		animationEvent(hero, "attack-over");
		Assert.Equal(4, hero.attackTimes);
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
		for (int i = 0; i < 20 && battle.monsterCtrl.curBattle[2] == 500; i++) {
			Scenes.frame(hero.gameObject, 0.05f);
		}
		Assert.Equal(475f, battle.monsterCtrl.curBattle[2]);
		Assert.False(ball.gameObject.activeSelf);
	}

	[Fact]
	public void rangedDamageRetargetsAndIsScaledByConstantFiveInTheArena()
	{
		BattlePVEController battle = Scenes.buildBattle();
		BattleHeroController hero = battle.teamList[2], lead = battle.teamList[0];
		hero.spec = FennoDexApplication.getSpecItem<IHero>("hero-3");
		hero.pushState("ATTACK", null, true);
		battle.battleType = BattleType.BT_PVP_ARENA;
		animationEvent(hero, "attack2-continued");
		Assert.Same(lead, hero.curTargetCtrl);
		// (30 - 4) x (1 + 0.5)
		Assert.Equal(61f, lead.curBattle[2]);

		battle.battleType = BattleType.BT_PVE;
		animationEvent(hero, "attack2-continued");
		Assert.Equal(35f, lead.curBattle[2]);

		lead.avatorCtrl = null;
		animationEvent(hero, "attack2-continued");
		Assert.Equal(35f, lead.curBattle[2]);
	}
}
