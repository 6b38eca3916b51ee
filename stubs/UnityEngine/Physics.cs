// Stand-in for the Unity engine: plain rigid bodies, box colliders, rays, collisions and the top-down camera.
using System;

namespace UnityEngine
{
	public enum ForceMode { Impulse }

	public enum RigidbodyConstraints { None, FreezeRotation }

	/// <summary>Moves by velocity each frame, slowed by drag; no collision detection.</summary>
	public class Rigidbody : Component
	{
		public float drag;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		Vector3 speed;
		bool sleeping;
		bool moving;
		Vector3 moveTo;

		/// <summary>Setting it wakes the body.</summary>
		public Vector3 velocity {
			get { return speed; }
			set { speed = value; sleeping = false; }
		}

		/// <summary>An impulse: a velocity change at mass 1. It wakes the body.</summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			speed = speed + force;
			sleeping = false;
		}

		/// <summary>Applied at the next physics step.</summary>
		public void MovePosition(Vector3 position)
		{
			moveTo = position;
			moving = true;
		}

		public bool IsSleeping() { return sleeping; }

		public void Sleep()
		{
			sleeping = true;
			speed = Vector3.zero;
		}

		internal void Step()
		{
			if (moving) transform.position = moveTo;
			moving = false;
			if (isKinematic || sleeping) return;
			transform.position = transform.position + speed * Scene.frameTime;
			speed = speed * Math.Max(0, 1 - drag * Scene.frameTime);
		}
	}

	/// <summary>A box centred on the transform's position.</summary>
	public class Collider : Component
	{
		public Vector3 size = Vector3.one; // host-only: the box's size

		/// <summary>A ray–box (slab) test.</summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 c = transform.position;
			float near = 0, far = maxDistance;
			for (int i = 0; i < 3; i++) {
				float o = Axis(ray.origin, i), d = Axis(ray.direction, i);
				float lo = Axis(c, i) - Axis(size, i) / 2, hi = Axis(c, i) + Axis(size, i) / 2;
				if (Math.Abs(d) < 1e-8f) {
					if (o < lo || o > hi) return false;
					continue;
				}
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			hitInfo.distance = near;
			hitInfo.point = ray.origin + ray.direction * near;
			return true;
		}

		static float Axis(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	/// <summary>Made by the host when it says that two objects collide.</summary>
	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public Vector3 relativeVelocity;
	}

	/// <summary>An orthographic camera looking straight down (-y) from its position.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main {
			get {
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go ? go.GetComponent<Camera>() : null;
			}
		}

		float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 p = transform.position;
			Vector3 origin = new Vector3(p.x + (position.x / Screen.width * 2 - 1) * halfWidth, p.y,
			                             p.z + (position.y / Screen.height * 2 - 1) * orthographicSize);
			return new Ray(origin, new Vector3(0, -1, 0));
		}

		/// <summary>Host-only: where a world point is seen on the screen, in pixels.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Vector3(((position.x - p.x) / halfWidth + 1) / 2 * Screen.width,
			                   ((position.z - p.z) / orthographicSize + 1) / 2 * Screen.height, p.y - position.y);
		}
	}
}
