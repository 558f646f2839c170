/*
 * Stand-in for the Unity engine: Object, Component, Behaviour and MonoBehaviour.
 * An object counts as false once destroyed; Destroy acts at once; Instantiate clones a whole
 * hierarchy and points fields that referred inside the original at the matching clones.
 */
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		public HideFlags hideFlags;
		internal bool destroyed;
		internal Object owner;

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		internal Object Copy()
		{
			return (Object)MemberwiseClone();
		}

		/// <summary>
		/// Unity's Destroy waits until after the current Update loop, whereas here the object and
		/// its children fail a bool test as soon as this returns.
		/// </summary>
		public static void Destroy(Object obj)
		{
			DestroyImmediate(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject)
			{
				((GameObject)obj).Kill();
			}
			else if (obj is Component)
			{
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copy = source.Clone(map);
			foreach (Object clone in map.Values)
			{
				Remap(clone, map);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Wake();
			return (T)map[original];
		}

		static void Remap(Object clone, Dictionary<Object, Object> map)
		{
			for (System.Type type = clone.GetType(); type != typeof(Object); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(clone);
					Object[] array = value as Object[];
					if (array != null)
					{
						array = (Object[])array.Clone();
						for (int i = 0; i < array.Length; i++)
						{
							array[i] = Mapped(array[i], map);
						}
						field.SetValue(clone, array);
					}
					else if (value is Object)
					{
						field.SetValue(clone, Mapped((Object)value, map));
					}
				}
			}
		}

		static Object Mapped(Object obj, Dictionary<Object, Object> map)
		{
			Object clone;
			return obj != null && map.TryGetValue(obj, out clone) ? clone : obj;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			gameObject.Collect(found);
			return found.ToArray();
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

		// Calls a script message such as Update; an exception is printed and the caller goes on.
		internal void Send(string message)
		{
			for (System.Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
				if (method != null)
				{
					try
					{
						method.Invoke(this, null);
					}
					catch (TargetInvocationException e)
					{
						System.Console.WriteLine(e.InnerException);
					}
					return;
				}
			}
		}
	}
}
