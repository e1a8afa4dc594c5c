// Stand-in for the Unity engine, not the engine: the parts the scripts use, with no physics, sound or picture behind them.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public enum ForceMode2D { Impulse }

	/// <summary>Keeps velocity and gravityScale as set; no gravity or motion is simulated.</summary>
	public class Rigidbody2D : Component {

		public Vector2 velocity;
		public float gravityScale = 1;

		/// <summary>An impulse adds force / mass to velocity, with mass 1.</summary>
		public void AddForce (Vector2 force, ForceMode2D mode) {
			velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
		}
	}

	/// <summary>A box of size around its object's position, for trigger contacts.</summary>
	public class Collider2D : Behaviour {
		public Vector2 size = new Vector2(1, 1);
	}

	public class Animator : Behaviour {

		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public RuntimeAnimatorController runtimeAnimatorController;

		public void SetBool (string name, bool value) { bools[name] = value; }

		public bool GetBool (string name) { return bools.TryGetValue(name, out bool value) && value; }
	}

	public class AudioSource : Behaviour {

		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class SpriteRenderer : Component {
		public Color color = new Color(1, 1, 1, 1);
		public Sprite sprite;
	}

	public class RuntimeAnimatorController : Object { }
	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Texture : Object { }

	public class MovieTexture : Texture {

		public AudioClip audioClip = new AudioClip();
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {

		public Type type;

		public RequireComponent (Type type) { this.type = type; }
	}
}

namespace UnityEngine.UI {

	public class RawImage : Behaviour {
		public Texture texture;
	}
}
