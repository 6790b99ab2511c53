// The example: runs the game's scripts with Scenes playing Unity's part, and prints what each did.
using System;
using System.Collections.Generic;
using UnityEngine;
using com.game.module.battle;
using TELROLIX.Native;

public class Program
{
	static void Main()
	{
		StartLauncher launcher = Scenes.buildLaunch();
		Transform launch = launcher.transform.Find("Launch");
		Console.WriteLine("launch: " + launch.gameObject.name + " under " + launcher.gameObject.name + " at " + launch.position.x + "," + launch.position.y);

		Scenes.fillServerData();
		NativeCaller.submitLoginGameRole("1");
		HomeController home = Scenes.buildHome();
		// The player taps the idle dungeon button.
		home.cameraInst.fsm.pushState(new CameraIdleDungeon(), true);
		for (int i = 0; i < 100; i++) {
			Scenes.frame(home.gameObject, 0.02f);
		}
		Console.WriteLine("camera: IDLEDUNGEON stopped at y " + home.cameraTrans.position.y + ", floor 4 is at y " + home.underTable[4].transform.position.y);

		BattlePVEController battle = Scenes.buildBattle();
		for (int i = 0; i < 1000 && battle.battleFsm.getCurState().name != "OT"; i++) {
			Scenes.frame(battle.gameObject, 0.05f);
		}
		RoleController struck = battle.monsterCtrl.curTargetCtrl;
		Console.WriteLine("march: the boss assault began at road index " + (battle.roadPos - 1) + ", striking " + struck.gameObject.name);

		// The boss's own blows are not in this part: they are dealt here until the struck hero falls.
		while (struck.curBattle[2] > 0) {
			bool block;
			struck.beHit(battle.monsterCtrl, battle.monsterCtrl.battleHurtFormula(struck, out block), block, AttackType.NORMAL_ATTACK);
		}
		// The assault ends, and the hero that fled chases the boss and attacks it.
		BattleHeroController attacker = battle.teamList.Find(h => h != battle.curEnemyTarget && h != struck);
		for (int i = 0; i < 1000 && attacker.getCurStateName() != "ATTACK"; i++) {
			Scenes.frame(battle.gameObject, 0.05f);
		}
		List<RoleController> roles = new List<RoleController>(battle.teamList) { battle.monsterCtrl };
		List<float> health = roles.ConvertAll(r => r.curBattle[2]);
		// As Unity's animation system would, the attacker's clip sends its events.
		foreach (string phase in new string[] { "effect", "process", "continued", "over" }) {
			attacker.gameObject.SendMessage("handleAnimationEvent", attacker.baseAnimation + "-" + phase);
		}
		for (int i = 0; i < 20; i++) {
			Scenes.frame(battle.gameObject, 0.05f);
		}
		for (int i = 0; i < roles.Count; i++) {
			if (roles[i].curBattle[2] != health[i]) {
				Console.WriteLine("attack: " + attacker.gameObject.name + " (" + attacker.baseAnimation + ") dealt " + (health[i] - roles[i].curBattle[2]) + " to " + roles[i].gameObject.name);
			}
		}
	}
}
