// The player's plain version of Unity's physics, run each frame before Update: bodies move by their
// velocity, damped by drag; a marble (a body with a collider) entering a trigger gets OnTriggerEnter
// once until it leaves; touching a solid collider or a wall reflects the normal part of its velocity,
// then OnCollisionEnter goes to both sides, and OnCollisionExit when they part.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Physics
{
	const float Wall = 5f;
	static readonly HashSet<(GameObject, object)> touching = new HashSet<(GameObject, object)>();

	public static void Reset() { touching.Clear(); }

	public static void Step(List<GameObject> objects)
	{
		float dt = Time.deltaTime;
		foreach (GameObject o in objects.Where(o => o.rigidbody != null))
		{
			Rigidbody body = o.rigidbody;
			body.velocity = body.velocity * Math.Max(0f, 1f - body.drag * dt);
			o.transform.position = o.transform.position + body.velocity * dt;
		}
		foreach (GameObject marble in objects.Where(o => o.rigidbody != null && o.GetComponent<Collider>() != null))
		{
			Vector3 p = marble.transform.position;
			float radius = marble.GetComponent<Collider>().radius;
			foreach (GameObject other in objects.Where(o => o.rigidbody == null && o.GetComponent<Collider>() != null))
			{
				Collider collider = other.GetComponent<Collider>();
				Vector3 away = p - other.transform.position;
				away.y = 0f;
				float distance = (float)Math.Sqrt(away.sqrMagnitude);
				bool inside = collider.isTrigger ? distance < collider.radius : distance <= collider.radius + radius;
				Contact(marble, other, inside, away / Math.Max(distance, 1e-5f));
			}
			Contact(marble, "wall +x", p.x + radius >= Wall, new Vector3(-1f, 0f, 0f));
			Contact(marble, "wall -x", p.x - radius <= -Wall, new Vector3(1f, 0f, 0f));
			Contact(marble, "wall +z", p.z + radius >= Wall, new Vector3(0f, 0f, -1f));
			Contact(marble, "wall -z", p.z - radius <= -Wall, new Vector3(0f, 0f, 1f));
		}
	}

	static void Contact(GameObject marble, object other, bool inside, Vector3 normal)
	{
		GameObject solid = other as GameObject;
		Transform solidTransform = solid != null ? solid.transform : null;
		Collider collider = solid != null ? solid.GetComponent<Collider>() : null;
		bool trigger = collider != null && collider.isTrigger;
		if (!inside)
		{
			if (touching.Remove((marble, other)) && !trigger)
			{
				Player.Send(marble, "OnCollisionExit", new Collision { transform = solidTransform });
				if (solid != null) Player.Send(solid, "OnCollisionExit", new Collision { rigidbody = marble.rigidbody, transform = marble.transform });
			}
			return;
		}
		if (!touching.Add((marble, other))) return;
		if (trigger)
		{
			Player.Send(marble, "OnTriggerEnter", collider);
			return;
		}
		Rigidbody body = marble.rigidbody;
		Vector3 before = body.velocity;
		float along = before.x * normal.x + before.z * normal.z;
		if (along < 0f) body.velocity = before - normal * (2f * along);
		Player.Send(marble, "OnCollisionEnter", new Collision { transform = solidTransform, relativeVelocity = before });
		if (solid != null) Player.Send(solid, "OnCollisionEnter", new Collision { rigidbody = marble.rigidbody, transform = marble.transform, relativeVelocity = before });
	}
}
