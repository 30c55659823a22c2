// Stand-in for the Unity engine: rendering, sound and animation as plain holders that draw and play nothing.
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture : Object {
	}

	public class AudioClip : Object {
	}

	public class Material : Object {
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Vector2 mainTextureOffset;
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { Texture t; textures.TryGetValue(propertyName, out t); return t; }
	}

	public class Renderer : Component {
		public Material[] materials = { new Material() };
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop, isPlaying;
		public float pitch = 1, volume = 1;
		public void Play() { isPlaying = true; }
	}

	public class AnimationState {
		public float speed = 1;
	}

	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		/// <summary>
		/// Play only records the name and returns true, while Unity returns false when the object
		/// has no clip of that name.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }
		public bool IsPlaying(string name) { return playing == name; }
		public AnimationState this[string name] {
			get {
				// A name with no clip gets a new state here, where Unity gives null.
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}
	}

	public class ParticleSystem : Component {
		public float emissionRate;
	}

	public class ParticleEmitter : Component {
		public Vector3 localVelocity;
	}

	public class Mesh : Object {
		public Vector3[] vertices = new Vector3[0];
		// Each instance's vertices, moved by its matrix, one after another.
		public void CombineMeshes(CombineInstance[] combine) {
			List<Vector3> all = new List<Vector3>();
			foreach (CombineInstance c in combine)
				if (c.mesh != null)
					foreach (Vector3 v in c.mesh.vertices) all.Add(c.transform.MultiplyPoint(v));
			vertices = all.ToArray();
		}
	}

	public struct CombineInstance {
		public Mesh mesh;
		public Matrix4x4 transform;
	}

	public class MeshFilter : Component {
		public Mesh sharedMesh;
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}
}
