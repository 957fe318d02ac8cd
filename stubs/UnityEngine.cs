// Stand-in for the Unity engine (namespace UnityEngine), which is not on these machines: not Unity's code.
// It holds only the members the game's scripts call, draws nothing, and runs the player loop as Unity does:
// Awake and OnEnable when a component wakes on an active object, Start before its first Update, Update every
// frame, Invoke when due, OnDisable and OnDestroy on Destroy. PlayerLoop (not a Unity API) runs the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>False for null and for a destroyed object, as in Unity.</summary>
		public static implicit operator bool( Object o ) { return o != null && !o.destroyed; }

		/// <summary>Clones a GameObject with its components.</summary>
		public static Object Instantiate( Object original , Vector3 position , Quaternion rotation )
		{
			GameObject go = ((GameObject)original).Clone();
			go.transform.position = position;
			return go;
		}

		public static void Destroy( Object obj ) { ((GameObject)obj).DestroyNow(); }

		/// <summary>The first T on an active object, or null.</summary>
		public static T FindObjectOfType<T>() where T : Object
		{
			return PlayerLoop.Active().OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject( string name )
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			PlayerLoop.objects.Add( this );
		}

		public Transform transform { get; }
		public bool activeSelf { get { return active; } }
		internal bool activeInHierarchy { get { return active && ( transform.parent == null || transform.parent.gameObject.activeInHierarchy ); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent( typeof( T ) ); }

		public Component AddComponent( Type type ) { return Attach( (Component)Activator.CreateInstance( type ) ); }

		Component Attach( Component c )
		{
			c.gameObject = this;
			components.Add( c );
			if( activeInHierarchy ) PlayerLoop.Wake( c );
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>On this object or an active child, depth first.</summary>
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			foreach( Transform child in transform.children )
			{
				if( found != null ) break;
				if( child.gameObject.activeInHierarchy ) found = child.gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public void SetActive( bool value )
		{
			bool was = activeInHierarchy;
			active = value;
			if( was != activeInHierarchy ) ActiveChanged( !was );
		}

		void ActiveChanged( bool on )
		{
			foreach( Component c in components.ToList() )
			{
				if( !this ) return;
				if( on ) PlayerLoop.Wake( c ); else PlayerLoop.Send( c , "OnDisable" );
			}
			foreach( Transform child in transform.children.ToList() )
			{
				if( child.gameObject.active && child.gameObject ) child.gameObject.ActiveChanged( on );
			}
		}

		internal GameObject Clone()
		{
			GameObject go = new GameObject( name + "(Clone)" ) { active = active };
			foreach( Component c in components ) go.Attach( c.Copy() );
			return go;
		}

		internal void DestroyNow()
		{
			if( destroyed ) return;
			foreach( Transform child in transform.children.ToList() ) child.gameObject.DestroyNow();
			bool on = activeInHierarchy;
			foreach( Component c in components )
			{
				if( on ) PlayerLoop.Send( c , "OnDisable" );
				PlayerLoop.Send( c , "OnDestroy" );
				c.destroyed = true;
			}
			destroyed = true;
			transform.SetParent( null );
			PlayerLoop.objects.Remove( this );
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Transform : Component
	{
		public Transform parent { get; private set; }
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position { get; set; }

		public void SetParent( Transform newParent )
		{
			if( parent != null ) parent.children.Remove( this );
			parent = newParent;
			if( parent != null ) parent.children.Add( this );
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awake, started;

		/// <summary>Calls the method of that name, private ones too, after that many seconds of game time.</summary>
		public void Invoke( string methodName , float time )
		{
			PlayerLoop.invokes.Add( ( PlayerLoop.frame + (int)Math.Round( time / Time.deltaTime ) , this , methodName ) );
		}

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.awake = copy.started = false;
			return copy;
		}
	}

	/// <summary>Not a Unity API: the stand-in's player loop, for the example and the tests.</summary>
	public static class PlayerLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(int frame, MonoBehaviour target, string method)> invokes = new List<(int, MonoBehaviour, string)>();
		static List<Action> nextFrame = new List<Action>();
		internal static int frame;

		/// <summary>Runs frames for that many seconds of game time.</summary>
		public static void Run( float seconds )
		{
			for( int n = (int)Math.Round( seconds / Time.deltaTime ); n > 0; n-- ) Frame();
		}

		/// <summary>Closes the scene as loading another does: every object is destroyed.</summary>
		public static void Clear()
		{
			foreach( GameObject go in objects.ToList() ) go.DestroyNow();
			invokes.Clear();
			nextFrame.Clear();
		}

		/// <summary>Runs the action at the start of the next frame.</summary>
		internal static void NextFrame( Action action ) { nextFrame.Add( action ); }

		internal static IEnumerable<Component> Active()
		{
			return objects.Where( go => go.activeInHierarchy ).SelectMany( go => go.components ).ToList();
		}

		static void Frame()
		{
			frame++;
			List<Action> actions = nextFrame;
			nextFrame = new List<Action>();
			foreach( Action action in actions ) action();
			List<MonoBehaviour> behaviours = Active().OfType<MonoBehaviour>().ToList();
			foreach( MonoBehaviour m in behaviours.Where( m => !m.started ) )
			{
				m.started = true;
				if( m ) Send( m , "Start" );
			}
			foreach( MonoBehaviour m in behaviours )
			{
				if( m && m.gameObject.activeInHierarchy ) Send( m , "Update" );
			}
			foreach( var due in invokes.Where( i => i.frame <= frame ).ToList() )
			{
				invokes.Remove( due );
				if( due.target ) Send( due.target , due.method );
			}
		}

		internal static void Wake( Component c )
		{
			if( !( c is MonoBehaviour m ) ) return;
			if( !m.awake )
			{
				m.awake = true;
				Send( m , "Awake" );
			}
			if( m ) Send( m , "OnEnable" );
		}

		/// <summary>Calls a message by name, as Unity does, on a component that has woken.</summary>
		internal static void Send( Component c , string method )
		{
			if( !( c is MonoBehaviour m ) || !m.awake ) return;
			for( Type t = c.GetType(); t != typeof( MonoBehaviour ); t = t.BaseType )
			{
				MethodInfo info = t.GetMethod( method , BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly , null , Type.EmptyTypes , null );
				if( info != null )
				{
					info.Invoke( c , BindingFlags.DoNotWrapExceptions , null , null , null );
					return;
				}
			}
		}
	}

	public struct Vector3
	{
		public float x, y, z;
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public static class Debug
	{
		public static void Log( object message ) { Console.WriteLine( message ); }
		public static void LogError( object message ) { Console.Error.WriteLine( message ); }
	}

	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float time { get { return PlayerLoop.frame * deltaTime; } }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string bundleIdentifier { get { return "com.example.driving"; } }

		/// <summary>A device setting here: a test may switch the connection off.</summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void Quit() { Console.WriteLine( "Application.Quit" ); }

		/// <summary>There is no browser: the address is printed.</summary>
		public static void OpenURL( string url ) { Console.WriteLine( "Application.OpenURL " + url ); }
	}

	/// <summary>Kept in PlayerPrefs.json in the working folder, so that a second run sees the first one's values.</summary>
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine( Environment.CurrentDirectory , "PlayerPrefs.json" );
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				return values ??= File.Exists( file ) ? JsonSerializer.Deserialize<Dictionary<string, string>>( File.ReadAllText( file ) ) : new Dictionary<string, string>();
			}
		}

		public static string GetString( string key , string defaultValue = "" )
		{
			return Values.TryGetValue( key , out string value ) ? value : defaultValue;
		}

		public static void SetString( string key , string value )
		{
			Values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		public static void Save() { File.WriteAllText( file , JsonSerializer.Serialize( Values ) ); }
	}

	/// <summary>Public fields to and from JSON, handed on to System.Text.Json.</summary>
	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson( object obj ) { return JsonSerializer.Serialize( obj , obj.GetType() , options ); }

		public static T FromJson<T>( string json ) { return JsonSerializer.Deserialize<T>( json , options ); }

		public static void FromJsonOverwrite( string json , object objectToOverwrite )
		{
			foreach( JsonProperty property in JsonDocument.Parse( json ).RootElement.EnumerateObject() )
			{
				FieldInfo field = objectToOverwrite.GetType().GetField( property.Name );
				if( field != null ) field.SetValue( objectToOverwrite , property.Value.Deserialize( field.FieldType , options ) );
			}
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	/// <summary>Reads the data files copied to Resources/ beside the program.</summary>
	public static class Resources
	{
		public static T Load<T>( string path ) where T : Object
		{
			string[] files = Directory.GetFiles( Path.Combine( AppContext.BaseDirectory , "Resources" ) , path + ".*" );
			return files.Length == 0 ? null : new TextAsset { name = path , text = File.ReadAllText( files[0] ) } as T;
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute( string header ) { }
	}

	public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour { }
}
