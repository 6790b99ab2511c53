/*
 * Battle-level state stack bound to a PVE controller. Pushing a state exits the current top
 * without popping it, gives the new state this machine, and may enter it.
 */
using UnityEngine;

using FennoDex.StateMachine;
public class BattleFSM : FSM {
	
	public BattleFSM(BattlePVEController battleCtrl)
	{
		this.battleCtrl = battleCtrl;
	}
	
	public BattlePVEController battleCtrl{ get; set; }

	#region implemented abstract members of KuangChao.StateMachine.FSM
	public override void pushState (State s, bool runEnter)
	{
		if(stateStack.Count!=0)
		{
			State curState = stateStack.Peek();
			curState.onExit();
		}
	
		// s must be a BattleState, because ss.battleFsm is assigned right after the as cast.
		BattleState ss = s as BattleState; 
		ss.battleFsm = this;
		if(runEnter)
		{
			ss.onEnter();
		}
		stateStack.Push(ss);
	}
	#endregion
}
