// Stand-in for the Unity engine: objects, game objects, components and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;
		internal double destroyAt = double.MaxValue;

		// As in Unity, a destroyed object compares equal to null and reads as false.
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }

		public static bool operator == (Object a, Object b) {
			bool aliveA = a, aliveB = b;
			return aliveA && aliveB ? ReferenceEquals (a, b) : aliveA == aliveB;
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static void Destroy (Object obj) { Destroy (obj, 0f); }

		public static void Destroy (Object obj, float t) {
			if (!obj) {
				return;
			}
			obj.destroyAt = Math.Min (obj.destroyAt, Engine.time + t);
			Engine.doomed.Add (obj);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject (original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target is Component ? ((Component)target).gameObject : (GameObject)target;
			go.kept = true;
		}

		public static Object FindObjectOfType (Type type) {
			foreach (GameObject go in Engine.objects) {
				if (go && go.active) {
					foreach (Component c in go.components) {
						if (c && type.IsInstanceOfType (c)) {
							return c;
						}
					}
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		bool activeSelf = true;
		public readonly Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool active {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.active); }
			set { activeSelf = value; }
		}

		public void SetActive (bool value) { activeSelf = value; }

		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }

		public T AddComponent<T> () where T : Component, new() { return (T)AddComponent (typeof(T)); }

		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			c.name = name;
			components.Add (c);
			if (c is MonoBehaviour) {
				Engine.behaviours.Add ((MonoBehaviour)c);
				if (active) {
					Engine.Call (c, "Awake");
				}
			}
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) {
				if (c is T && c) {
					return (T)c;
				}
			}
			return null;
		}

		public static GameObject Find (string name) {
			foreach (GameObject go in Engine.objects) {
				if (go && go.active && go.name == name) {
					return go;
				}
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Animation animation { get { return gameObject.animation; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) { Engine.StartCoroutine (this, routine); }

		public void StartCoroutine (string methodName) {
			Engine.StartCoroutine (this, (IEnumerator)Engine.Method (GetType (), methodName).Invoke (this, null));
		}
	}

	// Positions are world positions; moving a transform moves its children with it.
	public sealed class Transform : Component, IEnumerable {
		Vector3 pos;
		Vector3 euler;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 position {
			get { return pos; }
			set {
				Vector3 delta = value - pos;
				pos = value;
				foreach (Transform child in children) {
					child.position += delta;
				}
			}
		}

		public Quaternion rotation {
			get { return Quaternion.Euler (euler); }
			set { euler = value.eulerAngles; }
		}

		public Vector3 eulerAngles {
			get { return euler; }
			set { euler = Quaternion.Euler (value).eulerAngles; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
			}
		}

		public void Translate (Vector3 translation) { position += rotation * translation; }

		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z)); }

		public void Rotate (float xAngle, float yAngle, float zAngle, Space relativeTo) {
			eulerAngles = euler + new Vector3 (xAngle, yAngle, zAngle);
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			position = point + Quaternion.AngleAxis (angle, axis) * (position - point);
			eulerAngles = euler + axis * angle;
		}

		public void DetachChildren () {
			foreach (Transform child in children.ToArray ()) {
				child.parent = null;
			}
		}

		public IEnumerator GetEnumerator () { return children.ToArray ().GetEnumerator (); }
	}
}
