// Stand-in for Unity's value types (Vector3, Vector4, Quaternion, Bounds) and the built-in components the scripts use (Animator, Collider, Camera, ParticleSystem).
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return 1e-5f < m ? this / m : zero; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity { get { return new Quaternion { w = 1f }; } }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
	}

	// Plays a clip of clipLength game seconds on each trigger (and on enable when playOnEnable is set);
	// at its end the clip's animation event, when the host gave it one, is sent to the object.
	public class Animator : Behaviour
	{
		/// <summary>The last trigger set, for the host's screen and the tests.</summary>
		public string lastTrigger;
		public string animationEvent;
		public bool playOnEnable;
		public float clipLength = 1f;
		float m_left = -1f;
		public bool playing { get { return 0 <= m_left; } }

		public void SetTrigger(string name) { lastTrigger = name; m_left = clipLength; }
		void OnEnable() { if (playOnEnable) m_left = clipLength; }
		void Update()
		{
			if (0 > m_left) return;
			m_left -= Time.deltaTime;
			if (0 < m_left) return;
			m_left = -1f;
			if (!string.IsNullOrEmpty(animationEvent)) gameObject.SendMessage(animationEvent, SendMessageOptions.DontRequireReceiver);
		}
	}

	public class Collider : Behaviour { }

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	// An orthographic camera over the area from its position, two orthographicSize units high and wide.
	public class Camera : Behaviour
	{
		public float orthographicSize = 1f;
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			return new Vector3(d.x / (2 * orthographicSize) + 0.5f, d.y / (2 * orthographicSize) + 0.5f, d.z);
		}
	}
}
