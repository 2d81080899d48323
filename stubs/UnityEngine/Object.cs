// Plain stand-in for the Unity engine (a host program, not rebuilt): objects, components and
// transforms, as far as the game's scripts and the example call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable 660, 661
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool Gone(Object o) => o is null || o.destroyed;

		// A destroyed object counts as null, as in Unity.
		public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static implicit operator bool(Object o) => !Gone(o);

		/// <summary>
		/// Copies a GameObject, or a component's GameObject, with its children and components; references
		/// that point inside the original point at the copy's parts. The copy is active.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original as GameObject ?? ((Component)original).gameObject, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component from && !(from is Transform))
				{
					// Only public fields are carried to the copy here; Unity also copies private
					// fields marked SerializeField.
					foreach (FieldInfo field in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					{
						field.SetValue(pair.Value, Remap(field.GetValue(from), map));
					}
				}
			}
			// The copy is made active here even when the original is inactive, as the scene's
			// prefabs are; Unity keeps the original's active state.
			copy.active = true;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return map[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(parent is null ? source.name + "(Clone)" : source.name) { active = source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.Attach(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components.Where(c => !(c is Transform)))
			{
				var made = (Component)Activator.CreateInstance(component.GetType());
				made.gameObject = copy;
				copy.components.Add(made);
				map[component] = made;
			}
			foreach (Transform child in source.transform.children)
			{
				Copy(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object[] array)
			{
				var copy = (Object[])array.Clone();
				for (int i = 0; i < copy.Length; i++)
				{
					copy[i] = (Object)Remap(array[i], map);
				}
				return copy;
			}
			return value is Object o && map.TryGetValue(o, out Object mapped) ? mapped : value;
		}

		/// <summary>
		/// Takes the GameObject and its children out at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			// Destroying a component removes its whole GameObject here, where Unity removes only
			// that component.
			Host.doomed.Add(obj as GameObject ?? ((Component)obj).gameObject);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.objects.Add(this);
		}

		public Transform transform { get; }

		public bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

		public void SetActive(bool value)
		{
			active = value;
		}

		/// <summary>
		/// Adds the types named by the component's RequireComponent first, where missing.
		/// </summary>
		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.type) is null)
				{
					AddComponent(required.type);
				}
			}
			// Unity runs Awake at once for a component added to an active object; this stub runs
			// nothing until the host's next frame.
			var component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public Component GetComponentInChildren(Type type) => GetComponent(type)
			?? transform.children.Where(t => t.gameObject.active).Select(t => t.gameObject.GetComponentInChildren(type)).FirstOrDefault(c => c is not null);

		/// <summary>
		/// Calls the named method on every component that has it; one that returns IEnumerator is
		/// started as a coroutine.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
			{
				// A method that no component has is skipped silently here, where Unity logs an
				// error by default.
				Host.Call(behaviour, methodName);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		public Component GetComponentInChildren(Type type) => gameObject.GetComponentInChildren(type);

		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Host.Run(this, routine);

		public void StartCoroutine_Auto(IEnumerator routine) => Host.Run(this, routine);
	}

	/// <summary>
	/// Holds a local pose under its parent; world values are worked out through the parents.
	/// </summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition;

		public Quaternion localRotation = Quaternion.identity;

		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Vector3 position
		{
			get => parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
			set => localPosition = parentTransform is null ? value : Divide(Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position), parentTransform.lossyScale);
		}

		public Quaternion rotation
		{
			get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 lossyScale => parentTransform is null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		/// <summary>
		/// A child keeps its world pose when parented.
		/// </summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				Vector3 worldScale = lossyScale;
				Attach(value);
				position = worldPosition;
				rotation = worldRotation;
				localScale = value is null ? worldScale : Divide(worldScale, value.lossyScale);
			}
		}

		internal void Attach(Transform newParent)
		{
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
		}

		public Transform Find(string n)
		{
			Transform found = this;
			foreach (string part in n.Split('/'))
			{
				found = found?.children.FirstOrDefault(c => c.name == part);
			}
			return found;
		}

		static Vector3 Divide(Vector3 v, Vector3 by) => new Vector3(by.x == 0f ? 0f : v.x / by.x, by.y == 0f ? 0f : v.y / by.y, by.z == 0f ? 0f : v.z / by.z);
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
