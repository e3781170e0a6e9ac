// Stands in for the Unity engine: the objects of a scene and the components that the scripts in src read and write.
// No physics and no rendering: a Rigidbody only adds up the force and torque that it is given.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject
	{
		public static List<GameObject> scene = new List<GameObject>();	// the loaded scene's objects, filled by the player

		public string name;
		public bool activeSelf = true;
		public Transform transform;
		public List<Component> components = new List<Component>();

		public GameObject(string name, params Component[] parts)
		{
			this.name = name;
			transform = new Transform();
			foreach (Component part in parts.Prepend(transform)) {
				part.gameObject = this;
				components.Add(part);
			}
		}

		public static GameObject Find(string name)
		{
			// Only objects in the scene list are searched, so a child such as a button's Text
			// gives null here; Unity's Find also searches the children of active objects.
			return scene.FirstOrDefault(g => g.activeSelf && g.name == name);
		}

		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.components.OfType<T>().ToArray(); }
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component
	{
		/// <summary>
		/// Separate fields here, unlike Unity, where setting position also changes localPosition.
		/// </summary>
		public Vector3 position;
		public Vector3 localPosition;
		public List<Transform> children = new List<Transform>();
		Vector3 angles;
		const float degree = MathF.PI / 180;

		public Vector3 localEulerAngles {
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Quaternion rotation { set { localEulerAngles = value.eulerAngles; } }

		static float Wrap(float degrees) { return (degrees % 360 + 360) % 360; }

		// Unity turns by z, then x, then y
		public Vector3 up {
			get {
				float x = angles.x * degree, y = angles.y * degree, z = angles.z * degree;
				return new Vector3(MathF.Cos(z) * MathF.Sin(x) * MathF.Sin(y) - MathF.Sin(z) * MathF.Cos(y), MathF.Cos(x) * MathF.Cos(z), MathF.Sin(z) * MathF.Sin(y) + MathF.Cos(z) * MathF.Sin(x) * MathF.Cos(y));
			}
		}

		public void LookAt(Transform target)
		{
			float dx = target.position.x - position.x, dy = target.position.y - position.y, dz = target.position.z - position.z;
			localEulerAngles = new Vector3(-MathF.Atan2(dy, MathF.Sqrt(dx * dx + dz * dz)) / degree, MathF.Atan2(dx, dz) / degree, 0);
		}

		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}
	}

	public class Rigidbody : Component
	{
		public float maxAngularVelocity = 7;
		public float drag;
		public float angularDrag = 0.05f;
		public Vector3 force;
		public Vector3 torque;

		public void AddForce(Vector3 f) { force = force + f; }
		/// <summary>
		/// The force is added unrotated here, unlike Unity, which turns a relative force from the
		/// body's own axes into world axes.
		/// </summary>
		public void AddRelativeForce(Vector3 f) { force = force + f; }
		public void AddRelativeTorque(Vector3 t) { torque = torque + t; }
		public void AddRelativeTorque(float x, float y, float z) { AddRelativeTorque(new Vector3(x, y, z)); }
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public float pitch = 1;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void PlayDelayed(float delay) { isPlaying = true; }
	}

	public class Camera : Component { public float fieldOfView = 60; }
	public class CanvasGroup : Component { public float alpha = 1; }
	public class Collision { public Vector3 relativeVelocity; }
	public class Sprite { public string name; }
}
