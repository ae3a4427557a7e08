// Stand-in for the Unity engine: the components the game's scripts use (animation, sound, rendering, GUI textures, colliders).
using System;

namespace UnityEngine {

	// Keeps the name of the clip that plays; there is no animation data.
	public sealed class Animation : Behaviour {
		public string playingClip;

		/// <summary>
		/// Stays true once any clip has played, since nothing clears playingClip; in Unity it turns
		/// false when the clip ends.
		/// </summary>
		public bool isPlaying { get { return playingClip != null; } }

		public bool Play (string animation) { return Play (animation, PlayMode.StopSameLayer); }

		public bool Play (string animation, PlayMode mode) {
			playingClip = animation;
			return true;
		}

		public void CrossFade (string animation, float fadeLength, PlayMode mode) { playingClip = animation; }

		public bool IsPlaying (string name) { return playingClip == name; }
	}

	public sealed class AudioClip : Object {
		public AudioClip (string name) {
			this.name = name;
		}
	}

	// No sound device: playing a clip writes its name to the log.
	public sealed class AudioSource : Behaviour {
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			Debug.Log ("PlayClipAtPoint " + (clip ? clip.name : "null"));
		}
	}

	public class Texture : Object {
		public int width, height;
	}

	public sealed class Texture2D : Texture {
		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public sealed class Material {
		public Texture mainTexture;
	}

	public sealed class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material ();
	}

	public sealed class GUITexture : Behaviour {
		public Texture texture;
		public Rect pixelInset;

		public bool HitTest (Vector3 screenPosition) {
			float left = pixelInset.x + transform.position.x * Screen.width;
			float bottom = pixelInset.y + transform.position.y * Screen.height;
			return screenPosition.x >= left && screenPosition.x <= left + pixelInset.width && screenPosition.y >= bottom && screenPosition.y <= bottom + pixelInset.height;
		}
	}

	// A box of size on the transform's position, scaled by its localScale.
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = new Vector3 (1, 1, 1);

		internal Vector3 Half (out Vector3 max) {
			Vector3 at = transform.position, s = transform.localScale;
			Vector3 half = new Vector3 (Math.Abs (size.x * s.x), Math.Abs (size.y * s.y), Math.Abs (size.z * s.z)) * 0.5f;
			max = at + half;
			return at - half;
		}

		internal bool Solid (GameObject except) {
			return this && enabled && !isTrigger && gameObject.active && gameObject != except && destroyAt == double.MaxValue && gameObject.destroyAt == double.MaxValue;
		}
	}

	public sealed class Rigidbody : Component {
		public float mass = 1f;
	}

	public sealed class Collision {
		public GameObject gameObject;
	}

	public sealed class ControllerColliderHit {
		public GameObject gameObject;
	}

	// A 1 x 2 x 1 box that moves, comes to rest on what it falls onto and tells its object of what it touches.
	public sealed class CharacterController : Collider {
		const float skin = 0.0001f;
		bool grounded;

		public CharacterController () {
			size = new Vector3 (1, 2, 1);
		}

		public bool isGrounded { get { return grounded; } }

		/// <summary>
		/// Only a downward move onto a top face is corrected; sideways and upward moves pass
		/// through other colliders and nothing is returned, whereas Unity's Move stops the
		/// controller at colliders and returns CollisionFlags.
		/// </summary>
		public void Move (Vector3 motion) {
			Vector3 max;
			float bottomBefore = Half (out max).y;
			transform.position += motion;
			grounded = false;
			foreach (Collider other in Engine.Colliders ()) {
				if (!other.Solid (gameObject)) {
					continue;
				}
				Vector3 mine = Half (out max), otherMax, otherMin = other.Half (out otherMax);
				if (mine.x >= otherMax.x - skin || max.x <= otherMin.x + skin || mine.z >= otherMax.z - skin || max.z <= otherMin.z + skin) {
					continue;
				}
				bool rests = motion.y < 0 && bottomBefore >= otherMax.y - skin && mine.y < otherMax.y;
				if (rests) {
					transform.position += new Vector3 (0, otherMax.y - mine.y, 0);
					mine.y = otherMax.y;
				}
				if (Math.Abs (mine.y - otherMax.y) <= 0.08f) {
					grounded = true;
				}
				bool touches = motion.magnitude > 0 && mine.y < otherMax.y - skin && max.y > otherMin.y + skin;
				if (rests || touches) {
					Engine.SendMessage (gameObject, "OnControllerColliderHit", new ControllerColliderHit { gameObject = other.gameObject });
				}
			}
		}
	}
}
