// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform): only
// what the game's scripts call. Engine.cs runs these objects frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable 660, 661
namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override string ToString() { return name; }

		/// <summary>
		/// Only a GameObject can be cloned here; a component throws on the cast, unlike Unity,
		/// which clones a component together with its object.
		/// </summary>
		public static Object Instantiate(Object original) { return ((GameObject)original).Clone(null); }

		/// <summary>
		/// Only GameObjects can be destroyed here; Unity also accepts a single component and
		/// removes just that component.
		/// </summary>
		public static void Destroy(Object obj) { Engine.doomed.Add((GameObject)obj); }

		public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).kept = true; }

		public static Object FindObjectOfType(Type type)
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		public readonly List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		internal bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		internal bool Kept { get { return kept || transform.parent != null && transform.parent.gameObject.Kept; } }

		// As in the engine, a destroyed object can no longer be used.
		public void SetActive(bool value)
		{
			if (destroyed)
				throw new InvalidOperationException(name + " was destroyed and cannot be set active");
			activeSelf = value;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }

		internal Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			Engine.Wake(component);
			return component;
		}

		public void BroadcastMessage(string method, object arg, SendMessageOptions options)
		{
			foreach (var component in components.ToList())
				Engine.Send(component, method, arg);
			foreach (var child in transform.children.ToList())
				child.gameObject.BroadcastMessage(method, arg, options);
		}

		// Active objects only; "Parent/Child" names a child by its path.
		public static GameObject Find(string name)
		{
			var path = name.Split('/');
			return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.Matches(path, path.Length - 1));
		}

		bool Matches(string[] path, int i)
		{
			return name == path[i] && (i == 0 || transform.parent != null && transform.parent.gameObject.Matches(path, i - 1));
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
		}

		internal GameObject Clone(Transform parent)
		{
			var copy = new GameObject(name + "(Clone)") { tag = tag, activeSelf = activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.rotation = transform.rotation;
			foreach (var component in components)
				copy.Add(component.Copy());
			foreach (var child in transform.children)
				child.gameObject.Clone(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		/// <summary>
		/// The options argument is ignored, so a message that no component handles passes silently,
		/// unlike Unity, which logs an error under RequireReceiver.
		/// </summary>
		public void SendMessage(string method, SendMessageOptions options)
		{
			foreach (var component in gameObject.components.ToList())
				Engine.Send(component, method, null);
		}

		internal virtual Component Copy()
		{
			var copy = (Component)MemberwiseClone();
			copy.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour { }

	public class ScriptableObject : Object { }

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Vector3 position
		{
			// Only the parent's position is added; Unity also applies the parent's rotation and
			// scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform GetChild(int index) { return children[index]; }
	}
}
