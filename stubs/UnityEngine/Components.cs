// Stand-in for the Unity engine's built-in components: camera, rendering, sound, physics and GUI types. Nothing is drawn or heard.
using System;

namespace UnityEngine {

	// Orthographic: pixels (origin bottom-left) map to world x and y around the camera.
	public class Camera : Behaviour {
		public float orthographicSize = 5f;

		public static Camera main {
			get {
				GameObject tagged = GameObject.FindGameObjectWithTag("MainCamera");
				return tagged == null ? null : tagged.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			Vector3 center = transform.position;
			float halfHeight = orthographicSize;
			float halfWidth = halfHeight * Screen.width / Screen.height;
			return new Vector3(
				center.x + (position.x / Screen.width * 2f - 1f) * halfWidth,
				center.y + (position.y / Screen.height * 2f - 1f) * halfHeight,
				center.z + position.z);
		}
	}

	public class Sprite : Object {
	}

	public class Material : Object {
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		Material ownMaterial;
		public string sortingLayerName;
		public int sortingOrder;

		public Material material {
			get {
				if (ownMaterial == null)
					ownMaterial = new Material();
				return ownMaterial;
			}
		}
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class ParticleSystemRenderer : Renderer {
	}

	public class ParticleSystem : Component {
		public float startSize = 1f;
	}

	public class Animator : Behaviour {
	}

	// A silent clip: only its length is kept.
	public class AudioClip : Object {
		public float length;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) {
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	// No sound device: Play and Stop only record whether it plays.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public enum RigidbodyConstraints2D {
		None,
		FreezeRotation
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public RigidbodyConstraints2D constraints;
		public float mass = 1f;
		public float angularDrag;
		public float gravityScale = 1f;
	}

	public class Collider2D : Behaviour {
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1f, 1f);
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public enum TextAnchor {
		UpperLeft
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}
}
