/*
 * Each frame, sets the rigidbody's spin about the vertical axis to -1.2 radians per second and
 * leaves the x and z spin alone.
 */
using System;
using UnityEngine;

[Serializable]
public class RotatingACWScript : MonoBehaviour
{
	public void Update()
	{
		Vector3 angularVelocity = transform.rigidbody.angularVelocity;
		angularVelocity.y = -1.2f;
		transform.rigidbody.angularVelocity = angularVelocity;
	}
}
