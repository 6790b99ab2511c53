/*
 * Base for battle states, carrying the BattleFSM that pushed it.
 */
using UnityEngine;
using FennoDex.StateMachine;

public class BattleState : State
{

	public BattleState ()
	{
		
	}
	
	public BattleFSM battleFsm{ get; set;}
}
