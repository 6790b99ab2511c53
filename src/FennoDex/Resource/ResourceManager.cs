using UnityEngine;
using FennoDex.Action;

namespace FennoDex.Resource
{
	public class ResourceManager
	{
		public static readonly ResourceManager Instance = new ResourceManager();

		/// <summary>
		/// The bundles' art is not shipped: each asset is a blank placeholder prefab of that name that
		/// carries the script its prefab carries, a SkillBallController for "ball-" assets and a
		/// SkillEffectController for the other effects.
		/// </summary>
		public Object loadFromBundle(string bundle, string name)
		{
			GameObject prefab = new GameObject(name);
			if(name.StartsWith("ball-"))
			{
				prefab.AddComponent<ActionProcessor>();
				prefab.AddComponent<SkillBallController>();
			}
			else
			{
				prefab.AddComponent<SkillEffectController>();
			}
			return prefab;
		}
	}
}
