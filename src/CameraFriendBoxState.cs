/*
 * Glides the home camera vertically to a dungeon layer holding a friend box, cycling through those
 * layers across entries. onEnter picks the layer and direction, run moves the camera each frame,
 * and once the glide ends, or onEnter found nothing, run pops this state.
 */
using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Util;
using com.model.thrift.game;
using UnityEngine;

public class CameraFriendBoxState: CameraState {
	private float bottomAnchor;
	private Vector3 newpos = new Vector3();
	private float directionY;
	private float moveY;
	private float cameraX;
	
	/// <summary>
	/// Rotation position, carried between entries through the "friendBoxLayer" variable.
	/// </summary>
	private int boxIndex;

	public CameraFriendBoxState ()
	{
		this.name = "FRIEND_BOX";
	}

	public override void onEnter ()
	{
		this.hScroll=false;
		List<DDungeon> underList = HomeController.getDungeonList(true);
		if(underList.Count==0)
			return;
		DDungeon targetDungeon=null;
		
		DPlayerProfile player = HomeController.getPlayerProfile();
			
		if(!FennoDexApplication.Instance.Variables.ContainsKey("haveBoxDungeonLayer"))
			return;
		List<int> haveBoxDungeonLayer=FennoDexApplication.Instance.Variables["haveBoxDungeonLayer"] as List<int>;
		
		if(FennoDexApplication.Instance.Variables.ContainsKey("friendBoxLayer")){
			boxIndex = (int)FennoDexApplication.Instance.Variables["friendBoxLayer"];
		}		
		// Sort reorders the shared list in place; with layers [2, 5, 9] and boxIndex 2 the target
		// is layer 9 and the stored index wraps to 0.
		haveBoxDungeonLayer.Sort();
		for(int i=0;i<haveBoxDungeonLayer.Count;i++){
			DDungeon t = ctrl.underTable[haveBoxDungeonLayer[i]].data;
			if(t.Layer==haveBoxDungeonLayer[boxIndex]){
				targetDungeon=t;
				break;
			}
		}
		boxIndex = (boxIndex+1)%haveBoxDungeonLayer.Count;
		LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "friendBoxLayer", boxIndex);
		if (targetDungeon == null)
			return;
		Vector3 pos0 = ctrl.underTable[targetDungeon.Layer].transform.position;
		float myCameraX = ctrl.cameraInst.transform.position.x;
		float myCameraY = ctrl.cameraInst.transform.position.y;
		
		this.newpos = pos0;
		this.moveY = myCameraY;
		this.cameraX = myCameraX;
		
		// directionY is 1 when the camera is above the target, so run lowers moveY; otherwise it
		// is -1.
		this.directionY = myCameraY - pos0.y;
		if (this.directionY > 0) {
			this.directionY = 1f;
		} else {
			this.directionY = -1f;
		}
		this.hScroll=true;
	}

	public override void run ()
	{

		float deltaTime = Time.deltaTime;
		float offsetY = directionY * deltaTime * 3000;
		// Only downward steps are capped: at deltaTime 0.1 the step of 300 becomes 200, while
		// upward steps stay uncapped.
		if(offsetY>200){
			offsetY=200;
		}
		if (this.hScroll) {
			this.moveY -= offsetY;
			ctrl.cameraInst.CheckButton = true;
			ctrl.cameraInst.moveCamera (this.cameraX, this.moveY);
			if (offsetY > 0) {
				// The glide stops once the camera passes the target's y minus a quarter of
				// cameraSizeY, and the camera's scroll and drag flags are cleared.
				if (ctrl.cameraTrans.position.y <= newpos.y - ctrl.cameraSizeY/4) {
					ctrl.cameraInst.hScroll = false;
					ctrl.cameraInst.isDraging = false;
					ctrl.cameraInst.updateCamera ();
					this.hScroll = false;
				}
			} else {
				if (ctrl.cameraTrans.position.y >= newpos.y - ctrl.cameraSizeY/4) {
					ctrl.cameraInst.hScroll = false;
					ctrl.cameraInst.isDraging = false;
					ctrl.cameraInst.updateCamera ();
					this.hScroll = false;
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
