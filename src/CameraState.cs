/*
 * Base for the home camera glide states; ctrl looks up the HomeController under "HomeRoot" on
 * every access, and MoveCameraFSM sets fsm.
 */
using UnityEngine;
using FennoDex.Application;
using FennoDex.StateMachine;

public class CameraState : State {
	public bool hScroll;
	public CameraState() {

	}
	
	public HomeController ctrl {
		get {
			GameObject home=FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
			return home.GetComponent<HomeController>();
		}
	}

	public MoveCameraFSM fsm {
		get;
		set;
	}

	public virtual void handleAnimationEvent(string eve){}
}
