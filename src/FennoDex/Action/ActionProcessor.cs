using UnityEngine;

namespace FennoDex.Action
{
	/// <summary>
	/// Runs a role's moves: each frame the role steps toward its target in the plane.
	/// </summary>
	public class ActionProcessor : MonoBehaviour
	{
		public Vector3 target;
		public float speed;
		public bool isMoving;

		public void moveTo(Vector3 target, float speed)
		{
			this.target = target;
			this.speed = speed;
			isMoving = true;
		}

		/// <summary>
		/// Stops the move in progress, leaving the role where it stands.
		/// </summary>
		public void reset()
		{
			isMoving = false;
		}

		void Update()
		{
			if(!isMoving)
			{
				return;
			}
			Vector3 pos = transform.position;
			Vector2 dis = (Vector2)target - (Vector2)pos;
			float step = speed * Time.deltaTime;
			if(dis.magnitude<=step)
			{
				transform.position = new Vector3(target.x, target.y, pos.z);
				isMoving = false;
			}
			else
			{
				Vector2 newPos = dis.normalized * step + (Vector2)pos;
				transform.position = new Vector3(newPos.x, newPos.y, pos.z);
			}
		}
	}
}
