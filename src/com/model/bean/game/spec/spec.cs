namespace com.model.bean.game.spec
{
	public class IConstant
	{
		public float Value;
	}

	/// <summary>
	/// Job 1 fights in melee, Job 2 fires projectiles and Job 3 strikes from range; every
	/// CycleActCount attack counts ready the cycle skill.
	/// </summary>
	public class IHero
	{
		public int Job;
		public int CycleActCount;
		public string[] CycleSkill;
	}
}
