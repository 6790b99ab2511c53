/*
 * Glides the home camera vertically to the lowest dungeon layer whose dungeon has FightState 0 and
 * at least one hero. Unlike the other glides it steps a fixed 40 units per frame, regardless of
 * frame time, and fetches the HomeController from the global variables itself.
 */
using System.Collections.Generic;
using FennoDex.Application;
using com.model.thrift.game;
using UnityEngine;

public class CameraIdleDungeon: CameraState {
	/// <summary>
	/// This field hides the inherited CameraState.hScroll, so values set here are read only by this
	/// state.
	/// </summary>
	private bool hScroll;
	private float bottomAnchor;
	private float directionY;
	private Vector3 newpos = new Vector3();
	private float moveY;
	private float cameraX;

	public CameraIdleDungeon ()
	{
		this.name = "IDLEDUNGEON";
	}

	public override void onEnter ()
	{
		this.hScroll=false;
		List<DDungeon> dList = FennoDexApplication.Instance.Variables ["DungeonList"] as List<DDungeon>;
		GameObject home=FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
		HomeController hctrl = home.GetComponent<HomeController>();
		bool found = false;
		// Layers are searched in ascending order from 1 to the list count, so the first match is the
		// lowest layer.
		for (int j = 1; j <= dList.Count; j++) {
			if(found)break;
			for (int i = 0; i < dList.Count; i++) {
				if (j == dList [i].Layer && dList [i].FightState == 0 && dList [i].Heros.Count != 0) {
					// The dungeon's underTable entry is found among keys 1 to the list count by
					// comparing the data with ==.
					for (int h = 1; h <= dList.Count; h++) {
						if (dList [i] == hctrl.underTable [h].data) {
							Vector3 pos0 = hctrl.underTable [h].transform.position;
							float myCameraY = hctrl.cameraInst.transform.position.y;
							float myCameraX = hctrl.cameraInst.transform.position.x;
							
							this.moveY = myCameraY;
							this.cameraX = myCameraX;
							// A camera above the target gives directionY 1, so moveY shrinks by 40
							// each frame.
							this.directionY = myCameraY - pos0.y;
							if (this.directionY > 0) {
								this.directionY = 1;
							} else {
								this.directionY = -1;
							}
							this.hScroll = true;
							this.newpos = pos0;
							found = true;
							break;
						}
					}
				}
			}
		}
	}

	public override void run ()
	{
		float offsetY = this.directionY * 40;
		if (this.hScroll) {
			GameObject home = FennoDexApplication.Instance.Variables ["HomeRoot"] as GameObject;
			HomeController hctrl = home.GetComponent<HomeController> ();
			this.moveY -= offsetY;
			hctrl.cameraInst.CheckButton = true;
			hctrl.cameraInst.moveCamera (this.cameraX, this.moveY);
			if (offsetY > 0) {
				// Stops once the camera passes the target's y minus a quarter of cameraSizeY.
				if (hctrl.cameraTrans.position.y <= newpos.y - hctrl.cameraSizeY/4) {
					hctrl.cameraInst.hScroll = false;
					hctrl.cameraInst.isDraging = false;
					hctrl.cameraInst.updateCamera ();
					this.hScroll = false;
				}
			} else {
				if (hctrl.cameraTrans.position.y >= newpos.y - hctrl.cameraSizeY/4) {
					hctrl.cameraInst.hScroll = false;
					hctrl.cameraInst.isDraging = false;
					hctrl.cameraInst.updateCamera ();
					this.hScroll = false;
				}
			}
		} else {
			// If no dungeon matched, hScroll stays false and the state pops on its first run.
			ctrl.cameraInst.fsm.popState(this.name);
		}
	}

	public override void onExit ()
	{
	}
}
