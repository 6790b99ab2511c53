namespace com.model.thrift.global
{
	/// <summary>
	/// The role report, built from the profile and world, reads this record.
	/// </summary>
	public class DWorld
	{
		public string Id_I;
		public string Name;
	}
}
