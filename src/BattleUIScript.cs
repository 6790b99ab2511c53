using UnityEngine;

public class BattleUIScript : MonoBehaviour
{
	/// <summary>
	/// The portrait of the hero the battle follows.
	/// </summary>
	public UITexture curTarget;
}
