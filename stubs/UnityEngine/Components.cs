// Stand-in for the Unity engine (not the real engine): the built-in components. Art and sound are
// blank placeholders with names; physics is plain boxes, triggers and rays; the camera is a pinhole.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		/// <summary>A blank placeholder material with a name.</summary>
		public Material(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// Length, channels, frequency and stream are ignored and the clip holds no samples, unlike
		/// Unity, which makes a clip of that length and format.
		/// </summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play()
		{
			// Only prints the clip's name; Unity plays the clip's audio.
			if (clip) Console.WriteLine("sound: " + clip.name);
		}
		public void Stop() { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			if (clip) Console.WriteLine("sound: " + clip.name);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class ParticleEmitter : Component { }

	public class GUIText : Behaviour
	{
		public string text = "";
		public Vector2 pixelOffset;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		/// <summary>Grey at half strength shows the texture as it is; brighter highlights it.</summary>
		public Color color = new Color(.5f, .5f, .5f, .5f);
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;
		public Rect rect = new Rect(0, 0, 1, 1);

		/// <summary>
		/// The Camera's enabled flag is not checked; Unity returns the first enabled camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go ? go.GetComponent<Camera>() : null;
			}
		}

		float Focal { get { return Screen.height / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }

		/// <summary>x and y in pixels from the bottom left, z the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float z = Math.Abs(l.z) < 1e-4f ? 1e-4f : l.z;
			return new Vector3(Screen.width / 2f + l.x / z * Focal, Screen.height / 2f + l.y / z * Focal, l.z);
		}

		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 d = new Vector3(s.x - Screen.width / 2f, s.y - Screen.height / 2f, Focal);
			Vector3 dir = (transform.rotation * d).normalized;
			return new Ray(transform.position + dir * nearClipPlane, dir);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>The world box: the size scaled by the object's scale, not turned with it.</summary>
		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 s = Vector3.Scale(size, transform.lossyScale);
			s = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
			Vector3 c = transform.TransformPoint(center);
			min = c - s;
			max = c + s;
		}

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r) return r;
				}
				return null;
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;
		public bool isKinematic;

		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			// The position is ignored, so no torque results, unlike Unity, where an off-centre
			// force also spins the body.
			if (!isKinematic) velocity += force / mass * Time.fixedDeltaTime;
		}
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float d) { return origin + direction * d; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		/// <summary>The nearest box the ray meets within distance; triggers are passed over.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float best = distance;
			bool found = false;
			foreach (Collider c in UnityPlayer.Colliders())
			{
				if (c.isTrigger) continue;
				c.Bounds(out Vector3 min, out Vector3 max);
				if (Slab(ray, min, max, out float d) && d <= best)
				{
					best = d;
					found = true;
					hitInfo = new RaycastHit { collider = c, point = ray.GetPoint(d) };
				}
			}
			return found;
		}

		static bool Slab(Ray r, Vector3 min, Vector3 max, out float enter)
		{
			// Since t0 starts at 0, a ray starting inside a box hits it at distance 0; Unity
			// raycasts don't report colliders that contain the ray's origin.
			float t0 = 0, t1 = float.MaxValue;
			float[] o = { r.origin.x, r.origin.y, r.origin.z }, d = { r.direction.x, r.direction.y, r.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			enter = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
				if (a > b) { float t = a; a = b; b = t; }
				t0 = Math.Max(t0, a);
				t1 = Math.Min(t1, b);
				if (t0 > t1) return false;
			}
			enter = t0;
			return true;
		}

		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Reset() { touching.Clear(); }

		/// <summary>One step: bodies move and fall, and each new overlap sends its enter message once.</summary>
		internal static void Step()
		{
			var colliders = new List<Collider>(UnityPlayer.Colliders());
			foreach (GameObject go in UnityPlayer.Live())
			{
				Rigidbody rb = go.GetComponent<Rigidbody>();
				if (rb == null || rb.isKinematic || !go.activeInHierarchy) continue;
				if (rb.useGravity) rb.velocity += gravity * Time.fixedDeltaTime;
				go.transform.position += rb.velocity * Time.fixedDeltaTime;
			}
			var now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in colliders)
			{
				Rigidbody ra = a.attachedRigidbody;
				if (ra == null) continue;
				a.Bounds(out Vector3 amin, out Vector3 amax);
				foreach (Collider b in colliders)
				{
					if (a == b || b.attachedRigidbody == ra) continue;
					if (b.attachedRigidbody != null && b.GetHashCode() < a.GetHashCode()) continue;
					b.Bounds(out Vector3 bmin, out Vector3 bmax);
					// Overlaps only send enter messages and bodies pass through each other; Unity
					// also sends stay and exit messages and separates solid bodies.
					if (amin.x > bmax.x || bmin.x > amax.x || amin.y > bmax.y || bmin.y > amax.y || amin.z > bmax.z || bmin.z > amax.z) continue;
					var pair = (a, b);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					if (a.isTrigger || b.isTrigger)
					{
						UnityPlayer.Send(a.gameObject, "OnTriggerEnter", new object[] { b }, false);
						UnityPlayer.Send(b.gameObject, "OnTriggerEnter", new object[] { a }, false);
					}
					else
					{
						UnityPlayer.Send(ra.gameObject, "OnCollisionEnter", new object[] { new Collision { collider = b } }, false);
						UnityPlayer.Send(b.gameObject, "OnCollisionEnter", new object[] { new Collision { collider = a } }, false);
					}
				}
			}
			touching = now;
		}
	}
}
