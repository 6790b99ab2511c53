using System.Collections.Generic;
using UnityEngine;
using FennoDex.StateMachine;
using com.game.module.battle;
using com.model.bean.game.spec;

/// <summary>
/// A role in battle: its state machine, its battle values and its avatar.
/// </summary>
public class RoleController : MonoBehaviour
{
	/// <summary>
	/// The avatar anchor each effect plays at.
	/// </summary>
	public static Dictionary<string, string> AttackAnchorTable = new Dictionary<string, string> {
		{"emit-phy", "ae-1"}, {"beat-phy", "ae-2"}, {"emit-rec", "ae-1"}, {"beat-rec", "ae-2"}, {"emit-fire", "ae-1"}
	};

	public BattleRoleFSM fsm = new BattleRoleFSM();
	public AvatorController avatorCtrl;
	public RoleController curTargetCtrl;
	public BattleController ctrlRoot;
	public bool isRight;
	public int attackTimes;
	public IHero spec;
	public string giftType;
	/// <summary>
	/// Indexed by BattleProperty.
	/// </summary>
	public float[] curBattle = new float[5];
	public float[] fixedExtend = new float[2];
	public float normalExpand;
	public float percentNormalExpand;
	public float fixedNormalExpand;
	public string baseAnimation;
	public float animationSpeed;
	public string lastSound;

	void Awake()
	{
		fsm.ctrl = this;
	}

	void Update()
	{
		fsm.run();
	}

	/// <summary>
	/// Unity's animation system sends the clip's events here, and the current state handles them.
	/// </summary>
	public void handleAnimationEvent(string eve)
	{
		HeroState state = fsm.getCurState() as HeroState;
		if(state!=null)
		{
			state.handleAnimationEvent(eve);
		}
	}

	/// <summary>
	/// Pushes a new state of this name on the role's machine and hands it the param.
	/// </summary>
	public void pushState(string name, Dictionary<string, object> param, bool runEnter)
	{
		HeroState state;
		switch(name)
		{
		case "ATTACK":
			state = this is HeroController ? new BattleHeroAttackState() : new HeroState();
			break;
		case "ATTACK_WAIT":
			state = new RoleWaitState();
			break;
		case "MOVE_ATTACK":
		case "RUN":
		case "CHASE":
		case "CHASE_ATTACK":
			state = new RoleMoveState();
			break;
		default:
			state = new HeroState();
			break;
		}
		state.name = name;
		state.fsm = fsm;
		state.param = param;
		fsm.pushState(state, runEnter);
	}

	public void clearState()
	{
		fsm.clearState();
	}

	public string getCurStateName()
	{
		State state = fsm.getCurState();
		return state==null ? "" : state.name;
	}

	public float getBattleProperty(BattleProperty property)
	{
		return curBattle[(int)property];
	}

	public void modifyBattleProperty(BattleProperty property, float value, bool isPercent)
	{
		curBattle[(int)property] += isPercent ? curBattle[(int)property] * value : value;
	}

	/// <summary>
	/// The attack less the target's defence, at least 1; the target blocks with its BLOCK value as
	/// a percent chance.
	/// </summary>
	public float battleHurtFormula(RoleController target, out bool block)
	{
		block = Random.Range(0f, 100f) < target.getBattleProperty(BattleProperty.BLOCK);
		return System.Math.Max(1, getBattleProperty(BattleProperty.ATTACK) - target.getBattleProperty(BattleProperty.DEFENSE));
	}

	/// <summary>
	/// A blocked hit does half damage. A role whose health runs out loses its states and dies.
	/// </summary>
	public void beHit(RoleController attacker, float damage, bool block, AttackType type)
	{
		curBattle[(int)BattleProperty.HP] = System.Math.Max(0, curBattle[(int)BattleProperty.HP] - (block ? damage / 2 : damage));
		if(curBattle[(int)BattleProperty.HP]<=0 && !getCurStateName().Equals("DIE"))
		{
			clearState();
			pushState("DIE", null, true);
		}
	}

	public void turnRight()
	{
		isRight = true;
	}

	public void turnLeft()
	{
		isRight = false;
	}

	public void setBaseAnimation(string clip, float speed)
	{
		baseAnimation = clip;
		animationSpeed = speed;
	}

	public void playSound(string sound, bool loop)
	{
		lastSound = sound;
	}

	/// <summary>
	/// Brings the avatar in front of the battle's black mask.
	/// </summary>
	public void foreGround()
	{
		avatorCtrl.transform.localPosition = new Vector3(0, 0, -1000);
	}

	public void backGround()
	{
		avatorCtrl.transform.localPosition = new Vector3();
	}
}
