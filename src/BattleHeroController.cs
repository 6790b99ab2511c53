using UnityEngine;
using FennoDex.Util;

public class BattleHeroController : HeroController
{
	public bool isHeroMove;
	public bool isEnemy;
	public bool isOnWall;
	public bool isCycleSkillReady;
	public Transform chaseTargetTrans;
	public GameObject battleHerobubbleGameObject;
	public Texture headTex;

	/// <summary>
	/// Shows the speech bubble of this key over the hero.
	/// </summary>
	public void battleBubble(string key)
	{
		battleHerobubbleGameObject = new GameObject(key);
		battleHerobubbleGameObject.initGameObject(transform, key);
	}
}
