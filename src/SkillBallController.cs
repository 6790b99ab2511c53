using UnityEngine;
using FennoDex.Action;
using com.game.module.battle;

/// <summary>
/// A projectile: it flies to its object and, on arrival, the origin's hurt formula hits the target;
/// then it goes back to its cache.
/// </summary>
public class SkillBallController : MonoBehaviour
{
	public RoleController targetCtrl;
	public RoleController origCtrl;
	public AvatorController cacheCtrl;
	public bool isRight;
	private GameObject target;
	private float speed = 1200;
	private bool isFlying;

	public void initLinearWithObject(GameObject target)
	{
		this.target = target;
	}

	public void play(bool isRight)
	{
		this.isRight = isRight;
		isFlying = true;
		GetComponent<ActionProcessor>().moveTo(target.transform.position, speed);
	}

	void Update()
	{
		ActionProcessor action = GetComponent<ActionProcessor>();
		if(!isFlying)
		{
			return;
		}
		if(action.isMoving)
		{
			action.target = target.transform.position;
			return;
		}
		isFlying = false;
		bool block;
		float damage = origCtrl.battleHurtFormula(targetCtrl, out block);
		targetCtrl.beHit(origCtrl, damage, block, AttackType.NORMAL_ATTACK);
		cacheCtrl.cacheEffect(gameObject);
	}
}
