// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), which cannot
// run here: only the members that the scripts in src/ call, and what example/Program.cs needs to run them.
// Nothing is drawn, played or opened: what Unity would play, open or load is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		private bool destroyed;											// 破棄済み: Unityと同じくnullと等しい

		public static bool operator ==(Object x, Object y){
			return ReferenceEquals(x, y) || (x is null || x.destroyed) && (y is null || y.destroyed);
		}

		public static bool operator !=(Object x, Object y){
			return !(x == y);
		}

		public override bool Equals(object other){
			return base.Equals(other);
		}

		public override int GetHashCode(){
			return base.GetHashCode();
		}

		/// <summary>
		/// Destroys a GameObject with its components, as a new scene does to the old one's.
		/// </summary>
		public static void Destroy(Object target){
			target.destroyed = true;
			if(target is GameObject gameObject){
				GameObject.live.Remove(gameObject);
				foreach(Component component in gameObject.GetComponents<Component>())
					component.destroyed = true;
			}
		}

		/// <summary>
		/// The first component of this type on a live, active GameObject, or null.
		/// </summary>
		public static Object FindObjectOfType(Type type){
			return GameObject.live.Where(g => g.activeSelf).SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> live = new List<GameObject>();	// シーン上のオブジェクト
		private List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name){
			this.name = name;
			live.Add(this);
		}

		public void SetActive(bool value){
			activeSelf = value;
		}

		public T GetComponent<T>(){
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>(){
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component, new(){
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component {
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	/// <summary>
	/// No sound device: Play prints the clip's name and the volume.
	/// </summary>
	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play(){
			isPlaying = true;
			Console.WriteLine("Play " + clip.name + " volume " + volume);
		}

		public void Stop(){
			isPlaying = false;
		}
	}

	public static class Time {
		public static float deltaTime;										// 前のフレームからの秒数（ホストが設定）
	}

	public static class Resources {
		public static void UnloadUnusedAssets(){
		}
	}

	public static class Debug {
		public static void LogError(object message){
			Console.Error.WriteLine(message);
		}
	}

	public enum RuntimePlatform {
		LinuxPlayer,
		Android,
		IPhonePlayer,
	}

	public enum SystemLanguage {
		English,
		Japanese,
	}

	/// <summary>
	/// platform and systemLanguage are set by the host. No browser: OpenURL prints the address.
	/// </summary>
	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static SystemLanguage systemLanguage = SystemLanguage.English;

		public static void OpenURL(string url){
			Console.WriteLine("OpenURL " + url);
		}
	}
}

namespace UnityEngine.Audio {
}

namespace UnityEngine.UI {
	public class Image : Component {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Text : Component {
		public string text = string.Empty;
	}

	public class Slider : Component {
		public float value;
	}
}

namespace UnityEngine.SceneManagement {
	/// <summary>
	/// Scenes are not written: LoadScene prints the scene's name.
	/// </summary>
	public static class SceneManager {
		public static void LoadScene(string sceneName){
			Console.WriteLine("LoadScene " + sceneName);
		}
	}
}
