// Stand-in for the Unity engine's plain parts (no renderer, no sound device): Animator keeps its
// values, AudioClip is a name only (missing art is a blank placeholder), and the attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Animator : Behaviour {
		Dictionary<string, object> values = new Dictionary<string, object>();

		public void Play(string stateName, int layer = -1, float normalizedTime = 0) { }
		public void SetFloat(string name, float value, float dampTime, float deltaTime) => values[name] = value;
		public void SetBool(string name, bool value) => values[name] = value;
		public bool GetBool(string name) => values.TryGetValue(name, out object v) && (bool)v;

		internal override Component Copy() {
			var copy = (Animator)base.Copy();
			copy.values = new Dictionary<string, object>(values);
			return copy;
		}
	}

	public class AudioClip : Object {
		public AudioClip(string name) => this.name = name;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool mute;
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public class Renderer : Behaviour { }

	public class MeshRenderer : Renderer {
		Material own;
		/// <summary>Each renderer gets its own copy.</summary>
		public Material material {
			get => own ??= new Material();
			set => own = value;
		}

		internal override Component Copy() {
			var copy = (MeshRenderer)base.Copy();
			copy.own = null;
			return copy;
		}
	}

	public class Material : Object {
		public Vector2 mainTextureScale = new Vector2(1, 1);
	}

	public class Light : Behaviour { }

	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) { }
	}

	public class RangeAttribute : Attribute {
		public RangeAttribute(float min, float max) { }
	}

	public class RequireComponentAttribute : Attribute {
		public RequireComponentAttribute(Type type) { }
	}
}

namespace UnityEngine.UI { }
