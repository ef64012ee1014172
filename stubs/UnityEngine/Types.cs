// Stand-in for the Unity engine's value types and the components that src/ touches. There is no
// renderer, audio device or physics engine: these hold the data the scripts set, and the host
// sends the physics messages itself.
namespace UnityEngine
{
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	// Holds Euler angles: nothing here rotates.
	public record struct Quaternion(float x, float y, float z)
	{
		public static Quaternion Euler(float x, float y, float z) => new Quaternion(x, y, z);
	}

	public record struct Color32(byte r, byte g, byte b, byte a);

	public static class Mathf
	{
		public static float Sin(float f) => (float)System.Math.Sin(f);

		public static float Lerp(float a, float b, float t) => a + (b - a) * System.Math.Clamp(t, 0f, 1f);
	}

	public class Camera : Behaviour
	{
		public float orthographicSize;
		public Color32 backgroundColor;

		// The first active camera of the scene.
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Engine.All())
					if (g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled)
						return c;
				return null;
			}
		}
	}

	public class AudioClip : Object { }

	public class Sprite : Object { }

	public class Texture2D : Object { }

	// No device: it keeps the clip, the volume and whether it plays.
	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	// Nothing is drawn: Play has nothing to show.
	public class ParticleSystem : Component
	{
		public void Play() { }
	}

	public class Animator : Behaviour { }

	public class Rigidbody2D : Component
	{
		public float gravityScale = 1f;
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D { }

	public class Collision2D
	{
		public GameObject gameObject { get; set; }
	}
}
