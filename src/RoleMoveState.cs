using UnityEngine;
using FennoDex.Action;

/// <summary>
/// MOVE_ATTACK and RUN walk to param "position"; CHASE and CHASE_ATTACK walk toward
/// chaseTargetTrans, else the current target. Each walks at param "newSpeed" and pops itself on
/// arrival, and CHASE_ATTACK then attacks. A move pushed without "newSpeed" walks at 200.
/// </summary>
public class RoleMoveState : HeroState
{
	private float speed = 200;

	public override void onEnter()
	{
		if(param!=null && param.ContainsKey("newSpeed"))
		{
			speed = (float)param["newSpeed"];
		}
		fsm.ctrl.GetComponent<ActionProcessor>().moveTo(getTarget(), speed);
	}

	public override void run()
	{
		ActionProcessor action = fsm.ctrl.GetComponent<ActionProcessor>();
		if(action.isMoving)
		{
			// A chase follows its target as it moves.
			action.target = getTarget();
			return;
		}
		fsm.popState(name);
		if(name.Equals("CHASE_ATTACK"))
		{
			fsm.ctrl.pushState("ATTACK", null, true);
		}
	}

	/// <summary>
	/// A covered or cleared move stops; it walks on when it is entered again.
	/// </summary>
	public override void onExit()
	{
		fsm.ctrl.GetComponent<ActionProcessor>().reset();
	}

	private Vector3 getTarget()
	{
		if(!name.StartsWith("CHASE"))
		{
			return (Vector3)param["position"];
		}
		BattleHeroController hero = fsm.ctrl as BattleHeroController;
		if(hero!=null && hero.chaseTargetTrans!=null)
		{
			return hero.chaseTargetTrans.position;
		}
		return fsm.ctrl.curTargetCtrl.transform.position;
	}
}
