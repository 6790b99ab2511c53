using System.Collections.Generic;
using UnityEngine;
using FennoDex.Resource;

/// <summary>
/// A role's avatar: its parts and anchors are its child objects, and it keeps its finished effects
/// for reuse.
/// </summary>
public class AvatorController : MonoBehaviour
{
	private List<GameObject> effectCache = new List<GameObject>();

	public GameObject getComponent(string name)
	{
		return transform.Find(name).gameObject;
	}

	/// <summary>
	/// Takes a cached effect of this id, or makes one from the "Battle" bundle.
	/// </summary>
	public GameObject loadCacheEffect(string id)
	{
		GameObject effect = effectCache.Find(e => e.name.Equals(id));
		if(effect!=null)
		{
			effectCache.Remove(effect);
			return effect;
		}
		return Object.Instantiate(ResourceManager.Instance.loadFromBundle("Battle", id)) as GameObject;
	}

	public void cacheEffect(GameObject effect)
	{
		effect.SetActive(false);
		effect.transform.parent = transform;
		effectCache.Add(effect);
	}
}
