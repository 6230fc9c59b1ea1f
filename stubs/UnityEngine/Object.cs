// Stand-in for the Unity engine (UnityEngine): objects, components and the scene they live in.
// Only the members that game.cs and the game's classes call, and the few that the start program
// needs to build a scene and run its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// A live object converts to true, a destroyed or missing one to false.
		public static implicit operator bool(Object exists) {
			return exists != null && !exists.destroyed;
		}

		// The object's GameObject survives Application.LoadLevel.
		public static void DontDestroyOnLoad(Object target) {
			GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
			gameObject.keptOnLoad = true;
		}
	}

	public class GameObject : Object {
		static List<GameObject> scene = new List<GameObject>();
		List<Component> components = new List<Component>();
		internal bool keptOnLoad;

		public GameObject(string name) {
			this.name = name;
			scene.Add(this);
		}

		public static GameObject Find(string name) {
			return scene.Find(gameObject => gameObject.name == name);
		}

		public Component GetComponent(Type type) {
			return components.Find(component => type.IsInstanceOfType(component));
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public AudioSource audio {
			get { return GetComponent(typeof(AudioSource)) as AudioSource; }
		}

		// For the host: calls the named method, where it has one, on every enabled behaviour of the scene.
		public static void SendToAll(string methodName, params object[] args) {
			foreach (GameObject gameObject in scene.ToArray())
				foreach (Component component in gameObject.components) {
					MethodInfo method = component.GetType().GetMethod(methodName);
					if (method != null && component is Behaviour && ((Behaviour)component).enabled)
						method.Invoke(component, args);
				}
		}

		// A level load: every object not kept by DontDestroyOnLoad goes, with its components.
		internal static void UnloadScene() {
			foreach (GameObject gameObject in scene.FindAll(gameObject => !gameObject.keptOnLoad)) {
				gameObject.destroyed = true;
				gameObject.components.ForEach(component => component.destroyed = true);
			}
			scene.RemoveAll(gameObject => gameObject.destroyed);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public AudioSource audio {
			get { return gameObject.audio; }
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public static void print(object message) {
			Console.WriteLine(message);
		}

		// Runs the coroutine through at once: the stand-ins' coroutines do not wait.
		public void StartCoroutine(IEnumerator routine) {
			while (routine.MoveNext()) { }
		}
	}

	public class AudioClip : Object { }

	// Keeps the settings; no sound is played.
	public class AudioSource : Behaviour {
		public bool loop;
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}
	}

	public class Texture : Object {
		public int height;
	}

	public class Texture2D : Texture { }
}
