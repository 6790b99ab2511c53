using UnityEngine;

/// <summary>
/// An effect that plays for a moment and then goes back to its cache; one without a cache stays
/// until it is destroyed.
/// </summary>
public class SkillEffectController : MonoBehaviour
{
	public AvatorController cacheCtrl;
	public bool isRight;
	private float duration = 0.5f;
	private float timer;

	public void play(bool isRight)
	{
		this.isRight = isRight;
		timer = duration;
	}

	void Update()
	{
		if(timer<=0)
		{
			return;
		}
		timer -= Time.deltaTime;
		if(timer<=0 && cacheCtrl!=null)
		{
			cacheCtrl.cacheEffect(gameObject);
		}
	}
}
