/*
 * Stand-in for the Unity engine: GameObject, which holds a Transform and components, honours
 * [RequireComponent], and runs each script's Awake once its object is active.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		/// <summary>
		/// Any string is accepted as a tag here; Unity throws when an object is given a tag that is
		/// not defined.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			activeSelf = true;
			all.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only runs pending Awake calls; Unity also sends OnEnable or OnDisable to the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			Wake();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		Component AddComponent(System.Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (System.Type needed in required.types)
				{
					if (!components.Any(needed.IsInstanceOfType))
					{
						AddComponent(needed);
					}
				}
			}
			Component component = (Component)System.Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Wake();
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		internal void Collect<T>(List<T> found)
		{
			if (activeSelf)
			{
				found.AddRange(components.OfType<T>());
				foreach (Transform child in transform.children)
				{
					child.gameObject.Collect(found);
				}
			}
		}

		// Runs the pending Awake of each script on this object and its children while they are active.
		internal void Wake()
		{
			if (!activeInHierarchy)
			{
				return;
			}
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
			{
				if (!script.awoken)
				{
					script.awoken = true;
					script.Send("Awake");
				}
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.Wake();
			}
		}

		internal void Kill()
		{
			destroyed = true;
			all.Remove(this);
			foreach (Component component in components)
			{
				component.destroyed = true;
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.Kill();
			}
			transform.parent = null;
		}

		internal GameObject Clone(Dictionary<Object, Object> map)
		{
			GameObject copy = (GameObject)Copy();
			map[this] = copy;
			all.Add(copy);
			copy.components = new List<Component>();
			foreach (Component component in components)
			{
				Component clone = (Component)component.Copy();
				clone.gameObject = copy;
				copy.components.Add(clone);
				map[component] = clone;
				if (clone is MonoBehaviour)
				{
					((MonoBehaviour)clone).awoken = ((MonoBehaviour)clone).started = false;
				}
			}
			copy.transform = (Transform)map[transform];
			copy.transform.Detach();
			foreach (Transform child in transform.children)
			{
				child.gameObject.Clone(map).transform.Attach(copy.transform);
			}
			return copy;
		}
	}
}
