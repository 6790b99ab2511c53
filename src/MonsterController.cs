/*
 * A RoleController that adds transforms for melee, remote and OT attack positions.
 */
using UnityEngine;

public class MonsterController : RoleController
{
	public Transform[] meleeAttackPosList;
	public Transform[] remoteAttackPosList;
	public Transform leftOTAttackPos;
	public Transform rightOTAttackPos;
}
