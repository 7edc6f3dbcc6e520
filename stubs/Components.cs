// Stand-in for the game engine's built-in components (UnityEngine, UnityEngine.UI): UI widgets, renderers,
// cameras, the animator, and the physics bodies and colliders. Nothing is drawn or simulated; the values the
// scripts set and read are kept, and the animator reports its state changes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Font : Object { }
	public class Sprite : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class TextAsset : Object
	{
		public string text;
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		Material own;
		public bool enabled = true;
		/// <summary>Each renderer has its own material, made when first asked for.</summary>
		public Material material { get => own ??= new Material(); set => own = value; }
		internal void OwnMaterial() => own = own == null ? null : new Material { mainTexture = own.mainTexture, color = own.color };
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
	}

	public enum TextAnchor { MiddleLeft, MiddleCenter, MiddleRight }

	public struct AnimatorStateInfo
	{
		readonly string state;
		internal AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) => state != null && state == name;
	}

	/// <summary>Play sets the current state at once (no transitions run, so the next state has no name).</summary>
	public class Animator : Behaviour
	{
		string state;
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void Play(string stateName) => Play(stateName, -1);
		public void Play(string stateName, int layer)
		{
			if (state == stateName) return;
			state = stateName;
			Engine.Print("[anim] " + name + ": " + stateName);
		}
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo(state);
		public AnimatorStateInfo GetNextAnimatorStateInfo(int layer) => new AnimatorStateInfo(null);
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
		internal void Reset()
		{
			bools = new Dictionary<string, bool>(bools);
		}
	}

	public class PhysicMaterial : Object
	{
		public float bounciness, dynamicFriction = 0.6f, staticFriction = 0.6f;
	}

	public class Collider : Component
	{
		PhysicMaterial own;
		public bool isTrigger;
		/// <summary>Each collider has its own material, so changing it changes no other collider.</summary>
		public PhysicMaterial material { get => own ??= new PhysicMaterial(); set => own = value; }
		internal void OwnMaterial() => own = own == null ? null : new PhysicMaterial { bounciness = own.bounciness, dynamicFriction = own.dynamicFriction, staticFriction = own.staticFriction };
	}
	public class BoxCollider : Collider { }
	public class SphereCollider : Collider { }
	public class MeshCollider : Collider { }

	/// <summary>No physics step runs: AddForce changes the velocity as one 0.02 s step of that force would.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		internal Vector3 angularVelocity;
		public float drag, mass = 1f;
		public bool isKinematic, useGravity = true;
		public void AddForce(Vector3 force) => velocity += force / mass * Engine.FrameTime;
		public void AddRelativeTorque(Vector3 torque) => angularVelocity += transform.rotation * torque / mass * Engine.FrameTime;
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => color.a = alpha;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Text : Graphic
	{
		public string text = "";
		public Font font;
		public int fontSize = 14;
		public TextAnchor alignment;
	}

	public class Slider : Behaviour
	{
		float current;
		public float minValue, maxValue = 1f;
		/// <summary>Kept within minValue and maxValue, as the engine's slider does.</summary>
		public float value { get => current; set => current = Math.Clamp(value, minValue, Math.Max(minValue, maxValue)); }
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}
}
