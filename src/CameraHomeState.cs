/*
 * Glides the home camera to the door. onEnter records the target, the start position and unit
 * directions; run advances the camera 3000 units per second of scaled time, and the state pops
 * itself once hScroll is false.
 */
using FennoDex.Application;
using com.model.thrift.game;
using UnityEngine;

public class CameraHomeState: CameraState {
	private float bottomAnchor;
	private float directionX;
	private float directionY;
	private Vector3 newpos = new Vector3();
	private float moveX;
	private float moveY;
	private float cameraY;

	public CameraHomeState ()
	{
		this.name = "HOME";
	}

	void Start ()
	{
		// Refreshed on every entry because onEnter calls Start itself.
		this.bottomAnchor = ctrl.cameraInst.getBottomAnchor ();
	}

	public override void onEnter ()
	{
		Start ();
		this.hScroll=false;
		DCity city = FennoDexApplication.Instance.Variables ["DCity"] as DCity;
		// The glide is only set up while directionY is zero; onExit clears it, so each entry glides.
		if (directionY == 0) {
			Vector3 newpos = ctrl.door.transform.position;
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
	}

	public override void run ()
	{
		float deltaTime = Time.deltaTime;
		
		float offsetY = 3000 * deltaTime * this.directionY;
		
		float offsetX = 3000 * deltaTime * this.directionX;
		if (this.hScroll) {
			this.moveY += offsetY;
			this.moveX += offsetX;
			ctrl.cameraInst.CheckButton = true;
			// The path depends on the camera's y at entry: at or above top it moves only
			// vertically at the door's x until reaching the door's y; at or below bottomAnchor it
			// rises the same way; between them it moves only horizontally.
			if (this.cameraY >= ctrl.cameraInst.top.y) {
				ctrl.cameraInst.moveCamera (newpos.x, this.moveY);
				if (ctrl.cameraTrans.position.y <= newpos.y) {
					ctrl.cameraInst.updateCamera ();
					this.hScroll = false;
				}
			} else if (this.cameraY <= bottomAnchor) {
				ctrl.cameraInst.moveCamera (newpos.x, this.moveY);
				if (ctrl.cameraTrans.position.y >= newpos.y) {
					ctrl.cameraInst.updateCamera ();
					this.hScroll = false;
				}
			}
			else{
				// In the middle band the local position is reset to x 0 at the entry y every frame
				// before moveCamera applies moveX, and the glide ends once local x passes the
				// door's x.
				ctrl.cameraTrans.localPosition=new Vector3(0,this.cameraY,0);
				if(offsetX>0){
					ctrl.cameraInst.moveCamera (this.moveX, this.cameraY);
					if(ctrl.cameraTrans.localPosition.x>=newpos.x){
						ctrl.cameraInst.updateCamera ();
						this.hScroll = false;
					}
				}
				else{
					ctrl.cameraInst.moveCamera (this.moveX, this.cameraY);
					if(ctrl.cameraTrans.localPosition.x<=newpos.x){
						ctrl.cameraInst.updateCamera ();
						this.hScroll = false;
					}
				}
			}
		} else {
			ctrl.cameraInst.fsm.popState(this.name);
		}
	}
		
	public override void onExit ()
	{
		this.directionY = 0;
	}
}
