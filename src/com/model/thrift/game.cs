using System.Collections.Generic;

namespace com.model.thrift.game
{
	public class DPlayerProfile
	{
		public string Id_I;
		public string NickName_K;
		public int Level;
		public long[] CurRes;
		public int VipLevel;
		/// <summary>Milliseconds.</summary>
		public long RegisterTime;
	}

	public class DDungeon
	{
		public int Layer;
		/// <summary>Zero while the floor is idle.</summary>
		public int FightState;
		public List<string> Heros = new List<string>();
	}

	// The home only counts and looks up buildings and the city; their fields are not read here.
	public class DBuilding
	{
	}

	public class DCity
	{
	}
}
