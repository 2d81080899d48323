// Plain stand-in for the Unity engine's physics (a host program, not rebuilt): colliders are boxes,
// a Rigidbody moves by its velocity, CharacterController.Move stops against solid colliders, and
// overlapping triggers get OnTriggerEnter and OnTriggerExit.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum CollisionFlags
	{
		None = 0,
		Sides = 1,
		Above = 2,
		Below = 4
	}

	public abstract class Collider : Component
	{
		public bool isTrigger;

		internal abstract Vector3 Center { get; }

		internal abstract Vector3 Half { get; }

		internal bool Moves => GetComponent(typeof(Rigidbody)) is not null || GetComponent(typeof(CharacterController)) is not null;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override Vector3 Center => transform.position;

		/// <summary>
		/// The sphere is a cube of side twice the radius, scaled by x only, unlike Unity, whose
		/// sphere collider is round and scales by the largest axis.
		/// </summary>
		internal override Vector3 Half => new Vector3(1f, 1f, 1f) * (radius * transform.lossyScale.x);
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal override Vector3 Center => transform.position;

		internal override Vector3 Half => Vector3.Scale(size, transform.lossyScale) / 2f;
	}

	/// <summary>
	/// Stands on its transform's position: the box reaches height up and radius to the sides.
	/// </summary>
	public class CharacterController : Collider
	{
		public float radius = 0.5f;

		public float height = 2f;

		CollisionFlags flags;

		/// <summary>
		/// A box standing on the position, unlike Unity's capsule centred on position plus center.
		/// </summary>
		internal override Vector3 Center => transform.position + new Vector3(0f, height / 2f, 0f);

		internal override Vector3 Half => new Vector3(radius, height / 2f, radius);

		public bool isGrounded => (flags & CollisionFlags.Below) != 0;

		public CollisionFlags collisionFlags => flags;

		/// <summary>
		/// Moves one axis at a time and stops at the face of any solid collider in the way.
		/// </summary>
		public CollisionFlags Move(Vector3 motion)
		{
			flags = CollisionFlags.None;
			List<Collider> solid = Physics.Live().Where(c => !c.isTrigger && c.gameObject != gameObject).ToList();
			for (int axis = 0; axis < 3; axis++)
			{
				float step = motion[axis];
				foreach (Collider other in solid)
				{
					Vector3 c = Center, h = Half, oc = other.Center, oh = other.Half;
					if (step == 0f || !Physics.Overlap(c - h, c + h, oc - oh, oc + oh, axis))
					{
						continue;
					}
					float gap = step > 0f ? oc[axis] - oh[axis] - (c[axis] + h[axis]) : oc[axis] + oh[axis] - (c[axis] - h[axis]);
					if (step > 0f ? gap >= -0.001f && gap < step : gap <= 0.001f && gap > step)
					{
						step = step > 0f ? Mathf.Max(gap, 0f) : -Mathf.Max(-gap, 0f);
						flags |= axis != 1 ? CollisionFlags.Sides : motion.y < 0f ? CollisionFlags.Below : CollisionFlags.Above;
					}
				}
				Vector3 p = transform.position;
				p[axis] += step;
				transform.position = p;
			}
			return flags;
		}
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Velocity is applied with no gravity, unlike Unity's Rigidbody, which falls by default.
		/// </summary>
		public Vector3 velocity;
	}

	static class Physics
	{
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static List<Collider> Live() => Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).ToList();

		/// <summary>
		/// Boxes overlap where they cross on every axis but the one skipped; touching faces do not.
		/// </summary>
		internal static bool Overlap(Vector3 aMin, Vector3 aMax, Vector3 bMin, Vector3 bMax, int skip = -1)
		{
			for (int i = 0; i < 3; i++)
			{
				if (i != skip && !(aMin[i] < bMax[i] - 0.0001f && aMax[i] > bMin[i] + 0.0001f))
				{
					return false;
				}
			}
			return true;
		}

		internal static void Step(float deltaTime)
		{
			foreach (Rigidbody body in Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()))
			{
				body.transform.position += body.velocity * deltaTime;
			}
			List<Collider> live = Live();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < live.Count; i++)
			{
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					Vector3 ac = a.Center, ah = a.Half, bc = b.Center, bh = b.Half;
					if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && (a.Moves || b.Moves) && Overlap(ac - ah, ac + ah, bc - bh, bc + bh))
					{
						now.Add((a, b));
					}
				}
			}
			foreach ((Collider a, Collider b) in now.Where(p => !touching.Contains(p)).ToList())
			{
				Tell(a, b, "OnTriggerEnter");
			}
			foreach ((Collider a, Collider b) in touching.Where(p => !now.Contains(p) && live.Contains(p.Item1) && live.Contains(p.Item2)).ToList())
			{
				Tell(a, b, "OnTriggerExit");
			}
			touching = now;
		}

		static void Tell(Collider a, Collider b, string message)
		{
			foreach (MonoBehaviour behaviour in a.gameObject.components.OfType<MonoBehaviour>().ToArray())
			{
				Host.Call(behaviour, message, b);
			}
			foreach (MonoBehaviour behaviour in b.gameObject.components.OfType<MonoBehaviour>().ToArray())
			{
				Host.Call(behaviour, message, a);
			}
		}
	}
}
