// Stand-in for the Unity engine (not the engine, not a renderer, not a physics engine): the
// components that the game's scripts use, each keeping its plain state.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	/// <summary>A box of the given size around its object's position.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f;

		/// <summary>Moves along the ground by speed × deltaTime.</summary>
		public bool SimpleMove(Vector3 speed)
		{
			if (enabled)
				transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
			return true;
		}
	}

	/// <summary>Forces change a velocity; the host moves the object by it every frame.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		/// <summary>A force on a mass of 1 for one frame.</summary>
		public void AddForce(Vector3 force) { velocity += force * Time.deltaTime; }

		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }

		public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force); }
	}

	/// <summary>Parameters are kept and read back. With no controller asset here, the state is set with
	/// Play; its normalized time runs 1.0 a second from then.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		string state = string.Empty;
		float stateStart;

		public void Play(string stateName)
		{
			state = stateName;
			stateStart = Time.time;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(state, Time.time - stateStart);
		}

		T Get<T>(string name)
		{
			object v;
			return parameters.TryGetValue(name, out v) ? (T)v : default(T);
		}

		public bool GetBool(string name) { return Get<bool>(name); }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public int GetInteger(string name) { return Get<int>(name); }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public float GetFloat(string name) { return Get<float>(name); }
		public void SetFloat(string name, float value) { parameters[name] = value; }

		/// <summary>Moves the value toward the target, reaching it after dampTime.</summary>
		public void SetFloat(string name, float value, float dampTime, float deltaTime)
		{
			float current = GetFloat(name);
			SetFloat(name, dampTime <= 0 ? value : current + (value - current) * Mathf.Clamp(deltaTime / dampTime, 0, 1));
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		public readonly float normalizedTime;

		internal AnimatorStateInfo(string state, float normalizedTime)
		{
			this.state = state;
			this.normalizedTime = normalizedTime;
		}

		/// <summary>"Base.x" is state x of the base layer.</summary>
		public bool IsName(string name) { return state != string.Empty && (name == state || name == "Base." + state); }
	}

	/// <summary>Plays for its duration, then stops.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 1;
		float playedAt = float.NegativeInfinity;

		public void Play() { playedAt = Time.time; }

		public bool isPlaying { get { return Time.time - playedAt < duration; } }

		public bool isStopped { get { return !isPlaying; } }
	}

	/// <summary>Plays for the clip's length, then stops.</summary>
	public class AudioSource : Behaviour
	{
		public float length = 1;
		float playedAt = float.NegativeInfinity;

		public void Play() { playedAt = Time.time; }

		public bool isPlaying { get { return Time.time - playedAt < length; } }
	}

	/// <summary>A pinhole camera along its forward axis; screen points are pixels from the bottom left.</summary>
	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public float nearClipPlane = 0.3f;
		public float fieldOfView = 60;

		/// <summary>The enabled camera of the object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		Vector3 Direction(Vector3 screen)
		{
			float scale = (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) / (Screen.height / 2f);
			Vector3 local = new Vector3((screen.x - Screen.width / 2f) * scale, (screen.y - Screen.height / 2f) * scale, 1);
			return transform.TransformDirection(local);
		}

		public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, Direction(position)); }

		/// <summary>The point at depth z in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + Direction(position) * position.z; }
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}
}
