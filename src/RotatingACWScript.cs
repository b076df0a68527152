using System;
using UnityEngine;

[Serializable]
public class RotatingACWScript : MonoBehaviour
{
	public RotatingACWScript()
	{
	}

	/// <summary>
	/// Sets only the y spin each frame to a fixed -1.2 rad/s, keeping the other axes from physics.
	/// </summary>
	public void Update()
	{
		float num = -1.2f;
		Vector3 angularVelocity = transform.rigidbody.angularVelocity;
		angularVelocity.y = num;
		transform.rigidbody.angularVelocity = angularVelocity;
	}

	
	public virtual void Main()
	{
	}
}
