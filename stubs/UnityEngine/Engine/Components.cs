// Stand-in for Unity's built-in components: Camera, Animation, AudioSource, ParticleSystem,
// NavMeshAgent, CharacterController, Rigidbody, colliders and Physics.Raycast, GUITexture,
// and the script attributes. Plain models of what the scripts rely on; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }

	public class Camera : Behaviour
	{
		public float fov = 60f, farClipPlane = 1000f, orthographicSize = 5f;
		public Rect rect = new Rect(0, 0, 1, 1);
		public static Camera main { get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go != null ? go.GetComponent<Camera>() : null; } }
		public static Camera mainCamera { get { return main; } }
		float Focal { get { return Screen.height * 0.5f / Mathf.Tan(fov * 0.5f * Mathf.Deg2Rad); } }
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 d = new Vector3(p.x - Screen.width * 0.5f, p.y - Screen.height * 0.5f, Focal);
			return new Ray(transform.position, transform.TransformDirection(d));
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = transform.InverseTransformDirection(p - transform.position);
			if (Mathf.Abs(l.z) < 1e-5f) l.z = 1e-5f;
			return new Vector3(Screen.width * 0.5f + l.x * Focal / l.z, Screen.height * 0.5f + l.y * Focal / l.z, l.z);
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode;
		public AnimationClip() { }
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float time, speed = 1f;
		public WrapMode wrapMode;
		public bool enabled;
		public int layer;
		public float length { get { return clip.length; } }
	}

	/// <summary>Plays named clips of set lengths: Loop keeps playing, Clamp/Once ends after its length.</summary>
	public class Animation : Behaviour, System.Collections.IEnumerable
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip;
		public WrapMode wrapMode;
		/// <summary>Instantiate's copy gets states of its own, as each clone has in Unity.</summary>
		internal void OwnStates()
		{
			Dictionary<string, AnimationState> own = new Dictionary<string, AnimationState>();
			foreach (AnimationState s in states.Values)
				own[s.name] = new AnimationState { name = s.name, clip = s.clip, time = s.time, speed = s.speed, wrapMode = s.wrapMode, enabled = s.enabled, layer = s.layer };
			states = own;
		}
		public AnimationState this[string name] { get { AnimationState s; states.TryGetValue(name, out s); return s; } }
		public void AddClip(AnimationClip c, string newName)
		{
			states[newName] = new AnimationState { name = newName, clip = c, wrapMode = c.wrapMode };
			if (clip == null) clip = c;
		}
		public System.Collections.IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }
		public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.enabled) return true; return false; } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name)
		{
			AnimationState s = this[name];
			if (s == null) return false;
			// Every other state stops whatever its layer, and time goes back to 0 even if this
			// clip was already playing; Unity's default Play stops only the same layer and doesn't
			// rewind a running clip.
			foreach (AnimationState o in states.Values) if (o != s) o.enabled = false;
			s.enabled = true; s.time = 0f;
			return true;
		}
		public void CrossFade(string name) { if (!IsPlaying(name)) Play(name); }
		/// <summary>
		/// fadeLength is ignored and the switch is instant, where Unity blends the two clips over
		/// that time.
		/// </summary>
		public void CrossFade(string name, float fadeLength) { CrossFade(name); }
		public void Stop() { foreach (AnimationState s in states.Values) { s.enabled = false; s.time = 0f; } }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0f; } }
		/// <summary>
		/// Does nothing here; Unity's Sample applies the current state's pose to the object.
		/// </summary>
		public void Sample() { }
		void Update()
		{
			foreach (AnimationState s in states.Values)
			{
				if (!s.enabled) continue;
				s.time += Time.deltaTime * s.speed;
				WrapMode w = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
				if (s.time >= s.length && w != WrapMode.Loop && w != WrapMode.PingPong && w != WrapMode.ClampForever)
				{
					s.enabled = false; s.time = s.length;
				}
			}
		}
	}

	public class AudioClip : Object
	{
		public float length = 1f;
		public AudioClip() { }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	/// <summary>Plays a clip for its length.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, time, minDistance = 1f, maxDistance = 500f;
		public AudioRolloffMode rolloffMode;
		public bool loop, playOnAwake = true;
		bool playing;
		public bool isPlaying { get { return playing; } }
		void Awake() { if (playOnAwake && clip != null) Play(); }
		public void Play() { playing = clip != null; time = 0f; }
		/// <summary>
		/// The delay is ignored and the clip starts at once; Unity waits that many samples.
		/// </summary>
		public void Play(ulong delay) { Play(); }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		void Update()
		{
			if (!playing) return;
			time += Time.deltaTime;
			if (time >= clip.length) { if (loop) time = 0f; else playing = false; }
		}
	}
	public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }

	public class ParticleSystem : Component
	{
		bool playing;
		public bool loop;
		public float duration = 1f;
		public bool isPlaying { get { return playing; } }
		/// <summary>
		/// The system never stops by itself, even without loop; Unity's non-looping system stops
		/// once its duration has passed.
		/// </summary>
		public void Play() { playing = true; }
		public void Play(bool withChildren) { playing = true; }
		public void Stop() { playing = false; }
		public void Stop(bool withChildren) { playing = false; }
	}

	/// <summary>Walks its object toward its destination at its speed, turning at its angularSpeed.</summary>
	public class NavMeshAgent : Behaviour
	{
		Vector3 target;
		bool hasTarget, stopped;
		public float speed = 3.5f, angularSpeed = 120f, acceleration = 8f, stoppingDistance, radius = 0.5f, height = 2f;
		public bool updateRotation = true;
		public Vector3 destination { get { return hasTarget ? target : transform.position; } set { SetDestination(value); } }
		public bool SetDestination(Vector3 t) { target = t; hasTarget = true; stopped = false; return true; }
		public void Stop() { stopped = true; }
		public void Stop(bool stopUpdates) { stopped = true; }
		public void Resume() { stopped = false; }
		static Vector3 Flat(Vector3 v) { return new Vector3(v.x, 0f, v.z); }
		/// <summary>
		/// No path is planned: the agent walks straight across x and z and ignores acceleration,
		/// where Unity follows the NavMesh around obstacles.
		/// </summary>
		void Update()
		{
			if (!hasTarget || stopped) return;
			Vector3 d = Flat(target) - Flat(transform.position);
			float step = speed * Time.deltaTime;
			if (d.magnitude <= stoppingDistance) return;
			if (updateRotation && d.sqrMagnitude > 1e-6f)
			{
				// Turns toward the path at most angularSpeed degrees a second (0 keeps the facing).
				Quaternion want = Quaternion.LookRotation(d);
				float angle = Quaternion.Angle(transform.rotation, want), turn = angularSpeed * Time.deltaTime;
				transform.rotation = angle <= turn ? want : Quaternion.Slerp(transform.rotation, want, turn / angle);
			}
			transform.position += d.magnitude <= step ? d : d.normalized * step;
		}
	}

	/// <summary>Moves its object; the ground is the height it first stood at.</summary>
	public class CharacterController : Collider
	{
		float? ground;
		public bool isGrounded { get { return ground.HasValue && transform.position.y <= ground.Value + 1e-3f; } }
		public void Move(Vector3 motion)
		{
			if (!ground.HasValue) ground = transform.position.y;
			Vector3 p = transform.position + motion;
			if (p.y < ground.Value) p.y = ground.Value;
			transform.position = p;
		}
	}

	/// <summary>AddForce moves the body; gravity pulls it down to the height it started at.</summary>
	public class Rigidbody : Component
	{
		float? ground;
		Vector3 velocity;
		/// <summary>A force over one physics step of a body of mass 1.</summary>
		public void AddForce(Vector3 f) { velocity += f * Time.fixedDeltaTime; }
		internal void Step(float dt)
		{
			if (!ground.HasValue) ground = transform.position.y;
			velocity += Physics.gravity * dt;
			Vector3 p = transform.position + velocity * dt;
			if (p.y < ground.Value) { p.y = ground.Value; velocity = Vector3.zero; }
			transform.position = p;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		internal virtual float Hit(Ray ray) { return -1f; }
	}
	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override float Hit(Ray ray)
		{
			Vector3 s = transform.lossyScale;
			float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			Vector3 oc = ray.origin - transform.TransformPoint(center);
			float b = Vector3.Dot(oc, ray.direction), c = oc.sqrMagnitude - r * r, disc = b * b - c;
			if (disc < 0f) return -1f;
			float t = -b - Mathf.Sqrt(disc);
			// A ray that starts inside the sphere hits at distance 0, and the box test below does
			// the same; Unity's Physics.Raycast doesn't report a collider that contains the ray's
			// origin.
			return t >= 0f ? t : (c <= 0f ? 0f : -1f);
		}
	}
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override float Hit(Ray ray)
		{
			Vector3 o = transform.InverseTransformPoint(ray.origin) - center;
			Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - center - o;
			float tmin = 0f, tmax = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float h = size[i] * 0.5f;
				if (Mathf.Abs(d[i]) < 1e-7f) { if (o[i] < -h || o[i] > h) return -1f; continue; }
				float t1 = (-h - o[i]) / d[i], t2 = (h - o[i]) / d[i];
				if (t1 > t2) { float k = t1; t1 = t2; t2 = k; }
				tmin = Mathf.Max(tmin, t1); tmax = Mathf.Min(tmax, t2);
				if (tmin > tmax) return -1f;
			}
			return Vector3.Distance(ray.origin, transform.TransformPoint(o + d * tmin + center));
		}
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.rigidbody : null; } }
	}

	/// <summary>Tests a ray against the colliders of active objects.</summary>
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		/// <summary>
		/// A mask of -1 tests every layer, including Ignore Raycast, which Unity's default mask
		/// leaves out.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity, -1); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray.origin, ray.direction, out hit, distance, -1); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask) { return Raycast(ray.origin, ray.direction, out hit, distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { RaycastHit h; return Raycast(origin, direction, out h, distance, -1); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { return Raycast(origin, direction, out hit, distance, -1); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit();
			Ray ray = new Ray(origin, direction);
			float best = distance;
			bool found = false;
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
			{
				Collider c = (Collider)o;
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t = c.Hit(ray);
				// The normal is the reversed ray direction, not the surface normal that Unity
				// reports.
				if (t >= 0f && t <= best) { best = t; found = true; hit.collider = c; hit.distance = t; hit.point = ray.GetPoint(t); hit.normal = -ray.direction; }
			}
			return found;
		}
	}

	public class GUITexture : Behaviour { }
}

namespace UnityEngine
{
	public class Material : Object { }
	public static class RenderSettings { public static Material skybox; }
}
