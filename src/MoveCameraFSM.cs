/*
 * Holds the camera glide states: pushState hands each CameraState this machine so it can pop
 * itself, and clearState resets the camera controller first.
 */
using UnityEngine;
using FennoDex.StateMachine;
using FennoDex.Application;
using FennoDex.Cache;

public class MoveCameraFSM : FSM {

	public MoveCameraFSM() {

	}

	public HomeCameraController ctrl {
		get;
		set;
	}

	public override void clearState() {
		ctrl.reset ();
		base.clearState ();
	}

	public override void pushState(State state,bool runEnter) {
		CameraState cs = state as CameraState;
		cs.fsm = this;
		base.pushState(state,runEnter);
	}
}
