using System.Collections.Generic;
using UnityEngine;

namespace FennoDex.Util
{
	public static class LuaUtil
	{
		/// <summary>
		/// Puts the object under the parent at its origin, with this name, and shows it.
		/// </summary>
		public static void initGameObject(this GameObject obj, Transform parent, string name)
		{
			obj.transform.parent = parent;
			obj.name = name;
			obj.transform.localPosition = new Vector3();
			obj.SetActive(true);
		}

		public static void setValueWithStringKeyToDictionary(Dictionary<string, object> dict, string key, object value)
		{
			dict[key] = value;
		}
	}
}
