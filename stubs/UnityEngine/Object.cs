/*
 * Stand-in for the Unity engine (Unity can't run here): its objects, components and behaviours,
 * with only the members that the game's scripts call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		/// <summary>
		/// Clones a GameObject with its components and their field values into the scene.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.components.Clear();
			foreach (Component component in source.components) {
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				if (clone is Transform) {
					copy.transform = (Transform)clone;
				} else if (clone is Renderer) {
					((Renderer)clone).material = new Material(((Renderer)clone).material);
				} else if (clone is MonoBehaviour) {
					((MonoBehaviour)clone).awoken = ((MonoBehaviour)clone).started = false;
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		/// <summary>
		/// A new GameObject belongs to the scene that is loaded or being built.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		public Vector3 eulerAngles;

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			eulerAngles += new Vector3(xAngle, yAngle, zAngle);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;

		/// <summary>
		/// Runs the routine to its first yield; the engine resumes it once each frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) {
				Engine.coroutines.Add(Tuple.Create(this, routine));
			}
		}
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type)
		{
			return (ScriptableObject)Activator.CreateInstance(type);
		}
	}

	public class HideInInspector : Attribute
	{
	}
}
