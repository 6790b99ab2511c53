using UnityEngine;

/// <summary>
/// The home screen's camera. Its glides run on a MoveCameraFSM, and moveCamera keeps it within the
/// bounds that the HomeController sets.
/// </summary>
public class HomeCameraController : MonoBehaviour {
	public MoveCameraFSM fsm = new MoveCameraFSM();
	public bool CheckButton;
	public bool isDraging;
	public bool hScroll;
	public Vector3 top;
	public float bottomAnchor;
	public float bottom;
	public float left;
	public float right;

	void Awake() {
		fsm.ctrl = this;
	}

	void Update() {
		fsm.run();
	}

	public void moveCamera(float x, float y) {
		transform.position = new Vector3(System.Math.Clamp(x, left, right), System.Math.Clamp(y, bottom, top.y), transform.position.z);
	}

	/// <summary>
	/// The camera has come to rest, so the buttons in view need no more checking.
	/// </summary>
	public void updateCamera() {
		CheckButton = false;
	}

	public float getBottomAnchor() {
		return bottomAnchor;
	}

	/// <summary>
	/// Clears the glide and drag flags.
	/// </summary>
	public void reset() {
		CheckButton = false;
		isDraging = false;
		hScroll = false;
	}
}
