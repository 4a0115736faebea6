// Stand-in for the Unity engine's built-in components: camera, renderers, light, audio and a plain 2D physics
// that keeps the bodies' state and moves them by their velocity. Contacts are raised by the host.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5, fieldOfView = 60;
		public static Camera main
		{
			// Only the tag and the object's active state are checked, not Camera.enabled; Unity's
			// Camera.main skips cameras that are disabled.
			get { return Host.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy && !g.destroyed).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		/// <summary>
		/// Always the orthographic mapping around the camera's position, ignoring its rotation and
		/// fieldOfView; Unity projects by perspective when a camera is not orthographic, and this
		/// stub has no such flag.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
				c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width,
				((p.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height, p.z - c.z);
		}

		/// <summary>
		/// The object's size comes from its lossyScale, not from the renderer's bounds that Unity
		/// tests against the view.
		/// </summary>
		internal bool Sees(Transform t)
		{
			Vector3 c = transform.position, p = t.position, s = t.lossyScale;
			float hw = orthographicSize * aspect + Math.Abs(s.x) / 2, hh = orthographicSize + Math.Abs(s.y) / 2;
			return Math.Abs(p.x - c.x) <= hw && Math.Abs(p.y - c.y) <= hh;
		}
	}

	public class Sprite : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
		/// <summary>Worked out each frame from whether the object lies inside Camera.main's view.</summary>
		public bool isVisible { get { return Host.visible.TryGetValue(this, out bool v) && v; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 p)
		{
			if (index >= positions.Length) Array.Resize(ref positions, index + 1);
			positions[index] = p;
		}
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1;
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	/// <summary>Prints each clip it plays.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public void Play() { Host.Print("[audio] " + name + " plays " + (clip == null ? "nothing" : clip.name)); }
		public void Stop() { Host.Print("[audio] " + name + " stops"); }
	}

	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity, mass = 1, drag;
		bool kinematic;
		/// <summary>A kinematic body is frozen: it stops and stays where the scripts put it until it is dynamic again.</summary>
		public bool isKinematic { get { return kinematic; } set { kinematic = value; if (value) { velocity = Vector2.zero; angularVelocity = 0; } } }
		const float AngularDrag = 0.05f;

		public Vector2 position { get { return transform.position; } set { transform.position = new Vector3(value.x, value.y, transform.position.z); } }
		public float rotation { get { return transform.eulerAngles.z; } set { transform.eulerAngles = new Vector3(0, 0, value); } }

		/// <summary>Force acts over one fixed step, Impulse at once; both are divided by the mass.
		/// A body that an enabled hinge holds passes them on to the body that holds it.</summary>
		public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			Rigidbody2D holder = Physics2D.Holder(this);
			if (holder != null) { holder.AddForce(force, mode); return; }
			if (isKinematic) return;
			velocity += force / mass * (mode == ForceMode2D.Impulse ? 1 : Time.fixedDeltaTime);
		}
		public void AddTorque(float torque) { if (!isKinematic) angularVelocity += torque / mass; }
		/// <summary>
		/// Moves the body at once; Unity moves it during the next physics step.
		/// </summary>
		public void MovePosition(Vector2 p) { position = p; }
		public void MoveRotation(float angle) { rotation = angle; }

		/// <summary>
		/// No gravity and no collision response are applied here, whereas Unity's dynamic bodies
		/// also fall under gravity.
		/// </summary>
		internal void Step(float dt)
		{
			if (isKinematic || !gameObject.activeInHierarchy) return;
			velocity *= Mathf.Clamp01(1 - drag * dt);
			angularVelocity *= Mathf.Clamp01(1 - AngularDrag * dt);
			transform.position += (Vector3)(velocity * dt);
			if (angularVelocity != 0) rotation = rotation + angularVelocity * dt;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Rigidbody2D attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent) { Rigidbody2D rb = t.GetComponent<Rigidbody2D>(); if (rb != null) return rb; }
				return null;
			}
		}
		internal virtual Vector2 HalfExtents { get { return new Vector2(0.5f, 0.5f); } }
		/// <summary>
		/// No offset is added and rotation is ignored, unlike Unity's colliders.
		/// </summary>
		internal Vector2 Center { get { return (Vector2)transform.position; } }
		Vector2 Extents { get { Vector3 s = transform.lossyScale; Vector2 h = HalfExtents; return new Vector2(Math.Abs(h.x * s.x), Math.Abs(h.y * s.y)); } }

		public bool OverlapPoint(Vector2 p)
		{
			Vector2 d = p - Center, e = Extents;
			if (this is CircleCollider2D) return d.magnitude <= e.x;
			return Math.Abs(d.x) <= e.x && Math.Abs(d.y) <= e.y;
		}

		/// <summary>Fraction along a-b where the segment first enters this collider, or -1.</summary>
		internal float Cross(Vector2 a, Vector2 b)
		{
			Vector2 c = Center, e = Extents, d = b - a;
			if (this is CircleCollider2D)
			{
				Vector2 f = a - c;
				float A = d.sqrMagnitude, B = 2 * (f.x * d.x + f.y * d.y), C = f.sqrMagnitude - e.x * e.x;
				if (C <= 0) return 0;
				float disc = B * B - 4 * A * C;
				if (A == 0 || disc < 0) return -1;
				float t = (-B - (float)Math.Sqrt(disc)) / (2 * A);
				return t >= 0 && t <= 1 ? t : -1;
			}
			float tmin = 0, tmax = 1;
			float[] pa = { a.x, a.y }, pd = { d.x, d.y }, pc = { c.x, c.y }, pe = { e.x, e.y };
			for (int i = 0; i < 2; i++)
			{
				if (Math.Abs(pd[i]) < 1e-7f) { if (Math.Abs(pa[i] - pc[i]) > pe[i]) return -1; continue; }
				float t1 = (pc[i] - pe[i] - pa[i]) / pd[i], t2 = (pc[i] + pe[i] - pa[i]) / pd[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2)); tmax = Math.Min(tmax, Math.Max(t1, t2));
				if (tmin > tmax) return -1;
			}
			return tmin;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 HalfExtents { get { return size / 2; } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override Vector2 HalfExtents { get { return new Vector2(radius, radius); } }
	}

	/// <summary>
	/// With no points, a polygon collider is tested as a unit box; Unity uses the polygon's own
	/// path.
	/// </summary>
	public class PolygonCollider2D : Collider2D { }

	public class Collision2D
	{
		public Collider2D collider;
		public Vector2 relativeVelocity;
		internal Collision2D(Collider2D other, Collider2D self)
		{
			collider = other;
			Vector2 vo = other.attachedRigidbody != null ? other.attachedRigidbody.velocity : Vector2.zero;
			Vector2 vs = self.attachedRigidbody != null ? self.attachedRigidbody.velocity : Vector2.zero;
			relativeVelocity = vo - vs;
		}
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public class HingeJoint2D : Behaviour
	{
		public Rigidbody2D connectedBody;
		public Vector2 anchor, connectedAnchor;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		/// <summary>The first enabled collider on the layer mask that the segment crosses.</summary>
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			RaycastHit2D best = new RaycastHit2D();
			float bestT = 2;
			foreach (Collider2D c in Host.objects.ToList().Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0).SelectMany(g => g.components.OfType<Collider2D>()))
			{
				if (!c.enabled) continue;
				float t = c.Cross(start, end);
				if (t >= 0 && t < bestT) { bestT = t; best = new RaycastHit2D { collider = c }; }
			}
			return best;
		}

		/// <summary>The enabled hinges of active objects that hold a connected body to a body of their own.</summary>
		static IEnumerable<HingeJoint2D> Holding()
		{
			return Host.objects.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<HingeJoint2D>()).ToList()
				.Where(j => j.enabled && j.connectedBody != null && j.GetComponent<Rigidbody2D>() != null);
		}

		internal static Rigidbody2D Holder(Rigidbody2D rb)
		{
			return Holding().Where(j => j.connectedBody == rb).Select(j => j.GetComponent<Rigidbody2D>()).FirstOrDefault();
		}

		internal static void Step(float dt)
		{
			foreach (Rigidbody2D rb in Host.objects.ToList().SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList()) rb.Step(dt);
			// An enabled hinge keeps its connected body at the joint, moving with the joint's own body; rotation is ignored.
			foreach (HingeJoint2D j in Holding())
			{
				Rigidbody2D own = j.GetComponent<Rigidbody2D>();
				j.connectedBody.position = own.position + j.anchor - j.connectedAnchor;
				j.connectedBody.velocity = own.velocity;
			}
		}
	}
}
