/*
 * Scrolls the camera vertically toward the underTable entry picked by the dungeon count. It stops
 * once the camera passes a quarter of its height below that entry, then pops itself.
 */
using UnityEngine;
using System.Collections.Generic;
using com.model.thrift.game;

public class CameraBottomState : CameraState {
	
	
	public CameraBottomState ()
	{
		name ="BOTTOM";
	}
	
	private float bottomAnchor;
	private float directionY;
	private float moveY;//当前位置
	private float cameraX;//摄像机最大横向移动值
	private Vector3 newpos = new Vector3();

	public override void onEnter ()
	{
		hScroll = false;
		List<DDungeon> DungeonList = FennoDex.Application.FennoDexApplication.Instance.Variables["DungeonList"] as List<DDungeon>;
		// With no dungeons, hScroll stays false, so the next run pops the state.
		if (DungeonList.Count == 0)
		{
			return;
		}
		// The index equals the dungeon count, so underTable needs one more entry than DungeonList.
		Vector3 pos = ctrl.underTable[DungeonList.Count].transform.position;
				
		float posX = ctrl.cameraInst.transform.position.x;
		//设置当前目标位置为野外目标 
		float cameraPosY = ctrl.cameraInst.transform.position.y;
		//最大偏移值 
		newpos = pos;
		moveY = cameraPosY;
		cameraX = posX;
		directionY = cameraPosY - pos.y;

		// Only the sign is kept: 1 scrolls down, -1 scrolls up.
		if(directionY>0)
			directionY = 1;
		else
			directionY = -1;
		hScroll = true;
	}
	
	public override void run ()
	{
		float deltaTime = Time.deltaTime;
		// Speed is 3000 units per second. Only positive steps are capped at 200; for example,
		// deltaTime 0.1 gives 300, which is capped to 200.
		float dis = directionY*deltaTime*3000;
			
		if(dis>200)
			dis = 200;
			
		if(hScroll)
		{
			moveY-=dis;
			ctrl.cameraInst.CheckButton = true;		
			ctrl.cameraInst.moveCamera(cameraX,moveY);
			
			if(dis>0)
			{
				// A downward scroll stops at or below the target y minus a quarter of cameraSizeY,
				// and an upward scroll stops at or above it.
				if(ctrl.cameraTrans.position.y<=newpos.y-ctrl.cameraSizeY/4)
				{
					ctrl.cameraInst.hScroll = false;
					ctrl.cameraInst.isDraging = false;
					ctrl.cameraInst.updateCamera();
					hScroll = false;
				}
			}
			else
			{
				if(ctrl.cameraTrans.position.y>=newpos.y-ctrl.cameraSizeY/4)
				{
					ctrl.cameraInst.hScroll = false;
					ctrl.cameraInst.isDraging = false;
					ctrl.cameraInst.updateCamera();
					hScroll = false;
				}
			}
		}else{
			// Once scrolling ends, the state removes itself from the camera's machine.
			ctrl.cameraInst.fsm.popState(name);
		}

		
		
		
		
	}
	
	public override void onExit ()
	{
		
	}
}
