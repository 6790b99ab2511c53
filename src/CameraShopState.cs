/*
 * Glides the home camera to the shop. onEnter records the target, the start position and unit
 * directions, guarded by directionY; run moves 3000 units per second of scaled time and pops the
 * state once hScroll is false.
 */
using FennoDex.Application;
using com.model.thrift.game;
using UnityEngine;

public class CameraShopState: CameraState {
	private float bottomAnchor;
	private float directionY;
	private float directionX;
	private Vector3 newpos = new Vector3();
	private float moveX;
	private float moveY;
	private float cameraY;

	public CameraShopState ()
	{
		this.name = "SHOP";
	}

	void Start ()
	{
		this.bottomAnchor = ctrl.cameraInst.getBottomAnchor ();
	}

	public override void onEnter ()
	{
		Start ();
		this.hScroll=false;
		DCity city = FennoDexApplication.Instance.Variables ["DCity"] as DCity;
		// As with the door state, the glide is only set up while directionY is zero; onExit clears it.
		if (directionY == 0) {
			Vector3 newpos = ctrl.shop.transform.position;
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
		// Only upward steps are capped: deltaTime 0.1 gives 300, clipped to 200, while downward
		// and horizontal steps are not capped.
		if(offsetY>200){
			offsetY=200;
		}
		if (this.hScroll) {
			this.moveY += offsetY;
			this.moveX += offsetX;
			ctrl.cameraInst.CheckButton = true;
			// Starting at or above top, the camera descends at the shop's x until reaching its y.
			if (this.cameraY >= ctrl.cameraInst.top.y) {
				ctrl.cameraInst.moveCamera (newpos.x, this.moveY);
				if (ctrl.cameraTrans.position.y <= newpos.y) {
					ctrl.cameraInst.isDraging = false;
					ctrl.cameraInst.updateCamera ();
					this.hScroll = false;
				}
			} else if (this.cameraY <= bottomAnchor) {
				ctrl.cameraTrans.localPosition=new Vector3(newpos.x,ctrl.cameraTrans.localPosition.y,ctrl.cameraTrans.localPosition.z);
				ctrl.cameraInst.moveCamera (newpos.x, this.moveY);
				if (ctrl.cameraTrans.position.y > ctrl.cameraSizeY/2) {
					ctrl.cameraInst.isDraging = false;
					ctrl.cameraInst.updateCamera ();
					this.hScroll = false;
				}
			} else {
				// Between the bounds the local position is reset to x 0 at the entry y every
				// frame, then moveCamera applies moveX until local x passes the shop's x; at
				// deltaTime 0.02 each step is 60 units.
				ctrl.cameraTrans.localPosition=new Vector3(0,this.cameraY,0);
				if(offsetX>0){
					ctrl.cameraInst.moveCamera (this.moveX, this.cameraY);
					if(ctrl.cameraTrans.localPosition.x>=newpos.x){
						ctrl.cameraInst.isDraging = false;
						ctrl.cameraInst.updateCamera ();
						this.hScroll = false;
					}
				}
				else{
					ctrl.cameraInst.moveCamera (this.moveX, this.cameraY);
					if(ctrl.cameraTrans.localPosition.x<=newpos.x){
						ctrl.cameraInst.isDraging = false;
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
