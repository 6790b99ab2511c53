using System.Collections.Generic;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Util;
using com.model.thrift.game;

/// <summary>
/// The home screen: a floor for each dungeon below the surface, the buildings along it, the door,
/// the shop and the camera.
/// </summary>
public class HomeController : MonoBehaviour {
	public HomeCameraController cameraInst;
	public Transform cameraTrans;
	public float cameraSizeY = 640;
	public float floorHeight = 400;
	public float buildingWidth = 500;
	public GameObject door;
	public GameObject shop;
	public Dictionary<int, DungeonFloor> underTable = new Dictionary<int, DungeonFloor>();
	public Dictionary<int, GameObject> buildingTable = new Dictionary<int, GameObject>();

	/// <summary>
	/// Registers the home, then builds the floors, keyed by layer and one floor height apart below
	/// the surface, and the buildings, keyed from 0 and one building width apart to the right.
	/// </summary>
	void Awake() {
		FennoDexApplication.Instance.Variables["HomeRoot"] = gameObject;
		foreach (DDungeon dungeon in getDungeonList(false)) {
			GameObject floor = new GameObject("floor");
			floor.initGameObject(transform, "floor-" + dungeon.Layer);
			floor.transform.localPosition = new Vector3(0, -dungeon.Layer * floorHeight, 0);
			underTable[dungeon.Layer] = floor.AddComponent<DungeonFloor>();
			underTable[dungeon.Layer].data = dungeon;
		}
		List<DBuilding> bList = FennoDexApplication.Instance.Variables["BuildingList"] as List<DBuilding>;
		for (int i = 0; i < bList.Count; i++) {
			GameObject building = new GameObject("building");
			building.initGameObject(transform, "building-" + i);
			building.transform.localPosition = new Vector3((i + 1) * buildingWidth, 0, 0);
			buildingTable[i] = building;
		}
	}

	/// <summary>
	/// The camera ranges from the door or shop to the last building, and from half a view below
	/// the deepest floor to a view above the surface; below the bottom anchor it looks underground.
	/// </summary>
	void Start() {
		float doorX = door.transform.position.x;
		float shopX = shop.transform.position.x;
		cameraInst.top = new Vector3(0, cameraSizeY, 0);
		cameraInst.bottomAnchor = -cameraSizeY / 2;
		cameraInst.bottom = -underTable.Count * floorHeight - cameraSizeY / 2;
		cameraInst.left = System.Math.Min(doorX, shopX);
		cameraInst.right = System.Math.Max(buildingTable.Count * buildingWidth, System.Math.Max(doorX, shopX));
	}

	public static List<DDungeon> getDungeonList(bool sortByLayer) {
		List<DDungeon> dList = new List<DDungeon>(FennoDexApplication.Instance.Variables["DungeonList"] as List<DDungeon>);
		if (sortByLayer) {
			dList.Sort((a, b) => a.Layer - b.Layer);
		}
		return dList;
	}

	public static DPlayerProfile getPlayerProfile() {
		return FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;
	}
}
