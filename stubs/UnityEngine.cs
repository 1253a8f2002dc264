// Stand-in for the Unity engine (UnityEngine.dll): not the engine, only what the game's scripts call,
// and the host's part: Engine.Frame runs one frame; Input, Screen.width, Renderer.isVisible and Random.seed
// are set by the host; AudioSource.isPlaying and Animation.isPlaying show what plays.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {

	public class Object {

		public string name;

		/// <summary>
		/// Removal from the level happens at once here and only a GameObject is accepted; Unity
		/// waits until the end of the frame and also destroys a component that is passed in.
		/// </summary>
		public static void Destroy (Object obj){
			GameObject gameObject = (GameObject) obj;
			GameObject.all.Remove(gameObject);
			foreach (Transform child in gameObject.transform.children) Destroy(child.gameObject);
		}

		// Copies the object with its children; references inside it point to the copy's own parts.
		public static Object Instantiate (Object original){
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			Copy((GameObject) original, copies);
			foreach (Object copy in copies.Values) {
				for (Type type = copy.GetType(); type != null; type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = field.GetValue(copy);
						if (value is Object part && copies.ContainsKey(part)) field.SetValue(copy, copies[part]);
						if (value is IList parts && !(value is Array)) {
							IList copied = (IList) Activator.CreateInstance(value.GetType());
							foreach (Object item in parts) copied.Add(copies[item]);
							field.SetValue(copy, copied);
						}
					}
				}
				if (copy is GameObject gameObject) GameObject.all.Add(gameObject);
			}
			copies[original].name = original.name + "(Clone)";
			return copies[original];
		}

		static void Copy (GameObject original, Dictionary<Object, Object> copies){
			copies[original] = (Object) original.MemberwiseClone();
			foreach (Component component in original.components) copies[component] = (Object) component.MemberwiseClone();
			foreach (Transform child in original.transform.children) Copy(child.gameObject, copies);
		}
	}

	public class GameObject : Object {

		// The objects of the loaded level.
		public static List<GameObject> all = new List<GameObject>();
		public string tag;
		public bool active = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject (string name){
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return (T) components.Find(typeof(T).IsInstanceOfType);
		}

		internal bool live {
			get {
				for (Transform t = transform; t != null; t = t.parent) if (!t.gameObject.active) return false;
				return all.Contains(this);
			}
		}

		public static GameObject Find (string name){
			return all.Find(gameObject => gameObject.name == name && gameObject.live);
		}

		public static GameObject FindGameObjectWithTag (string tag){
			// A tag that no object carries gives null here. Unity throws for a tag that is not
			// defined in its tag list and gives null only for a defined tag with no active object.
			return all.Find(gameObject => gameObject.tag == tag && gameObject.live);
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		bool awoken;
		bool started;

		internal void Run (){
			if (!awoken) {
				awoken = true;
				Call("Awake");
			}
			if (!enabled) return;
			if (!started) {
				started = true;
				if (Call("Start") is IEnumerator routine) StartCoroutine(routine);
			}
			Call("Update");
		}

		object Call (string method){
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			return info == null ? null : info.Invoke(this, null);
		}

		// Runs the routine at once up to its first yield, then on in the frames that follow.
		public void StartCoroutine (IEnumerator routine){
			if (routine.MoveNext()) Engine.routines.Add((this, routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0), Engine.frame));
		}
	}

	// The host's part of Unity's player loop.
	public static class Engine {

		internal static List<(MonoBehaviour owner, IEnumerator routine, float wake, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
		internal static int frame;

		// Awake, Start and Update of the active objects' behaviours, then the coroutines that are due.
		public static void Frame (float deltaTime){
			frame++;
			// Time.timeScale is not applied, so Time.time and deltaTime always advance by the full
			// step; Unity scales both, and with them WaitForSeconds, by timeScale.
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (GameObject gameObject in GameObject.all.ToArray()) {
				if (!gameObject.live) continue;
				foreach (Component component in gameObject.components.ToArray()) {
					if (component is MonoBehaviour behaviour) behaviour.Run();
				}
			}
			foreach (var due in routines.ToArray()) {
				if (!GameObject.all.Contains(due.owner.gameObject)) routines.Remove(due);
				else if (due.frame < frame && Time.time >= due.wake) {
					routines.Remove(due);
					due.owner.StartCoroutine(due.routine);
				}
			}
			Input.mouseDown = false;
			Input.keyDown = KeyCode.None;
		}
	}

	public class Transform : Component {

		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		internal List<Transform> children = new List<Transform>();
		Transform above;

		public Transform parent {
			get { return above; }
			set {
				above = value;
				// A new parent does not take the transform off its old parent's children, and null
				// throws here; Unity moves it across and treats null as no parent.
				value.children.Add(this);
			}
		}

		N.Quaternion rotation {
			get {
				const float radians = MathF.PI / 180;
				N.Quaternion local = N.Quaternion.CreateFromYawPitchRoll(localEulerAngles.y * radians, localEulerAngles.x * radians, localEulerAngles.z * radians);
				return above == null ? local : N.Quaternion.Concatenate(local, above.rotation);
			}
		}

		public Vector3 position {
			get { return above == null ? localPosition : above.position + Turn(localPosition, above.rotation); }
			set { localPosition = above == null ? value : Turn(value - above.position, N.Quaternion.Inverse(above.rotation)); }
		}

		// Turns forward (+z) to the target, keeping the object upright.
		public void LookAt (Transform target){
			Vector3 to = target.position - position;
			if (above != null) to = Turn(to, N.Quaternion.Inverse(above.rotation));
			const float degrees = 180 / MathF.PI;
			localEulerAngles = new Vector3(-MathF.Atan2(to.y, MathF.Sqrt(to.x * to.x + to.z * to.z)) * degrees, MathF.Atan2(to.x, to.z) * degrees, 0);
		}

		// Moves along the object's own axes.
		public void Translate (Vector3 translation){
			position = position + Turn(translation, rotation);
		}

		static Vector3 Turn (Vector3 v, N.Quaternion rotation){
			N.Vector3 turned = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), rotation);
			return new Vector3(turned.X, turned.Y, turned.Z);
		}
	}

	public struct Vector3 {

		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero = new Vector3(0, 0, 0);
		public static Vector3 forward = new Vector3(0, 0, 1);

		public float magnitude {
			get { return MathF.Sqrt(x * x + y * y + z * z); }
		}

		public static float Distance (Vector3 a, Vector3 b){
			return (a - b).magnitude;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b){
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b){
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d){
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Vector2 {
		public float x;
		public float y;
	}

	public struct Color {
		public float a;
	}

	public struct Rect {
		public float x;
		public float width;
		public float height;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {

		public AudioClip clip;
		public bool isPlaying;
		float level;

		public float volume {
			get { return level; }
			set { level = Math.Clamp(value, 0, 1); }
		}

		public void Play (){
			// isPlaying stays true until Stop; Unity clears it when a non-looping clip ends.
			isPlaying = true;
		}

		public void Stop (){
			isPlaying = false;
		}

		/// <summary>
		/// The clip argument is ignored; Unity plays the clip it is given.
		/// </summary>
		public void PlayOneShot (AudioClip clip){
			isPlaying = true;
		}
	}

	public class Light : Behaviour {
		public float range;
	}

	public class Renderer : Component {
		public bool isVisible;
		public bool enabled = true;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class CharacterController : Collider {
		public bool isGrounded;
		public Vector3 velocity;
	}

	public class AnimationState {
		public float speed = 1;
	}

	public class Animation : Behaviour {

		public Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public bool isPlaying;

		public AnimationState this[string name] {
			get { return states[name]; }
		}

		public void Play (){
			isPlaying = true;
		}

		public void Stop (){
			isPlaying = false;
		}
	}

	public class TextMesh : Component {
		public string text;
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
	}

	public static class Resources {

		// What the host put under each path.
		public static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

		public static Object Load (string path){
			prefabs.TryGetValue(path, out Object asset);
			return asset;
		}
	}

	public static class Application {

		public static bool quit;
		public static string loadedLevelName;
		// The host builds the level's objects.
		public static Action<string> onLoad;

		public static void Quit (){
			quit = true;
		}

		public static void LoadLevel (int index){
			LoadLevel(index.ToString());
		}

		public static void LoadLevel (string name){
			GameObject.all.Clear();
			loadedLevelName = name;
			// The new level is built at once inside this call; Unity only loads it in the next
			// frame.
			onLoad(name);
		}
	}

	public static class PlayerPrefs {

		static Dictionary<string, int> values = new Dictionary<string, int>();

		/// <summary>
		/// Values live only in memory while the process runs; Unity saves them between runs.
		/// </summary>
		public static int GetInt (string key){
			values.TryGetValue(key, out int value);
			return value;
		}

		public static void SetInt (string key, int value){
			values[key] = value;
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input {

		// Set by the host for one frame.
		public static bool mouseDown;
		public static KeyCode keyDown;
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetMouseButtonDown (int button){
			// Only the left button is reported; Unity also reports buttons 1 and 2.
			return mouseDown && button == 0;
		}

		public static bool GetKeyDown (KeyCode key){
			return key == keyDown;
		}

		public static float GetAxis (string axisName){
			axes.TryGetValue(axisName, out float value);
			return value;
		}
	}

	public static class Screen {
		public static int width = 1024;
	}

	public static class Time {
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Random {

		static System.Random generator = new System.Random();

		public static int seed {
			set { generator = new System.Random(value); }
		}

		// The maximum is excluded.
		public static int Range (int min, int max){
			return generator.Next(min, max);
		}
	}

	public static class Mathf {

		public const float PI = MathF.PI;

		public static float Abs (float f){
			return MathF.Abs(f);
		}

		public static float Min (float a, float b){
			return MathF.Min(a, b);
		}

		public static float Sin (float f){
			return MathF.Sin(f);
		}
	}

	public class WaitForSeconds {

		public float seconds;

		public WaitForSeconds (float seconds){
			this.seconds = seconds;
		}
	}
}

namespace UnityEngine.UI {

	public class Image : Behaviour {
		public Color color;
	}
}
