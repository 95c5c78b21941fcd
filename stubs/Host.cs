// Stand-in for the Unity player's loop: the host's side of the engine stand-in. The example and the
// tests register scene builders, load scenes, run frames, set touches and axes, report contacts,
// and set the platform, network, screen and device values.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Prime31;

namespace UnityEngine
{
	public static class Host
	{
		internal class Scene
		{
			public string name;
			public Action build;
		}

		internal static List<Scene> scenes = new List<Scene>();
		internal static Scene pending;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static bool building, quit;
		internal static int frame, loadFrame;
		internal static int rotation = 1, orientation = 2;
		internal static float ydpi = 400;
		static Dictionary<GameObject, GameObject> held = new Dictionary<GameObject, GameObject>();

		/// <summary>
		/// The loaded scene's name.
		/// </summary>
		public static string SceneName { get; private set; }

		/// <summary>
		/// True once the game has called Application.Quit().
		/// </summary>
		public static bool Quit { get { return quit; } }

		/// <summary>
		/// The active objects of the loaded scene.
		/// </summary>
		public static IEnumerable<GameObject> Objects { get { return objects.Where(o => o && o.activeInHierarchy).ToList(); } }

		/// <summary>
		/// Registers the builder of the next scene index.
		/// </summary>
		public static void AddScene(string name, Action build) { scenes.Add(new Scene { name = name, build = build }); }

		/// <summary>
		/// An object outside the scene, for Instantiate.
		/// </summary>
		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			objects.Remove(prefab);
			return prefab;
		}

		public static void Load(int index) { LoadNow(scenes[index]); }
		public static void Load(string name) { LoadNow(scenes.First(s => s.name == name)); }

		static void LoadNow(Scene scene)
		{
			foreach (GameObject o in objects)
				o.destroyed = true;
			objects.Clear();
			doomed.Clear();
			held.Clear();
			pending = null;
			SceneName = scene.name;
			loadFrame = frame;
			Console.WriteLine("scene: " + scene.name);
			building = true;
			scene.build();
			building = false;
			foreach (GameObject o in objects.ToList())
				o.Wake();
		}

		/// <summary>
		/// One frame of 0.02 s: Start, FixedUpdate, the physics step, held contacts, Update,
		/// LateUpdate, OnGUI; then destroys, touch phases and a pending scene load.
		/// </summary>
		public static void Frame()
		{
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
			Broadcast("FixedUpdate");
			Step();
			foreach (KeyValuePair<GameObject, GameObject> contact in held.ToList())
				SendAll(contact.Key, "OnCollisionStay2D", Collision(contact.Value, new Vector2(0, 0), contact.Key));
			Broadcast("Update");
			Broadcast("LateUpdate");
			Broadcast("OnGUI");
			frame++;

			foreach (GameObject o in doomed.ToList())
				foreach (GameObject gone in objects.Where(x => Within(x.transform, o.transform)).ToList())
				{
					gone.destroyed = true;
					objects.Remove(gone);
				}
			doomed.Clear();

			Input.fingers.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < Input.fingers.Count; i++)
				Input.fingers[i] = new Touch { position = Input.fingers[i].position, phase = TouchPhase.Stationary };

			if (pending != null)
				LoadNow(pending);
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count && !quit; i++)
				Frame();
		}

		static bool Within(Transform t, Transform root) { return t != null && (t == root || Within(t.parent, root)); }

		static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o && o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>()
				.Where(b => b.enabled && b.awoken && b).ToList();
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b && b.enabled && b.gameObject.activeInHierarchy)
					Send(b, message);
		}

		/// <summary>
		/// The player is covered (true) or shown again (false): OnApplicationPause to every active script.
		/// </summary>
		internal static void Pause(bool paused)
		{
			foreach (MonoBehaviour b in Behaviours())
				Send(b, "OnApplicationPause", paused);
		}

		static void SendAll(GameObject target, string message, object argument)
		{
			if (target && target.activeInHierarchy)
				foreach (Component c in target.components.ToList())
					Send(c, message, argument);
		}

		/// <summary>
		/// Calls the component's method of that name, public or private, when it has one.
		/// </summary>
		internal static void Send(Component c, string message, object argument = null)
		{
			MethodInfo method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || method.GetParameters().Length != (argument == null ? 0 : 1))
				return;
			try
			{
				method.Invoke(c, argument == null ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		/// <summary>
		/// The physics step: forces and torques, joints sharing their bodies' mass-weighted mean
		/// velocity, then the moves.
		/// </summary>
		static void Step()
		{
			float dt = Time.deltaTime;
			List<Rigidbody2D> bodies = objects.Where(o => o && o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()).Where(r => r != null).ToList();
			foreach (Rigidbody2D r in bodies.Where(r => !r.isKinematic))
			{
				r.velocity = r.velocity + r.force / r.mass * dt;
				CircleCollider2D circle = r.GetComponent<CircleCollider2D>();
				float inertia = circle != null ? 0.5f * r.mass * circle.radius * circle.radius : r.mass;
				if (!r.fixedAngle)
					r.angularVelocity += r.torque / inertia * dt * Mathf.Rad2Deg;
			}
			foreach (Rigidbody2D r in bodies)
			{
				r.force = new Vector2(0, 0);
				r.torque = 0;
			}
			foreach (Joint2D joint in objects.Where(o => o && o.activeInHierarchy).SelectMany(o => o.components).OfType<Joint2D>())
			{
				Rigidbody2D a = joint.GetComponent<Rigidbody2D>(), b = joint.connectedBody;
				if (a == null || b == null || a.isKinematic || b.isKinematic)
					continue;
				Vector2 mean = (a.velocity * a.mass + b.velocity * b.mass) / (a.mass + b.mass);
				a.velocity = mean;
				b.velocity = mean;
			}
			List<Rigidbody2D> moving = bodies.Where(r => !r.isKinematic).OrderBy(r => r.transform.Depth).ToList();
			List<Vector3> targets = moving.Select(r => r.transform.position + (Vector3)(r.velocity * dt)).ToList();
			for (int i = 0; i < moving.Count; i++)
			{
				moving[i].transform.position = targets[i];
				if (!moving[i].fixedAngle)
					moving[i].transform.rotation = Quaternion.Euler(0, 0, moving[i].transform.rotation.eulerAngles.z + moving[i].angularVelocity * dt);
			}
		}

		static Collision2D Collision(GameObject other, Vector2 relativeVelocity, GameObject at)
		{
			return new Collision2D
			{
				gameObject = other,
				collider = other.GetComponent<Collider2D>(),
				relativeVelocity = relativeVelocity,
				contacts = new[] { new ContactPoint2D { point = at.transform.position, normal = new Vector2(0, 1) } }
			};
		}

		/// <summary>
		/// A collides with B at that relative velocity: each gets OnCollisionEnter2D.
		/// </summary>
		public static void Hit(GameObject a, GameObject b, Vector2 relativeVelocity)
		{
			SendAll(a, "OnCollisionEnter2D", Collision(b, relativeVelocity, a));
			SendAll(b, "OnCollisionEnter2D", Collision(a, relativeVelocity, a));
		}

		/// <summary>
		/// A enters B's trigger: each gets OnTriggerEnter2D with the other's collider.
		/// </summary>
		public static void Trigger(GameObject a, GameObject b)
		{
			SendAll(b, "OnTriggerEnter2D", a.GetComponent<Collider2D>());
			SendAll(a, "OnTriggerEnter2D", b.GetComponent<Collider2D>());
		}

		public static void Leave(GameObject a, GameObject b)
		{
			SendAll(b, "OnTriggerExit2D", a.GetComponent<Collider2D>());
			SendAll(a, "OnTriggerExit2D", b.GetComponent<Collider2D>());
		}

		/// <summary>
		/// A rests on the ground: OnCollisionStay2D every step, normal (0, 1), until Air(A).
		/// </summary>
		public static void Ground(GameObject a, GameObject ground) { held[a] = ground; }

		public static void Air(GameObject a)
		{
			if (held.TryGetValue(a, out GameObject ground))
			{
				held.Remove(a);
				SendAll(a, "OnCollisionExit2D", Collision(ground, new Vector2(0, 0), a));
			}
		}

		/// <summary>
		/// A finger comes down at pixel x,y.
		/// </summary>
		public static void Touch(float x, float y)
		{
			Input.fingers.Add(new Touch { position = new Vector2(x, y), phase = TouchPhase.Began });
		}

		/// <summary>
		/// The last finger moves to pixel x,y.
		/// </summary>
		public static void Move(float x, float y)
		{
			Touch t = Input.fingers.Last();
			Input.fingers[Input.fingers.Count - 1] = new Touch { position = new Vector2(x, y), deltaPosition = new Vector2(x, y) - t.position, phase = TouchPhase.Moved };
		}

		/// <summary>
		/// The last finger comes up.
		/// </summary>
		public static void Lift()
		{
			Touch t = Input.fingers.Last();
			t.phase = TouchPhase.Ended;
			Input.fingers[Input.fingers.Count - 1] = t;
		}

		public static void Axis(string name, float value) { Input.axes[name] = value; }

		public static void Online(bool online)
		{
			Application.internetReachability = online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		}

		public static void Platform(RuntimePlatform platform) { Application.platform = platform; }

		public static void Screen(int width, int height, float dpi)
		{
			UnityEngine.Screen.width = width;
			UnityEngine.Screen.height = height;
			UnityEngine.Screen.dpi = dpi;
		}

		/// <summary>
		/// The phone's display rotation (0 to 3), configuration orientation (1 portrait, 2
		/// landscape) and ydpi.
		/// </summary>
		public static void Device(int displayRotation, int configurationOrientation, float displayYdpi)
		{
			rotation = displayRotation;
			orientation = configurationOrientation;
			ydpi = displayYdpi;
		}

		/// <summary>
		/// A new run: no scenes, objects, input or saved values read yet, default device values.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject o in objects)
				o.destroyed = true;
			objects.Clear();
			doomed.Clear();
			held.Clear();
			scenes.Clear();
			pending = null;
			SceneName = null;
			frame = loadFrame = 0;
			quit = false;
			Input.fingers.Clear();
			Input.axes.Clear();
			Online(false);
			Platform(RuntimePlatform.Android);
			Screen(1920, 1080, 400);
			Device(1, 2, 400);
			PlayerPrefs.Forget();
			AdMobAndroid.Forget();
			ChartboostAndroid.Forget();
		}
	}
}
