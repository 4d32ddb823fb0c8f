// Stand-in for the Unity 4 engine (UnityEngine): components that only hold state for the host
// to show (sound, animation, rendering, physics, text), and the assets they refer to.
using System.Collections.Generic;

namespace UnityEngine {

	public class Material : Object {
		public Color color = Color.white;
	}

	public class Texture : Object {
	}

	public class AudioClip : Object {
	}

	public class Renderer : Component {
		public Material material;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		// Host side: how often a sound was played, and the last one.
		public int plays;
		public string played;

		public void Play () {
			PlayOneShot(clip);
		}

		public void PlayOneShot (AudioClip clip, float volumeScale = 1f) {
			plays++;
			played = clip ? clip.name : null;
		}
	}

	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

	public class AnimationState {
		public string name;
		public int layer;
		public WrapMode wrapMode;
		public float weight = 1f;
		public float speed = 1f;
	}

	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		// Host side: the clip last played, cross-faded or blended in.
		public string playing;

		public AnimationState this[string name] {
			get {
				if (!states.ContainsKey(name)) {
					states[name] = new AnimationState { name = name };
				}
				return states[name];
			}
		}

		public bool Play (string animation) {
			playing = this[animation].name;
			return true;
		}

		public void CrossFade (string animation, float fadeLength = 0.3f) {
			Play(animation);
		}

		public void Blend (string animation, float targetWeight = 1f, float fadeLength = 0.3f) {
			Play(animation);
		}
	}

	public class Collider : Behaviour {
		public bool isTrigger;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class CharacterController : Collider {
		public Vector3 velocity;

		public bool SimpleMove (Vector3 speed) {
			transform.position += speed * Time.deltaTime;
			velocity = speed;
			return true;
		}
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class GUITexture : Behaviour {
		public Texture texture;
	}

	public class GUIText : Behaviour {
		public string text = "";
		public int fontSize;
	}
}
