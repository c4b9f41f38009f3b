// Stand-in for the Unity engine (not rebuilt): objects, components, the transform tree, cameras and
// blank placeholder assets. Headless; nothing is rendered.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// Like Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed;
			bool bn = (object)b == null || b.destroyed;
			if (an || bn)
				return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, and any other object fails the cast, while
			// Unity also accepts a component and copies its whole GameObject.
			GameObject copy = ((GameObject)original).Clone(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Marks the tree destroyed at once, while Unity holds back destruction until after the
		/// current Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
				go.DestroyTree();
			else if ((object)obj != null)
				obj.destroyed = true;
		}

		public static void DestroyImmediate(Object obj) { Destroy(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go == null && obj is Component)
				go = ((Component)obj).gameObject;
			go.keepOnLoad = true;
		}

		/// <summary>
		/// Only components of live GameObjects are searched, so GameObjects themselves are never
		/// returned, unlike Unity, where asking for GameObject finds them.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in GameObject.live)
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c) && !c.destroyed)
						found.Add(c);
			return found.ToArray();
		}

		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public class GameObject : Object
	{
		internal static List<GameObject> live = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		internal bool isAsset;
		public Transform transform;

		public GameObject() : this("GameObject") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			live.Add(this);
		}

		public Component AddComponent(Type type)
		{
			// Awake is not run here but on the next Engine.Frame, while Unity runs it inside
			// AddComponent.
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					return c as T;
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : class
		{
			if (destroyed)
				return;
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					found.Add(c as T);
			foreach (Transform child in transform.children)
				child.gameObject.Collect(found);
		}

		// A prefab asset: kept out of the scene, so only its copies are updated.
		public void MakeAsset()
		{
			isAsset = true;
			live.Remove(this);
			foreach (Transform child in transform.children)
				child.gameObject.MakeAsset();
		}

		internal GameObject Clone(Dictionary<object, object> map)
		{
			bool top = map == null;
			if (top)
				map = new Dictionary<object, object>();
			GameObject copy = new GameObject(name + (top ? "(Clone)" : ""));
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				if (c is Transform || c.destroyed)
					continue;
				// Copies every field shallowly, private and unserialised ones too, which Unity's
				// Instantiate leaves at their defaults; lists and arrays stay shared with the
				// original.
				Component cc = c.Copy();
				cc.gameObject = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in transform.children.ToArray())
			{
				GameObject cg = child.gameObject.Clone(map);
				cg.transform.SetParentLocal(copy.transform);
			}
			if (top)
			{
				// References inside the copied tree point at the copies, as Unity's Instantiate does.
				foreach (object o in map.Values)
				{
					Component c = o as Component;
					if (c == null || c is Transform)
						continue;
					for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							object v = f.GetValue(c);
							if (v != null && !(f.Name == "gameObject") && map.ContainsKey(v))
								f.SetValue(c, map[v]);
						}
				}
			}
			return copy;
		}

		internal void DestroyTree()
		{
			if (destroyed)
				return;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.DestroyTree();
			destroyed = true;
			foreach (Component c in components)
				c.destroyed = true;
			if (transform.parent != null)
				transform.parent.children.Remove(transform);
			live.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		public T GetComponentInChildren<T>() where T : class
		{
			T[] all = gameObject.GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }

		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// The world pose is kept, as Unity's parent setter does.
				Vector3 p = position;
				Quaternion r = rotation;
				SetParentLocal(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParentLocal(Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null)
				value.children.Add(this);
		}

		public Vector3 position
		{
			// Parent scale is not applied, unlike Unity, where a scaled parent stretches its
			// children's world positions.
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public void Translate(Vector3 v) { position = position + rotation * v; }

		public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }

		public void LookAt(Vector3 target) { rotation = Quaternion.LookRotation(target - position, Vector3.up); }

		internal override Component Copy()
		{
			Transform t = (Transform)base.Copy();
			t.children = new List<Transform>();
			return t;
		}
	}

	public class Camera : Behaviour
	{
		public RenderTexture targetTexture;

		public static Camera[] allCameras
		{
			get
			{
				List<Camera> cams = new List<Camera>();
				foreach (Object o in FindObjectsOfType(typeof(Camera)))
					if (((Camera)o).enabled)
						cams.Add((Camera)o);
				return cams.ToArray();
			}
		}

		// No renderer is rebuilt: a world point passes through as a screen point.
		public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }

	// Blank placeholder art.
	public class Texture : Object
	{
		public int width = 64, height = 64;

		public Texture() { }
		public Texture(string name, int width, int height) { this.name = name; this.width = width; this.height = height; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name, int width, int height) : base(name, width, height) { }
	}

	public class RenderTexture : Texture { }

	public class Font : Object { }
}

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	// No sound device: a sound played is printed.
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Engine.Print("Sound " + clip.name); }
	}
}
