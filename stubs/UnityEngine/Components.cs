// Stand-in for the Unity engine's components and assets (camera, sprites, text, audio, physics):
// they keep their state; nothing is drawn, played or simulated.
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Unity applies an added force at the next physics step using Time.fixedDeltaTime. This stub
	/// changes the velocity at once, with a fixed 0.02 s step.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		/// <summary>The first camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go ? go.GetComponent<Camera>() : null;
			}
		}
		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			float unit = orthographicSize * 2f / Screen.height;
			return new Vector3(transform.position.x + (point.x - Screen.width / 2f) * unit, transform.position.y + (point.y - Screen.height / 2f) * unit, transform.position.z + point.z);
		}
	}

	public class Texture2D : Object
	{
		public int width, height;
		public TextureWrapMode wrapMode;
		public FilterMode filterMode;
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Bounds bounds;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			// This stub ignores the pivot and the rect's position and always centres the bounds on
			// zero. Unity places the bounds by the pivot.
			return new Sprite { texture = texture, bounds = new Bounds(new Vector3(0f, 0f, 0f), new Vector3(rect.width / 100f, rect.height / 100f, 0f)) };
		}
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public float pitch = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip shot) { }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		/// <summary>An impulse changes the velocity by force/mass; a force acts for one physics step.</summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			const float step = 0.02f;
			if (mode == ForceMode.Impulse) velocity += force / mass;
			else if (mode == ForceMode.VelocityChange) velocity += force;
			else if (mode == ForceMode.Force) velocity += force / mass * step;
			else velocity += force * step;
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public Collider collider;
		public Collision(Collider collider)
		{
			this.collider = collider;
		}
	}
}
