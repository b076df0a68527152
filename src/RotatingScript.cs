/*
 * Each frame, holds the rigidbody's spin about y at +1.2 radians per second, keeping the x and z
 * components.
 */
using System;
using UnityEngine;

[Serializable]
public class RotatingScript : MonoBehaviour
{
	public void Update()
	{
		Vector3 angularVelocity = transform.rigidbody.angularVelocity;
		angularVelocity.y = 1.2f;
		transform.rigidbody.angularVelocity = angularVelocity;
	}
}
