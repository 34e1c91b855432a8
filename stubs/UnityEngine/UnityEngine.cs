// Stand-in for the Unity engine: the members that src/ calls, and Engine.Run, the frame loop that the host drives (see ../shared/unity.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool dead, kept;

		static bool Gone(Object o) { return (object)o==null || o.dead; }
		public static bool operator ==(Object a, Object b) { return (object)a==(object)b || Gone(a) && Gone(b); }
		public static bool operator !=(Object a, Object b) { return !(a==b); }

		public static Object Instantiate(Object original) {
			Transform t=((GameObject)original).transform;
			return Instantiate(original,t.position,t.rotation);
		}
		/// <summary>
		/// Clones copy only the object's own components, with no parent, and stay asleep until the
		/// next frame. Unity copies children too and wakes an active clone within Instantiate.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject g=(GameObject)original, copy=new GameObject(g.name);
			copy.tag=g.tag;
			copy.comps.Clear();
			foreach (Component c in g.comps) {
				Component k=copy.Add((Component)c.MemberwiseClone());
				if (k is Behaviour b) {b.awake=b.started=false;}
			}
			copy.transform.p=null;
			copy.transform.position=position;
			copy.transform.rotation=rotation;
			return copy;
		}
		/// <summary>
		/// Destroys at once and accepts only a GameObject. Unity also destroys single components
		/// and finishes destruction after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj) {
			GameObject g=(GameObject)obj;
			if (g==null) {return;}
			if (g.activeSelf) {g.Switch(false);}
			g.activeSelf=false;
			Engine.objects.Remove(g);
			foreach (Component c in g.comps) {c.dead=true;}
			g.dead=true;
		}
		public static void DontDestroyOnLoad(Object target) { target.kept=true; }
		public static T FindObjectOfType<T>() where T : Object {
			return Engine.objects.Where(g=>g.activeSelf).SelectMany(g=>g.comps).OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object {
		internal List<Component> comps=new List<Component>();
		public string tag;
		public bool activeSelf { get; internal set; }

		public GameObject(string name) {
			this.name=name;
			activeSelf=true;
			Add(new Transform());
			Engine.objects.Add(this);
		}
		public Transform transform { get { return (Transform)comps[0]; } }
		public GameObject gameObject { get { return this; } }
		public T GetComponent<T>() { return comps.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }
		internal Component Add(Component c) {
			c.gameObject=this;
			comps.Add(c);
			return c;
		}
		public void SetActive(bool value) {
			if (activeSelf!=value) {activeSelf=value; Switch(value);}
		}
		internal void Switch(bool on) {
			foreach (Behaviour b in comps.OfType<Behaviour>().ToArray()) {
				if (b.awake && b.enabled) {b.Send(on ? "OnEnable" : "OnDisable");}
			}
			if (!on) {Engine.Stop(this);}
		}
		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.objects.FirstOrDefault(g=>g.activeSelf && g.tag==tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		internal Transform p;
		public Vector3 localPosition, localScale=new Vector3(1,1,1);
		public Quaternion rotation;

		/// <summary>
		/// Adds only the parent's position, unlike Unity, which also applies the parent's rotation
		/// and scale.
		/// </summary>
		public Vector3 position {
			get { return p==null ? localPosition : p.position+localPosition; }
			set { localPosition=p==null ? value : value-p.position; }
		}
		public Transform parent {
			get { return p; }
			set { Vector3 world=position; p=value; position=world; }
		}
		/// <summary>
		/// Angles are added as given and can go negative or past 360, unlike Unity, whose
		/// eulerAngles reads back between 0 and 360.
		/// </summary>
		public void Rotate(Vector3 eulers) { rotation.eulerAngles+=eulers; }
	}

	public class Behaviour : Component {
		bool on=true;
		internal bool awake, started;

		public bool enabled {
			get { return on; }
			set {
				bool was=on;
				on=value;
				if (was!=value && awake && gameObject.activeSelf) {Send(value ? "OnEnable" : "OnDisable");}
			}
		}
		internal object Send(string message) {
			MethodInfo m=GetType().GetMethod(message,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
			return m==null ? null : m.Invoke(this,null);
		}
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Send(methodName)); }
		public void StartCoroutine(IEnumerator routine) { Engine.Step(new Engine.Routine{owner=this,it=routine}); }
	}

	public static class Engine {
		internal class Routine {
			public Behaviour owner;
			public IEnumerator it;
			public Func<bool> over;
		}
		internal static List<GameObject> objects=new List<GameObject>();
		static List<Routine> routines=new List<Routine>();
		static int frame;

		// Runs frames of 1/60 s of real time until the given time has passed.
		public static void Run(float seconds) {
			for (int n=(int)Math.Round(seconds*60); n>0; n--) {Frame();}
		}
		static void Frame() {
			frame++;
			Time.realtimeSinceStartup+=1/60f;
			Time.time+=Time.deltaTime;
			Behaviour[] all=objects.ToArray().SelectMany(g=>g.comps.OfType<Behaviour>()).ToArray();
			foreach (Behaviour b in all) {
				if (b.awake || !b.gameObject.activeSelf) {continue;}
				b.awake=true;
				b.Send("Awake");
				if (b.enabled) {b.Send("OnEnable");}
			}
			foreach (Behaviour b in all) {
				if (!b.awake || !b.enabled || !b.gameObject.activeSelf) {continue;}
				if (!b.started) {b.started=true; b.Send("Start");}
				b.Send("Update");
			}
			foreach (Routine r in routines.ToArray()) {
				if (routines.Contains(r) && r.over()) {routines.Remove(r); Step(r);}
			}
			if (Application.next>=0) {
				foreach (GameObject g in objects.ToArray()) {
					if (!g.kept) {Object.Destroy(g);}
				}
				Application.loadedLevel=Application.next;
				Application.next=-1;
			}
		}
		internal static void Step(Routine r) {
			if (!r.it.MoveNext()) {return;}
			int at=frame;
			YieldInstruction wait=r.it.Current as YieldInstruction;
			r.over=wait!=null ? wait.over : ()=>frame>at;
			routines.Add(r);
		}
		internal static void Stop(GameObject g) { routines.RemoveAll(r=>(object)r.owner.gameObject==g); }
	}

	public class YieldInstruction {
		internal Func<bool> over;
	}
	public class WaitForSeconds : YieldInstruction {
		public WaitForSeconds(float seconds) { float end=Time.time+seconds; over=()=>Time.time>=end; }
	}
	public class WaitForSecondsRealtime : YieldInstruction {
		public WaitForSecondsRealtime(float time) { float end=Time.realtimeSinceStartup+time; over=()=>Time.realtimeSinceStartup>=end; }
	}

	public static class Time {
		public static float timeScale=1;
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float deltaTime { get { return timeScale/60; } }
	}

	public static class Application {
		// The scene names in build order, filled by the host.
		public static string[] levels;
		public static int loadedLevel { get; internal set; }
		internal static int next=-1;
		/// <summary>
		/// This field is writable and holds only Russian or Unknown, taken from the UI culture.
		/// Unity's systemLanguage is read-only and covers many languages.
		/// </summary>
		public static SystemLanguage systemLanguage=CultureInfo.CurrentUICulture.TwoLetterISOLanguageName=="ru" ? SystemLanguage.Russian : SystemLanguage.Unknown;

		public static void LoadLevel(int index) { next=index; }
		public static void LoadLevel(string name) { next=Array.IndexOf(levels,name); }
	}
	public enum SystemLanguage { Russian, Unknown }

	public static class PlayerPrefs {
		/// <summary>
		/// Holds ints only, in memory, so nothing persists between runs. Unity's PlayerPrefs also
		/// stores floats and strings and saves them.
		/// </summary>
		static Dictionary<string,int> prefs=new Dictionary<string,int>();
		public static int GetInt(string key, int defaultValue=0) { int v; return prefs.TryGetValue(key,out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key]=value; }
	}

	public static class Random {
		static System.Random random=new System.Random();
		public static int Range(int min, int max) { return random.Next(min,max); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x=x; this.y=y; }
		public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta) {
			float dx=target.x-current.x, dy=target.y-current.y, d=(float)Math.Sqrt(dx*dx+dy*dy);
			return d<=maxDistanceDelta ? target : new Vector2(current.x+dx/d*maxDistanceDelta,current.y+dy/d*maxDistanceDelta);
		}
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x,v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x,v.y,0); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x=x; this.y=y; this.z=z; }
		public static Vector3 forward { get { return new Vector3(0,0,1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x+b.x,a.y+b.y,a.z+b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x-b.x,a.y-b.y,a.z-b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x*d,a.y*d,a.z*d); }
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r=r; this.g=g; this.b=b; this.a=a; }
		public static Color operator +(Color x, Color y) { return new Color(x.r+y.r,x.g+y.g,x.b+y.b,x.a+y.a); }
		public static Color operator -(Color x, Color y) { return new Color(x.r-y.r,x.g-y.g,x.b-y.b,x.a-y.a); }
	}

	public struct Color32 {
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r=r; this.g=g; this.b=b; this.a=a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r/255f,c.g/255f,c.b/255f,c.a/255f); }
	}

	public class SpriteRenderer : Component {
		public Color color=new Color(1,1,1,1);
		public Sprite sprite;
	}
	public class Sprite : Object {}
	public class AudioClip : Object {}

	// Nothing is heard: the clips played are only kept in played.
	public class AudioSource : Component {
		public bool isPlaying;
		public List<AudioClip> played=new List<AudioClip>();
		public void Play() { isPlaying=true; }
		public void PlayOneShot(AudioClip clip) { played.Add(clip); }
	}
}

namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public Color color=new Color(1,1,1,1);
	}
	public class Image : MonoBehaviour {
		public Color color=new Color(1,1,1,1);
		public Sprite sprite;
	}
}
