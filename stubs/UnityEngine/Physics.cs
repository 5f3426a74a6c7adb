// Stand-in for the game engine: plain physics, no rebuild of the engine's. A rigidbody that is not kinematic falls
// with gravity and drag on each fixed step; then its colliders' world boxes (axis-aligned, from the transform and the
// collider's box) are checked against every other collider's, and contacts that begin or end are sent by name to both
// objects (OnCollisionEnter/Exit with a Collision, OnTriggerEnter/Exit with the other Collider). Bodies pass through
// each other: there is no collision response, and contacts between two moving bodies are not reported.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>The project's physics settings: gravity and the layer pairs that do not collide. The host may set them.</summary>
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		private static HashSet<long> s_IgnoredLayers = new HashSet<long>();

		/// <summary>Makes colliders on the two layers pass through each other unreported (or report again).</summary>
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			if (ignore)
			{
				s_IgnoredLayers.Add(LayerPair(layer1, layer2));
			}
			else
			{
				s_IgnoredLayers.Remove(LayerPair(layer1, layer2));
			}
		}

		internal static bool IsIgnored(int layer1, int layer2)
		{
			return s_IgnoredLayers.Contains(LayerPair(layer1, layer2));
		}

		private static long LayerPair(int a, int b)
		{
			return a < b ? ((long)a << 32) | (uint)b : ((long)b << 32) | (uint)a;
		}
	}

	/// <summary>A contact between non-trigger colliders, as seen by one side: the other collider and its object.</summary>
	public class Collision
	{
		public Collider collider;
		public GameObject gameObject;
	}

	/// <summary>A shape for contacts; a bare collider is a point at the object's position.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		/// <summary>The world box of the collider.</summary>
		public virtual Bounds bounds
		{
			get { return new Bounds(transform.position, Vector3.zero); }
		}

		/// <summary>The axis-aligned world box around a box given in a transform's own space.</summary>
		internal static Bounds WorldBounds(Transform t, Vector3 center, Vector3 size)
		{
			Vector3 e = Vector3.Scale(t.lossyScale, size) * 0.5f;
			Quaternion r = t.rotation;
			Vector3 ax = r * new Vector3(e.x, 0f, 0f);
			Vector3 ay = r * new Vector3(0f, e.y, 0f);
			Vector3 az = r * new Vector3(0f, 0f, e.z);
			Vector3 extents = new Vector3(
				Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
				Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
				Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
			return new Bounds(t.TransformPoint(center), extents * 2f);
		}
	}

	/// <summary>A box, given by its centre and size in the object's own space.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get { return WorldBounds(transform, center, size); }
		}
	}

	/// <summary>A body moved by gravity on fixed steps unless kinematic; reports its contacts.</summary>
	public class Rigidbody : Behaviour
	{
		public Vector3 velocity;
		public bool isKinematic;
		public float drag;
		public float maxAngularVelocity = 7f;
		private Vector3 m_AngularVelocity;
		// The other colliders each of this body's colliders touched after the last step.
		[NonSerialized] private HashSet<KeyValuePair<Collider, Collider>> m_Contacts = new HashSet<KeyValuePair<Collider, Collider>>();

		/// <summary>Spin in radians per second about an axis, held to maxAngularVelocity.</summary>
		public Vector3 angularVelocity
		{
			get { return m_AngularVelocity; }
			set { m_AngularVelocity = value.magnitude > maxAngularVelocity ? value.normalized * maxAngularVelocity : value; }
		}

		private void FixedUpdate()
		{
			if (isKinematic)
			{
				return;
			}
			float dt = Time.fixedDeltaTime;
			velocity += Physics.gravity * dt;
			velocity *= Mathf.Clamp01(1f - drag * dt);
			transform.position += velocity * dt;
			float spin = m_AngularVelocity.magnitude;
			if (spin > 0f)
			{
				transform.rotation = Quaternion.AngleAxis(spin * dt * Mathf.Rad2Deg, m_AngularVelocity / spin) * transform.rotation;
			}
			UpdateContacts();
		}

		/// <summary>Finds which colliders overlap this body's now and sends the contacts that began and ended.</summary>
		private void UpdateContacts()
		{
			List<Collider> others = new List<Collider>();
			foreach (GameObject go in Engine.AllObjects)
			{
				if (go == gameObject || !go.activeInHierarchy)
				{
					continue;
				}
				Rigidbody body = go.rigidbody;
				if (body != null && !body.isKinematic)
				{
					continue;
				}
				foreach (Collider c in go.GetComponents<Collider>())
				{
					if (c.enabled)
					{
						others.Add(c);
					}
				}
			}

			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			foreach (Collider own in GetComponents<Collider>())
			{
				if (!own.enabled)
				{
					continue;
				}
				Bounds ownBounds = own.bounds;
				foreach (Collider other in others)
				{
					if (!Physics.IsIgnored(gameObject.layer, other.gameObject.layer) && ownBounds.Intersects(other.bounds))
					{
						now.Add(new KeyValuePair<Collider, Collider>(own, other));
					}
				}
			}

			foreach (KeyValuePair<Collider, Collider> pair in now)
			{
				if (!m_Contacts.Contains(pair))
				{
					Send(pair.Key, pair.Value, "Enter");
				}
			}
			foreach (KeyValuePair<Collider, Collider> pair in m_Contacts)
			{
				if (!now.Contains(pair) && pair.Value != null)
				{
					Send(pair.Key, pair.Value, "Exit");
				}
			}
			m_Contacts = now;
		}

		private static void Send(Collider own, Collider other, string phase)
		{
			if (own.isTrigger || other.isTrigger)
			{
				own.gameObject.SendMessage("OnTrigger" + phase, other, SendMessageOptions.DontRequireReceiver);
				other.gameObject.SendMessage("OnTrigger" + phase, own, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				own.gameObject.SendMessage("OnCollision" + phase, new Collision { collider = other, gameObject = other.gameObject }, SendMessageOptions.DontRequireReceiver);
				other.gameObject.SendMessage("OnCollision" + phase, new Collision { collider = own, gameObject = own.gameObject }, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
