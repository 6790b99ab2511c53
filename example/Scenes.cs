// Plays Unity's part for the game's scripts: builds the scenes as their scene files would, fills the
// Variables as the game's server would, and sends Awake, Start and Update.
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Action;
using FennoDex.Application;
using FennoDex.Cache;
using com.model.thrift.battle;
using com.model.thrift.game;
using com.model.thrift.global;

public static class Scenes
{
	public static StartLauncher buildLaunch()
	{
		GameObject scene = new GameObject("LaunchScene");
		scene.transform.localPosition = new Vector3(30, 20, 0);
		child(scene, "ui", new Vector3(0, 50, 0));
		StartLauncher launcher = new GameObject("Launcher").AddComponent<StartLauncher>();
		launcher.currentScene = scene;
		launcher.gameObject.BroadcastMessage("Awake");
		return launcher;
	}

	/// <summary>
	/// A profile and its world; four dungeon floors, of which only the deepest is idle with heroes;
	/// friends' boxes on floors 4 and 2; three buildings.
	/// </summary>
	public static void fillServerData()
	{
		Dictionary<string, object> v = FennoDexApplication.Instance.Variables;
		v.Clear();
		v["DPlayerProfile"] = new DPlayerProfile { Id_I = "1001", NickName_K = "Ann", Level = 12, CurRes = new long[] { 500, 80 }, VipLevel = 2, RegisterTime = 1700000000123 };
		v["world"] = new DWorld { Id_I = "7", Name = "East" };
		v["DCity"] = new DCity();
		v["DungeonList"] = new List<DDungeon> {
			new DDungeon { Layer = 1, FightState = 1, Heros = { "h1" } },
			new DDungeon { Layer = 2 },
			new DDungeon { Layer = 3, FightState = 1, Heros = { "h2" } },
			new DDungeon { Layer = 4, Heros = { "h3" } }
		};
		v["BuildingList"] = new List<DBuilding> { new DBuilding(), new DBuilding(), new DBuilding() };
		v["haveBoxDungeonLayer"] = new List<int> { 4, 2 };
	}

	/// <summary>
	/// The home with its door at the origin, the shop at x -500 and the camera at the door.
	/// </summary>
	public static HomeController buildHome()
	{
		GameObject root = new GameObject("Home");
		HomeController home = root.AddComponent<HomeController>();
		home.door = child(root, "door", new Vector3());
		home.shop = child(root, "shop", new Vector3(-500, 0, 0));
		GameObject camera = child(root, "camera", new Vector3(0, 0, -10));
		home.cameraInst = camera.AddComponent<HomeCameraController>();
		home.cameraTrans = camera.transform;
		start(root);
		return home;
	}

	/// <summary>
	/// Three heroes west of eight road points 100 apart on y 0: hero-1 leads and fights in melee, the
	/// others fire projectiles. Each has 100 health, 30 attack and 4 defence; the boss, by the
	/// fifth point, has 500, 40 and 5.
	/// </summary>
	public static BattlePVEController buildBattle()
	{
		GameObject root = new GameObject("Battle");
		BattlePVEController battle = root.AddComponent<BattlePVEController>();
		MonsterController boss = role<MonsterController>(root, "boss", new Vector3(450, -40, 0));
		boss.curBattle = new float[] { 40, 5, 500, 0, 0 };
		boss.leftOTAttackPos = child(boss.gameObject, "ot-left", new Vector3(-120, 0, 0)).transform;
		boss.rightOTAttackPos = child(boss.gameObject, "ot-right", new Vector3(120, 0, 0)).transform;
		boss.meleeAttackPosList = new Transform[] { child(boss.gameObject, "melee", new Vector3(-80, 30, 0)).transform };
		boss.remoteAttackPosList = new Transform[] { child(boss.gameObject, "remote", new Vector3(-300, 30, 0)).transform };
		battle.monsterCtrl = boss;
		battle.teamList = new List<BattleHeroController>();
		for (int i = 1; i <= 3; i++) {
			BattleHeroController hero = role<BattleHeroController>(root, "hero-" + i, new Vector3(-60 * i, 0, 0));
			hero.data = new DBattleHero { Id_I = "" + i, RefId = i == 1 ? "hero-1" : "hero-2" };
			hero.curBattle = new float[] { 30, 4, 100, 0, 50 };
			hero.giftType = "fire";
			hero.normalExpand = 10;
			hero.percentNormalExpand = 0.2f;
			hero.fixedNormalExpand = 2;
			hero.headTex = new Texture { name = "head-" + i };
			battle.teamList.Add(hero);
		}
		battle.curEnemyTarget = battle.teamList[0];
		battle.roadPoint = new Transform[8];
		for (int i = 0; i < 8; i++) {
			battle.roadPoint[i] = child(root, "road-" + i, new Vector3(100 * i, 0, 0)).transform;
		}
		battle.blackMask = child(root, "mask", new Vector3()).transform;
		battle.blackMask.gameObject.AddComponent<tk2dSprite>();
		battle.blackMask.gameObject.SetActive(false);
		GameObject ui = child(root, "ui", new Vector3());
		battle.battleUIScript = ui.AddComponent<BattleUIScript>();
		battle.battleUIScript.curTarget = child(ui, "portrait", new Vector3()).AddComponent<UITexture>();
		start(root);
		return battle;
	}

	/// <summary>
	/// One frame of dt seconds: Update reaches the scene and the cache's loose objects.
	/// </summary>
	public static void frame(GameObject scene, float dt)
	{
		Time.deltaTime = dt;
		Time.unscaledDeltaTime = dt;
		scene.BroadcastMessage("Update");
		CacheManager.CacheAnchor.gameObject.BroadcastMessage("Update");
	}

	static T role<T>(GameObject root, string name, Vector3 position) where T : RoleController, new()
	{
		GameObject obj = child(root, name, position);
		obj.AddComponent<ActionProcessor>();
		T role = obj.AddComponent<T>();
		role.avatorCtrl = child(obj, "avatar", new Vector3()).AddComponent<AvatorController>();
		foreach (string part in new string[] { "ae-1", "ae-2", "ae-3", "ae-4", "A-MO-1" }) {
			child(role.avatorCtrl.gameObject, part, new Vector3(0, 40, 0));
		}
		return role;
	}

	static GameObject child(GameObject parent, string name, Vector3 localPosition)
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent.transform;
		obj.transform.localPosition = localPosition;
		return obj;
	}

	static void start(GameObject root)
	{
		root.BroadcastMessage("Awake");
		root.BroadcastMessage("Start");
	}
}
