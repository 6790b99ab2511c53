/*
 * Glides the home camera to the last building in BuildingList, choosing a vertical or horizontal
 * path from where the camera starts. run uses unscaled time, so the glide still moves while
 * Time.timeScale is 0, at 3000 units per second with upward steps capped at 200; the state pops
 * once hScroll is false.
 */
using System.Collections.Generic;
using FennoDex.Application;
using com.model.thrift.game;
using UnityEngine;

public class CameraRightState: CameraState {
	private float directionX;
	private float directionY;
	private Vector3 newpos = new Vector3();
	private float moveX;
	private float moveY;
	private float cameraY;
	private float bottomAnchor;

	public CameraRightState ()
	{
		this.name = "RIGHT";
	}

	void Start ()
	{
		this.bottomAnchor = ctrl.cameraInst.getBottomAnchor ();
	}

	public override void onEnter ()
	{
		Start ();
		this.hScroll=false;
		List<DBuilding> bList = FennoDexApplication.Instance.Variables ["BuildingList"] as List<DBuilding> ;
		// The target is the building keyed by the list's last index, so a list of 4 buildings
		// glides to entry 3.
		Vector3 newpos = ctrl.buildingTable [bList.Count - 1].transform.position;
		this.newpos = newpos;
		float cameraPosY = ctrl.cameraInst.transform.position.y;
		this.cameraY = cameraPosY;
		float cameraPosX = ctrl.cameraInst.transform.position.x;
		
		this.moveX = cameraPosX;
		this.moveY = cameraPosY;
		
		this.directionX= newpos.x - cameraPosX;
		
		if(this.directionX>0) {
			this.directionX=1;
		}
		else {
			this.directionX=-1;
		}
		
		this.directionY = newpos.y - cameraPosY;
		if (this.directionY > 0) {
			this.directionY = 1;
		} else {
			this.directionY = -1;
		}
		this.hScroll = true;
	}

	public override void run ()
	{
		float deltaTime = Time.unscaledDeltaTime;
		
		float offsetX = directionX * deltaTime * 3000;
		float offsetY=directionY*deltaTime*3000;
		if(offsetY>200){
			offsetY=200;
		}
		if (this.hScroll) {
			this.moveX += offsetX;
			this.moveY += offsetY;
			ctrl.cameraInst.CheckButton = true;
			
			// Starting at or below bottomAnchor, the camera snaps to the building's x and climbs
			// until its y exceeds half of cameraSizeY.
			if (this.cameraY <= bottomAnchor) {
				ctrl.cameraTrans.localPosition=new Vector3(newpos.x,ctrl.cameraTrans.localPosition.y,ctrl.cameraTrans.localPosition.z);
				ctrl.cameraInst.moveCamera (newpos.x, this.moveY);
				if (ctrl.cameraTrans.position.y > ctrl.cameraSizeY/2) {
					ctrl.cameraInst.isDraging = false;
					ctrl.cameraInst.updateCamera ();
					this.hScroll = false;
				}
			} else {
				// Otherwise leftward glides move only along x until local x reaches the building;
				// rightward glides do the same below top, and from top or above descend at the
				// building's x to its y.
				if(directionX<0){
					ctrl.cameraInst.moveCamera (this.moveX, ctrl.cameraTrans.position.y);
					if(ctrl.cameraTrans.localPosition.x<=newpos.x){
						ctrl.cameraInst.isDraging = false;
						ctrl.cameraInst.updateCamera ();
						this.hScroll = false;
					}
				}
				else{
					if (this.cameraY > bottomAnchor) {
						if(this.cameraY < ctrl.cameraInst.top.y){
							ctrl.cameraInst.moveCamera (this.moveX, ctrl.cameraTrans.position.y);
							if(ctrl.cameraTrans.localPosition.x>=newpos.x){
								ctrl.cameraInst.isDraging = false;
								ctrl.cameraInst.updateCamera ();
								this.hScroll = false;
							}
						}
						else{
							ctrl.cameraInst.moveCamera (newpos.x, this.moveY);
							if (ctrl.cameraTrans.position.y <= newpos.y) {
								ctrl.cameraInst.isDraging = false;
								ctrl.cameraInst.updateCamera ();
								this.hScroll = false;
							}
						}
					}
				}
			}
		} else {
			ctrl.cameraInst.fsm.popState(this.name);
		}
	}

	public override void onExit ()
	{
	}
}
