// Stand-in for the Unity engine's built-in components: renderers, GUI elements, sound, particles,
// the camera and its ray, 3D colliders, and the 2D bodies, colliders and joints.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;

		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public float pitch = 1f;
		public bool mute;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("sound: " + clip.name); }
	}

	public class ParticleSystem : Component
	{
		int lastFrame = -2;

		/// <summary>
		/// Printed when it starts; a Play in each following frame keeps it going.
		/// </summary>
		public bool isPlaying { get { return lastFrame >= Host.frame - 1; } }

		public void Play()
		{
			if (!isPlaying)
				Console.WriteLine("particles: " + gameObject.name);
			lastFrame = Host.frame;
		}
	}

	/// <summary>
	/// transform.position x,y is the centre in viewport units; it covers transform.localScale x,y.
	/// </summary>
	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 centre = transform.position, size = transform.localScale;
			return Mathf.Abs(screenPosition.x / Screen.width - centre.x) <= size.x / 2
				&& Mathf.Abs(screenPosition.y / Screen.height - centre.y) <= size.y / 2;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	/// <summary>
	/// The screen's height spans 10 world units centred on the camera's x,y; a ray points along +z.
	/// </summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject o in Host.objects)
					if (o && o.activeInHierarchy && o.GetComponent<Camera>() is Camera c && c.enabled)
						return c;
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 pixel)
		{
			float unit = 10f / Screen.height;
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + (pixel.x - Screen.width / 2f) * unit, p.y + (pixel.y - Screen.height / 2f) * unit, p.z));
		}
	}

	/// <summary>
	/// A 3D box of transform.localScale x,y around transform.position, for the camera's ray.
	/// </summary>
	public class Collider : Component
	{
		internal bool Holds(Vector3 point)
		{
			Vector3 p = transform.position, size = transform.localScale;
			return Mathf.Abs(point.x - p.x) <= size.x / 2 && Mathf.Abs(point.y - p.y) <= size.y / 2;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>
		/// Hits the collider that holds the ray's x,y, nearest the camera first.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			Collider nearest = Host.objects.Where(o => o && o.activeInHierarchy).Select(o => o.GetComponent<Collider>())
				.Where(c => c != null && c.Holds(ray.origin))
				.OrderBy(c => Mathf.Abs(c.transform.position.z - ray.origin.z)).FirstOrDefault();
			hit = new RaycastHit { transform = nearest == null ? null : nearest.transform };
			return nearest != null;
		}
	}

	public enum ForceMode2D { Force, Impulse }

	public enum RigidbodySleepMode2D { StartAwake, StartAsleep }

	public class Rigidbody2D : Component
	{
		public float mass = 1f;
		public Vector2 velocity;
		public float angularVelocity;
		public bool isKinematic;
		public bool fixedAngle;
		public float gravityScale = 1f;
		public RigidbodySleepMode2D sleepMode = RigidbodySleepMode2D.StartAwake;
		internal Vector2 force;
		internal float torque;

		public void AddForce(Vector2 f) { AddForce(f, ForceMode2D.Force); }

		public void AddForce(Vector2 f, ForceMode2D mode)
		{
			if (mode == ForceMode2D.Impulse)
				velocity = velocity + f / mass;
			else
				force = force + f;
		}

		public void AddTorque(float t) { torque += t; }

		/// <summary>
		/// Stops the body until something moves it again.
		/// </summary>
		public void Sleep()
		{
			velocity = new Vector2(0, 0);
			angularVelocity = 0;
		}
	}

	public class Collider2D : Component
	{
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class Joint2D : Component
	{
		public Rigidbody2D connectedBody;
		public bool enableCollision;
	}

	public class HingeJoint2D : Joint2D
	{
	}

	public struct JointTranslationLimits2D
	{
		public float min, max;
	}

	public class SliderJoint2D : Joint2D
	{
		public Vector2 connectedAnchor;
		public bool useLimits;
		public JointTranslationLimits2D limits;
	}

	public class SpringJoint2D : Joint2D
	{
		public Vector2 connectedAnchor;
		public float frequency;
	}

	public struct ContactPoint2D
	{
		public Vector2 point, normal;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public Collider2D collider;
		public Vector2 relativeVelocity;
		public ContactPoint2D[] contacts;
	}
}
