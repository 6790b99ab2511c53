/*
 * Boss special attack (OT). On entering, it rebuilds the monster's state stack, brings the monster
 * and its target forward, spawns two effects under a half-dark mask and gives every living hero
 * new states. run pops the state when the monster's target dies and keeps the chasing hero aimed
 * at the side of the boss. onExit undoes the visuals and sends everyone back to chasing. The
 * fields bc, emit and emit1 are filled in onEnter and read later, so onEnter must run first.
 */
using System.Collections.Generic;
using UnityEngine;
using FennoDex.StateMachine;
using FennoDex.Util;
using com.model.thrift.battle;
using com.game.module.battle;

/// <summary>
///  boss猛击状态；
/// </summary>
public class BattleStateMonsterOT : BattleState
{
	public BattleStateMonsterOT ()
	{
		// run passes this name to popState so the state can remove itself.
		name = "OT";
	}
	
	private BattlePVEController bc;
	private GameObject emit;
	private GameObject emit1;
	#region implemented abstract members of BattleState
	
	public override void onEnter ()
	{
		// adjustBorder, run, changeDirection and onExit all read bc through this field.
		bc = battleFsm.battleCtrl;
		
		// clear状态机
		bc.monsterCtrl.clearState();
		
		//加入状态机，继续之前的状态
		Dictionary<string, object> p1 = createParam();
		// The same p1 dictionary, with its speed and rate, is given to both CHASE and SKILL1.
		p1.Add("newSpeed", monsterRunSpeed);
		p1.Add("rate", rate);
		
		// beHurtHero is the hero the monster targets, and curHero is the controller's
		// curEnemyTarget; the hero loop below compares ids against both.
		BattleHeroController beHurtHero = bc.monsterCtrl.curTargetCtrl as BattleHeroController;
		BattleHeroController curHero = bc.curEnemyTarget;
		
		// These are pushed bottom-up with runEnter false, so the monster's stack reads OT, SKILL1,
		// CHASE, ATTACK from the top. Only OT is pushed with runEnter true.
		bc.monsterCtrl.pushState("ATTACK", null, false);
		
		//加入追逐状态，以后使用根据目标追逐
		bc.monsterCtrl.pushState("CHASE", p1, false);
			
		//加入加速冲刺技能状态
		bc.monsterCtrl.pushState("SKILL1", p1, false);			
		bc.monsterCtrl.pushState("OT", null, true);
		
		bc.monsterCtrl.foreGround();
		
		beHurtHero.battleBubble("ui.bubble-2");
		curHero.battleBubble("ui.bubble-1");
		
		//变黑效果
		tk2dSprite bg = bc.blackMask.GetComponent<tk2dSprite>();
		
		//boss特效处理
		string effR= "me-ot-1";
		Transform emitR = bc.monsterCtrl.avatorCtrl.getComponent("ae-2").transform;
		var resEff2 = FennoDex.Resource.ResourceManager.Instance.loadFromBundle("Battle", effR);
		emit = Object.Instantiate(resEff2) as GameObject;
		LuaUtil.initGameObject(emit, emitR, effR);
		SkillEffectController skillEffectCotrol2 = emit.GetComponent<SkillEffectController>();
		skillEffectCotrol2.play(bc.monsterCtrl.isRight);
		bc.blackMask.gameObject.SetActive(true);
		
		//英雄特效处理，其实没必要；
		string effL= "me-ot-2";
		Transform emitL = beHurtHero.avatorCtrl.getComponent("ae-3").transform;
		resEff2 = FennoDex.Resource.ResourceManager.Instance.loadFromBundle("Battle", effL);
		emit1 = Object.Instantiate(resEff2) as GameObject;
		LuaUtil.initGameObject(emit1, emitL, effL);
		SkillEffectController skillEffectCotrol1 = emit1.GetComponent<SkillEffectController>();
		skillEffectCotrol1.play(bc.monsterCtrl.curTargetCtrl.isRight);
		
		// Sets the mask sprite to half alpha while keeping its colour; the mask was activated
		// above.
		bg.color = new Color(bg.color.r, bg.color.g, bg.color.b, 0.5f);
		
		//将所有小兵追逐
		Dictionary<string, object> p2 = createParam();
		foreach(BattleHeroController heroCtrl in bc.teamList)
		{
			// Only heroes with HP above 0 that are not in DIE are reset. Each one gets NORMAL at
			// the bottom of its stack.
			if(heroCtrl.curBattle[(int)BattleProperty.HP]>0 && !heroCtrl.getCurStateName().Equals("DIE"))
			{
				heroCtrl.clearState();
				heroCtrl.pushState("NORMAL", null, false);
			
			
				// The monster's target gets a second NORMAL, curHero chases leftOTAttackPos at
				// speed 150, and every other hero flees through adjustBorder with a RUN state.
				if(heroCtrl.data.Id_I.Equals(beHurtHero.data.Id_I))
				{
					
					heroCtrl.pushState("NORMAL", null, false);
				}
				else if(heroCtrl.data.Id_I.Equals(curHero.data.Id_I))
				{
					heroCtrl.chaseTargetTrans = bc.monsterCtrl.leftOTAttackPos;
					p2.Add("newSpeed",heroChaseSpeed);
					heroCtrl.pushState("CHASE_ATTACK", p2, false);	
				}
				else
				{
					adjustBorder(heroCtrl);
				}
				
				//目标的状态
				if(heroCtrl.data.Id_I.Equals(bc.curEnemyTarget.data.Id_I))
				{
					heroCtrl.pushState("BEATTACKED", null, true);
				}
				else
				{
					heroCtrl.pushState("SCARE", null, false);
					heroCtrl.pushState("BEATTACKED", null, true);				
				}
			}
		}
		beHurtHero.foreGround();
	}
	
	/// <summary>
	/// rnum, updistance and downdistance are fields, so offsets add up across adjustBorder calls
	/// and across repeated OT entries.
	/// </summary>
	private float rnum;
	private float updistance;
	private float downdistance;
	/// <summary>
	/// maxY.y (10) and minY.y (-200) are the y values of the upper and lower flee targets; maxX and
	/// minX clamp only the upper target.
	/// </summary>
	private Vector3 maxY = new Vector3(0,10,0);
	private Vector3 minY = new Vector3(0,-200,0);
	private float maxX = 510;
	private float minX = -510;
	private float heroRunSpeed = 208;
	private float monsterRunSpeed = 390;
	private float rate = 2;
	private float heroChaseSpeed = 150;
	
	/// <summary>
	/// When the monster is below y -85, mirrors the y of every melee and remote attack point. It
	/// reads the world position and writes the result into localPosition.
	/// </summary>
	public void changeDirection()
	{
		if(bc.monsterCtrl.transform.position.y < -85)
		{
			foreach(Transform item in bc.monsterCtrl.meleeAttackPosList)
			{
				item.localPosition = new Vector3(item.position.x,-item.position.y,item.position.z);
			}
			foreach(Transform item1 in bc.monsterCtrl.remoteAttackPosList)
			{
				item1.localPosition = new Vector3(item1.position.x,-item1.position.y,item1.position.z);
			}	
		}		
	}
	
	public override void run ()
	{
		// If the monster's target has HP at or below 0 or is in DIE, OT pops itself; the rest of
		// run still executes in that frame.
		if(bc.monsterCtrl.curTargetCtrl.curBattle[(int)BattleProperty.HP]<=0||bc.monsterCtrl.curTargetCtrl.getCurStateName().Equals("DIE"))
		{
			bc.battleFsm.popState(name);
		}
		
		// With the monster at positive x, the hero heads for rightOTAttackPos, otherwise for
		// leftOTAttackPos, every frame.
		if(bc.monsterCtrl.transform.position.x>0)
		{
			bc.curEnemyTarget.chaseTargetTrans = bc.monsterCtrl.rightOTAttackPos;
		}
		else
		{
			bc.curEnemyTarget.chaseTargetTrans = bc.monsterCtrl.leftOTAttackPos;
		}
	}
	
	private void adjustBorder(BattleHeroController heroCtrl)
	{
		// The hero flees to the upper edge when it stands above the monster's target, otherwise to
		// the lower edge.
		bool isUp = false; //判断是否走向上边界
		
		if(heroCtrl.transform.position.y>bc.monsterCtrl.curTargetCtrl.transform.position.y)
		{
			isUp = true;
		}
		
		// Random.Range(-2f, 5f) times 10 gives an offset between -20 and 50; for example 3.1 gives
		// 31.
		rnum = Random.Range(-2f,5f)*10;
		Dictionary<string, object> lp1 = createParam();
		if(isUp)
		{
			// A hero right of the monster adds rnum, otherwise subtracts it, and the target x is
			// hero x minus the distance. For example, hero x 100, monster x 0, updistance 0 and
			// rnum 31 give updistance 31 and target x 69.
			if(heroCtrl.transform.position.x>bc.monsterCtrl.transform.position.x)
			{
				updistance = updistance + rnum;
			}
			else
			{
				updistance = updistance - rnum;
			}
			
			//判断是否超过这个距离
			// The flee target keeps z at -555 and sits on the upper bound; with x 500 and
			// updistance -30 it becomes 530, clamped to 510.
			Vector3 finalDis = new Vector3(heroCtrl.transform.position.x - updistance,maxY.y,-555);
			
			if(finalDis.x>maxX)
			{
				finalDis.x = maxX;
			}
			if(finalDis.x<minX)
			{
				finalDis.x = minX;
			}
			
			lp1.Add("position",finalDis);
		}
		else
		{
			if(heroCtrl.transform.position.x > bc.monsterCtrl.transform.position.x)
			{
				downdistance = downdistance + rnum;
			}
			else
			{
				downdistance = downdistance - rnum;
			}
			
			// The lower target uses y -200 and the same z, and its x is left as computed.
			Vector3 finalDis = new Vector3(heroCtrl.transform.position.x - downdistance,minY.y,-555);
			lp1.Add("position",finalDis);
		}
		lp1.Add("newSpeed",heroRunSpeed);
		// RUN is pushed without being entered; the caller then pushes BEATTACKED above it with
		// runEnter true.
		heroCtrl.pushState("RUN", lp1, false);				
	}
	

	public override void onExit ()
	{
		// Sends the monster and its target back to the background and hides the mask before
		// destroying the bubbles and the effects spawned in onEnter.
		bc.monsterCtrl.curTargetCtrl.backGround();
		bc.blackMask.gameObject.SetActive(false);
		bc.monsterCtrl.backGround();
		
		BattleHeroController curHero = bc.curEnemyTarget;
		BattleHeroController beHurtHero =bc.monsterCtrl.curTargetCtrl as BattleHeroController;
	
		Object.Destroy(curHero.battleHerobubbleGameObject);
		Object.Destroy(beHurtHero.battleHerobubbleGameObject);
		
		//摧毁特效
		Object.Destroy(emit);
		Object.Destroy(emit1);
		
		//怪物继续追逐原来的目标
		if(!bc.monsterCtrl.getCurStateName().Equals("DIE"))
		{
			bc.monsterCtrl.clearState();
			bc.monsterCtrl.curTargetCtrl = bc.curEnemyTarget;
			bc.monsterCtrl.pushState("CHASE_ATTACK", null, true);
		}
		
		
		//所有英雄状态更改
		foreach(BattleHeroController heroCtrl in bc.teamList)
		{
			if(heroCtrl.curBattle[(int)BattleProperty.HP]>0 && !heroCtrl.getCurStateName().Equals("DIE"))
			{
				heroCtrl.clearState();
				// curEnemyTarget drops the chase point that run kept updating and waits; every
				// other living hero chases and attacks.
				if(heroCtrl.data.Id_I.Equals(bc.curEnemyTarget.data.Id_I))
				{
					heroCtrl.chaseTargetTrans = null;
					heroCtrl.pushState("ATTACK_WAIT", null, true);
				}
				else
				{
					heroCtrl.pushState("CHASE_ATTACK", null, true);
				}
			}
		}
		
		// The UI target portrait switches to curEnemyTarget's head texture.
		bc.battleUIScript.curTarget.mainTexture = bc.curEnemyTarget.headTex;
	}
	
	
	#endregion
}
