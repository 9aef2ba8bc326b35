// Stand-in for Unity's physics types. Nothing is simulated: a Rigidbody keeps its velocities and
// moves by its velocity each fixed step unless kinematic; contacts come from the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force,
		Impulse,
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezeRotation = 112,
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public Vector3 centerOfMass;
		public float mass = 1f;
		public float drag;
		public float maxAngularVelocity = 7f;
		public bool isKinematic;
		public RigidbodyConstraints constraints;

		public Quaternion rotation
		{
			get { return transform.rotation; }
			set { transform.rotation = value; }
		}

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) { return; }
			velocity = velocity + force / mass * (mode == ForceMode.Impulse ? 1f : Time.fixedDeltaTime);
		}

		public void AddTorque(Vector3 torque) { AddTorque(torque, ForceMode.Force); }

		public void AddTorque(Vector3 torque, ForceMode mode)
		{
			if (isKinematic) { return; }
			// Torque is divided by mass here. Unity divides it by the body's inertia tensor.
			angularVelocity = angularVelocity + torque / mass * (mode == ForceMode.Impulse ? 1f : Time.fixedDeltaTime);
			if (angularVelocity.magnitude > maxAngularVelocity) { angularVelocity = angularVelocity.normalized * maxAngularVelocity; }
		}

		public void Sleep()
		{
			velocity = Vector3.zero;
			angularVelocity = Vector3.zero;
		}

		/// <summary>A body turned in the physics step (from the rotation given): the host's contacts listen.</summary>
		public static event Action<Rigidbody, Quaternion> Turned;

		internal static void StepAll(List<GameObject> objects, float dt)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.mDestroyed || !go.activeInHierarchy) { continue; }
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body == null || body.isKinematic) { continue; }
				body.velocity = body.velocity * Math.Max(0f, 1f - body.drag * dt);
				go.transform.position = go.transform.position + body.velocity * dt;
				if ((body.constraints & RigidbodyConstraints.FreezeRotation) != RigidbodyConstraints.FreezeRotation && body.angularVelocity.magnitude > 0f)
				{
					Quaternion before = go.transform.rotation;
					go.transform.rotation = Quaternion.AngleAxis(body.angularVelocity.magnitude * dt * Mathf.Rad2Deg, body.angularVelocity) * before;
					Turned?.Invoke(body, before);
				}
			}
		}
	}

	/// <summary>The layer collision matrix: which layers never touch.</summary>
	public static class Physics
	{
		static readonly HashSet<int> sIgnored = new HashSet<int>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			int key = Math.Min(layer1, layer2) * 32 + Math.Max(layer1, layer2);
			if (ignore) { sIgnored.Add(key); } else { sIgnored.Remove(key); }
		}

		public static bool GetIgnoreLayerCollision(int layer1, int layer2)
		{
			return sIgnored.Contains(Math.Min(layer1, layer2) * 32 + Math.Max(layer1, layer2));
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;

		protected virtual Vector3 LocalSize { get { return Vector3.zero; } }

		/// <summary>The collider's box in world space, from its centre, size and the object's scale.</summary>
		public Bounds bounds
		{
			// Rotation is ignored, so the size is just the scaled local size. Unity's world bounds
			// grow to enclose a rotated collider.
			get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(transform.lossyScale, LocalSize)); }
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		protected override Vector3 LocalSize { get { return size; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		protected override Vector3 LocalSize { get { return Vector3.one * radius * 2f; } }
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;

		protected override Vector3 LocalSize { get { return new Vector3(radius * 2f, height, radius * 2f); } }
	}

	/// <summary>
	/// With no LocalSize override its bounds have zero size. In Unity a mesh collider's bounds
	/// cover its mesh.
	/// </summary>
	public class MeshCollider : Collider { }

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public struct RaycastHit { }

	/// <summary>What a collision message carries: the other object and where they touched.</summary>
	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
	}
}
