using System.Collections.Generic;
using FennoDex.StateMachine;

/// <summary>
/// A state of a role's machine. The states that hold the role until they are popped (NORMAL,
/// SKILL1, OT, BEATTACKED, SCARE, DIE and a monster's ATTACK) are plain HeroStates.
/// </summary>
public class HeroState : State
{
	public BattleRoleFSM fsm{ get; set; }

	/// <summary>
	/// The param the state was pushed with, which may be null.
	/// </summary>
	public Dictionary<string, object> param;

	public virtual void handleAnimationEvent(string eve)
	{
	}
}
