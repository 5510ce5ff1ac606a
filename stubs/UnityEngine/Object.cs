// Stand-in for the Unity engine's object model: objects, game objects, components and behaviours,
// with the lifecycle the scripts rely on (Awake, Start, Update, Invoke, OnDestroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		// A destroyed object equals null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		/// <summary>
		/// A destroyed object doesn't Equals null here, because only references are compared,
		/// unlike Unity, whose Equals treats it as null the way == does.
		/// </summary>
		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static void Destroy(Object obj)
		{
			if (obj != null)
				Engine.pendingDestroy.Add(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj == null)
				return;
			if (obj is GameObject go)
			{
				go.destroyed = true;
				go.transform.parent = null;
				go.DestroyTree();
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
				c.Destroyed();
			}
			obj.destroyed = true;
		}

		/// <summary>
		/// Does nothing in this stub; in Unity it keeps the object alive when a new scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
		}

		// Copies the whole tree; fields that point inside it are pointed at the copies.
		public static GameObject Instantiate(GameObject original)
		{
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = original.CloneTree(map);
			copy.name = original.name + "(Clone)";
			foreach (Object o in map.Values.ToList())
			{
				if (o is Component c && !(c is Transform))
					Remap(c, map);
			}
			copy.Refresh();
			return copy;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			object CopyOf(object v) => v != null && map.TryGetValue((Object)v, out Object copy) ? copy : v;
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (typeof(Object).IsAssignableFrom(f.FieldType))
					{
						f.SetValue(c, CopyOf(f.GetValue(c)));
					}
					else if (f.FieldType.IsArray && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()) && f.GetValue(c) != null)
					{
						Array array = (Array)((Array)f.GetValue(c)).Clone();
						for (int i = 0; i < array.Length; i++)
							array.SetValue(CopyOf(array.GetValue(i)), i);
						f.SetValue(c, array);
					}
				}
			}
		}

		// Active objects only, in creation order.
		public static T[] FindObjectsOfType<T>() where T : class
		{
			return Engine.objects.Where(go => go.activeInHierarchy)
				.SelectMany(go => go is T ? new[] { go as T } : go.components.OfType<T>()).ToArray();
		}

		public static T FindObjectOfType<T>() where T : class
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		bool active = true;
		internal readonly List<Component> components = new List<Component>();

		public Transform transform { get; private set; }

		/// <summary>
		/// The default name is "GameObject", where Unity's parameterless constructor names it "New
		/// Game Object".
		/// </summary>
		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only Awake is run here; Unity also calls OnEnable or OnDisable on the behaviours.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			Refresh();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			Refresh();
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : class
		{
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// Calls only parameterless methods, and a missing receiver is silently skipped, where
		/// Unity's default logs an error.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
				mb.Call(methodName);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return FindObjectsOfType<GameObject>().Where(go => go.tag == tag).ToArray();
		}

		void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		// Awake runs on each behaviour the first time its object is active in the hierarchy.
		internal void Refresh()
		{
			if (!activeInHierarchy)
				return;
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
			{
				if (!mb.awoken)
				{
					mb.awoken = true;
					mb.Call("Awake");
				}
			}
			foreach (Transform child in transform)
				child.gameObject.Refresh();
		}

		internal GameObject CloneTree(Dictionary<Object, Object> map)
		{
			// The copy stays inactive until its tree is whole, so no Awake runs half-built.
			GameObject copy = new GameObject(name) { tag = tag, active = false };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.localEulerAngles = transform.localEulerAngles;
			foreach (Component c in components)
			{
				if (c is Transform)
					continue;
				Component cc = c.Copy();
				copy.Attach(cc);
				map[c] = cc;
			}
			foreach (Transform child in transform)
				child.gameObject.CloneTree(map).transform.parent = copy.transform;
			copy.active = active;
			return copy;
		}

		internal void DestroyTree()
		{
			foreach (Transform child in transform)
				child.gameObject.DestroyTree();
			foreach (Component c in components)
				c.Destroyed();
			destroyed = true;
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public T GetComponent<T>() where T : class
		{
			return owner.GetComponent<T>();
		}

		internal Component Copy()
		{
			Component c = (Component)MemberwiseClone();
			if (c is MonoBehaviour mb)
				mb.awoken = mb.started = false;
			return c;
		}

		internal void Destroyed()
		{
			if (destroyed)
				return;
			if (this is MonoBehaviour mb && mb.awoken)
				mb.Call("OnDestroy");
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		// Fires after that much game time, even while the object is inactive.
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, due = Engine.now + time });
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		internal void Call(string method)
		{
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return parentTransform; }
			// The local position is kept, so the world position moves with the new parent, unlike
			// Unity's setter, which keeps the world position.
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				gameObject.Refresh();
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		// Rotation is left out: the scripts only read positions of unrotated objects.
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
		}

		public Vector3 lossyScale
		{
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// Matches only a direct child's exact name; Unity also follows a path with slashes.
		/// </summary>
		public Transform FindChild(string childName)
		{
			return children.Find(c => c.gameObject.name == childName);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}
	}
}
