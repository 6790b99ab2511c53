/*
 * Walks the targeted hero along the controller's road points. The controller's shared roadPos
 * holds the current point index. When the hero comes within 30 units of a point and is not
 * running, the index moves on, and at certain points a random teammate starts the boss OT. When
 * isHeroMove is raised, a MOVE_ATTACK toward the current point is pushed.
 */
using System.Collections.Generic;
using UnityEngine;
using FennoDex.StateMachine;
using com.game.module.battle;

public class BattleStateNormal : BattleState
{
	private BattlePVEController battleController;
	
	public bool isStop{ get; private set; }
	
	private HeroController lastHero;
	
	private BattleHeroController battleHeroCtrl; 
	
	private float timer;
	
	private int roadPointNum;
	
	private float moveSpeed = 1120f;
	
	private float speed = 250;
	
	private Vector3 curPos ;
	
	private float[] distancePoint;
	
	private float minDistance;
	
	private Vector3 roadPos;
	
	private Transform targetHeroTrans;
	
	
	public BattleStateNormal ()
	{
		name = "Battle_Normal";
	}
	
		
	#region implemented abstract members of BattleState

	public override void onEnter ()
	{
		roadPointNum = -1;
		
		battleController = battleFsm.battleCtrl;
		
		distancePoint = new float[battleController.roadPoint.Length];
			
		isStop = false;

		battleHeroCtrl = battleController.curEnemyTarget;

		targetHeroTrans = battleHeroCtrl.transform;

		battleHeroCtrl.isHeroMove = false;
		findRoadPoint();
	}
	
	public override void run ()
	{
		battleHeroCtrl = battleController.curEnemyTarget;

		// A hero at 0 HP that has not yet reached DIE skips the frame, and lastHero is not
		// updated.
		if (battleHeroCtrl.curBattle[(int)BattleProperty.HP] <= 0
		                      && !battleHeroCtrl.getCurStateName().Equals("DIE")) {
			return;
		}
		// When the target hero changed since the last frame (compared by RefId), the new hero's
		// transform is tracked and its road point is looked up again.
		if (lastHero != null && !battleHeroCtrl.data.RefId.Equals(lastHero.data.RefId)) {
			isStop = false;

			targetHeroTrans = battleHeroCtrl.transform;

			battleHeroCtrl.isHeroMove = false;
			findRoadPoint ();
		}
		
		if(isStop)
		{
			findRoadPoint();
			isStop = false;
		}
		
		if(!isStop)
		{
			curPos = targetHeroTrans.position;
			
			//判断是否进入OT状态 ，并且距离够近，根据队伍
			if(((Vector2)(curPos-roadPos)).magnitude<30 && !battleHeroCtrl.getCurStateName().Equals("RUN"))
			{
				
				List<BattleHeroController> enterHeroCtrlList = new List<BattleHeroController>();
				//可以OT的英雄
				foreach(BattleHeroController	 heroCtrl in battleController.teamList)
				{
					if(heroCtrl.curBattle[(int)BattleProperty.HP]>0&& !heroCtrl.getCurStateName().Equals("DIE") &&!heroCtrl.data.Id_I.Equals(battleController.curEnemyTarget.data.Id_I))
					{
						enterHeroCtrlList.Add(heroCtrl);
					}
				}
				
				
				int ranNumber;
				//英雄会走进去
				ranNumber = Random.Range(0,enterHeroCtrlList.Count);
				
				if(enterHeroCtrlList.Count>0)
				{
					// The check uses the index before the increment. For example, arriving at
					// point 3 triggers OT and roadPos becomes 4; every point from 7 on triggers it
					// too.
					if(battleController.roadPos==3)
					{
						battleController.enterOTState(enterHeroCtrlList[ranNumber]);
	
					}

					if(battleController.roadPos>=7)
					{
						battleController.enterOTState(enterHeroCtrlList[ranNumber]);
					}
				}
				
				// isStop makes the next run call findRoadPoint for the incremented index.
				isStop =true;
				battleController.roadPos = battleController.roadPos+1;
			}
			
			if(battleHeroCtrl.isHeroMove)
			{
				Vector3 targetPosition = roadPos;
				
				Dictionary<string, object> p1 = createParam();
				p1.Add("position", targetPosition);
				//调整速度；
				p1.Add("newSpeed",speed);
				
				//推送move状态
				battleHeroCtrl.pushState("MOVE_ATTACK" , p1, true);					
				// isHeroMove is cleared after one push, so each raise of the flag yields a single
				// MOVE_ATTACK.
				battleHeroCtrl.isHeroMove = false;
			}
		}
		
		lastHero = battleHeroCtrl;
		
	}

	public override void onExit ()
	{
	}
	
	/// <summary>
	/// Steps pos toward roadPoint by time times 1120 and returns roadPoint once the step reaches or
	/// passes it (dot &lt;= 0). For example, (0,0) to (100,0) with time 0.1 moves 112, so the
	/// result is (100,0).
	/// </summary>
	private Vector3 getTargetPosition(Vector2 pos,Vector2 roadPoint,float time)
	{
		Vector2 dis = (roadPoint - pos).normalized;
		Vector2 newPos = dis * time * moveSpeed + pos;
		float dot = Vector2.Dot(roadPoint - newPos, dis);
		if(dot<=0)
		{
			return  roadPoint;
		}
		return  newPos;
	}
	
	private void findRoadPoint()
	{
		roadPointNum = battleController.roadPos;
		

		// Past the last point, both the local and the shared index wrap to 0; for example, 8
		// points and roadPos 8 give 0.
		if(roadPointNum>=battleController.roadPoint.Length)
		{
			roadPointNum =battleController.roadPos = 0;
		}
		roadPos = battleController.roadPoint[roadPointNum].position;
	}
	#endregion
}
