using System;
using UnityEngine;

[Serializable]
public class RotatingScript : MonoBehaviour
{
	public RotatingScript()
	{
	}

	/// <summary>
	/// Sets only the y spin each frame to a fixed +1.2 rad/s, the opposite of RotatingACWScript.
	/// </summary>
	public void Update()
	{
		float num = 1.2f;
		Vector3 angularVelocity = transform.rigidbody.angularVelocity;
		angularVelocity.y = num;
		transform.rigidbody.angularVelocity = angularVelocity;
	}

	
	public virtual void Main()
	{
	}
}
