/*
 * Per-role state stack. Pushing exits the top and keeps it beneath the new state, run drives only
 * the top, and clearing empties the stack.
 */
using UnityEngine;
using FennoDex.StateMachine;
public class BattleRoleFSM : FSM {
	
	public RoleController ctrl{ get; set; }
	
	#region implemented abstract members of KuangChao.StateMachine.FSM
	public override void pushState (State s, bool runEnter)
	{
		if(stateStack.Count!=0)
		{
			State curState = stateStack.Peek();
			curState.onExit();
		}
		if(runEnter)
		{
			s.onEnter();
		}
		stateStack.Push(s);
	}	
	
	public override void run ()
	{
		if(stateStack.Count!=0)
		{
			State curState = stateStack.Peek();
			curState.run();
		}
	}	
	
	public override void clearState ()
	{
		State curState = getCurState();
		// An empty stack, or a top state named DIE, is left as it is.
		if(curState==null || curState.name.Equals("DIE"))
		{
			return;
		}
		
		// Stack enumeration goes from top to bottom, so onExit runs on every stacked state, newest
		// first.
		foreach(State state in stateStack)
		{
			state.onExit();
		}
		stateStack.Clear();
	}	
	#endregion	
	
}
