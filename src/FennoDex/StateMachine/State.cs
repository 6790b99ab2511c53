using System.Collections.Generic;

namespace FennoDex.StateMachine
{
	/// <summary>
	/// A state of an FSM; each state sets its name, and the machine calls onEnter, run and onExit.
	/// </summary>
	public class State
	{
		public string name;

		public virtual void onEnter()
		{
		}

		public virtual void run()
		{
		}

		public virtual void onExit()
		{
		}

		public Dictionary<string, object> createParam()
		{
			return new Dictionary<string, object>();
		}
	}
}
