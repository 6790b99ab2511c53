namespace com.model.thrift.battle
{
	/// <summary>
	/// A hero in battle; RefId names its hero spec.
	/// </summary>
	public class DBattleHero
	{
		public string Id_I;
		public string RefId;
	}
}
