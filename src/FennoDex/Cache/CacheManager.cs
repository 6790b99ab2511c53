using UnityEngine;

namespace FennoDex.Cache
{
	public class CacheManager
	{
		/// <summary>
		/// Root for loose cached objects, such as projectiles in flight.
		/// </summary>
		public static readonly Transform CacheAnchor = new GameObject("CacheAnchor").transform;
	}
}
