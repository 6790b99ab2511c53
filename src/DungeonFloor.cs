using UnityEngine;
using com.model.thrift.game;

/// <summary>
/// A dungeon floor of the home, holding its dungeon.
/// </summary>
public class DungeonFloor : MonoBehaviour {
	public DDungeon data;
}
