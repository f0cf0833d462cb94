// A stand-in for Unity: its value types and the components that the scripts use. There is no physics,
// renderer or audio: AddForce only changes a velocity, Play only records the sound. Not Unity's code.

using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public static readonly Vector3 right = new Vector3(1, 0, 0);

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Quaternion {
		public static readonly Quaternion identity = new Quaternion();
	}

	public static class Mathf {
		public static float Abs(float f) {
			return System.Math.Abs(f);
		}
	}

	public static class Random {
		// a fixed seed, so that runs repeat exactly
		static readonly System.Random random = new System.Random(0);

		public static int Range(int min, int max) {
			return max <= min ? min : random.Next(min, max);
		}
	}

	public class AudioSource : Component {
		public void Play() {
			Host.sounds.Add(gameObject.name);
		}
	}

	public class Material {
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Animator : Component {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) {
			bools[name] = value;
		}

		public bool GetBool(string name) {
			return bools.TryGetValue(name, out bool value) && value;
		}
	}

	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component {
		public Vector2 velocity;

		// As an impulse on a mass of 1: the force adds to the velocity. Nothing moves the body.
		public void AddForce(Vector2 force, ForceMode2D mode) {
			velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
		}
	}

	public class Collider2D : Component {
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size, offset;
	}

	public class Collision2D {
		public Collision2D(GameObject other) {
			gameObject = other;
		}

		public GameObject gameObject { get; }
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}

	public class Image : Component {
	}
}
