using UnityEngine;

/// <summary>
/// ATTACK_WAIT pops after one attack interval, so the ATTACK below it is entered again.
/// </summary>
public class RoleWaitState : HeroState
{
	private float interval = 1;
	private float timer;

	public override void onEnter()
	{
		timer = interval;
	}

	public override void run()
	{
		timer -= Time.deltaTime;
		if(timer<=0)
		{
			fsm.popState(name);
		}
	}
}
