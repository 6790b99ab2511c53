using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace FennoDex.Application
{
	/// <summary>
	/// The game's shared state: Variables holds what the server and the scenes hand each other.
	/// </summary>
	public class FennoDexApplication
	{
		public static readonly FennoDexApplication Instance = new FennoDexApplication();

		public Dictionary<string, object> Variables = new Dictionary<string, object>();

		private static Dictionary<string, JsonElement> specItems;

		public long getLocalTime()
		{
			return DateTimeOffset.Now.ToUnixTimeMilliseconds();
		}

		/// <summary>
		/// Spec items come from spec.json beside the game, which is read on the first call.
		/// </summary>
		public static T getSpecItem<T>(string id)
		{
			if(specItems==null)
			{
				specItems = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "spec.json")));
			}
			return specItems[id].Deserialize<T>(new JsonSerializerOptions { IncludeFields = true });
		}
	}
}
