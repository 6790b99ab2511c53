using System.Collections.Generic;

namespace FennoDex.StateMachine
{
	/// <summary>
	/// A stack of states in which only the top state runs.
	/// </summary>
	public class FSM
	{
		public Stack<State> stateStack = new Stack<State>();

		/// <summary>
		/// The covered top state exits; the new one is entered only when runEnter is true.
		/// </summary>
		public virtual void pushState(State state, bool runEnter)
		{
			State curState = getCurState();
			if(curState!=null)
			{
				curState.onExit();
			}
			if(runEnter)
			{
				state.onEnter();
			}
			stateStack.Push(state);
		}

		/// <summary>
		/// Pops the top state when it has this name; the state it uncovers is entered again.
		/// </summary>
		public void popState(string name)
		{
			State curState = getCurState();
			if(curState==null || !curState.name.Equals(name))
			{
				return;
			}
			curState.onExit();
			stateStack.Pop();
			curState = getCurState();
			if(curState!=null)
			{
				curState.onEnter();
			}
		}

		public virtual void clearState()
		{
			foreach(State state in stateStack)
			{
				state.onExit();
			}
			stateStack.Clear();
		}

		public State getCurState()
		{
			return stateStack.Count==0 ? null : stateStack.Peek();
		}

		public virtual void run()
		{
			State curState = getCurState();
			if(curState!=null)
			{
				curState.run();
			}
		}
	}
}
