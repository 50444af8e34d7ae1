// Stand-in for the Unity engine (not the engine itself): its objects and components, with only the members that this project calls.
using System;

namespace UnityEngine
{
	public class Object
	{
		bool 								m_Destroyed = false;

		/// <summary>
		/// 	destroys the target at once: the stand-in has no frame end to wait for
		/// </summary>
		public static void Destroy( Object target )
		{
			target.m_Destroyed = true;
		}

		/// <summary>
		/// 	true while the object exists, false once it is destroyed
		/// </summary>
		public static implicit operator bool( Object exists )
		{
			return null != exists && !exists.m_Destroyed;
		}

		/// <summary>
		/// 	the stand-in loads no scenes, so there is nothing for the target to outlive
		/// </summary>
		public static void DontDestroyOnLoad( Object target )
		{
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component
	{
	}

	public class MonoBehaviour : Component
	{
	}

	public class GameObject : Object
	{
		public string name;
		public Transform transform { get; private set; }

		public GameObject( string name )
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		/// <summary>
		/// 	creates a component of type T on this object
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			// Unlike Unity, this never calls Awake on the new component, so callers call it
			// themselves.
			T component = new T();
			component.gameObject = this;
			return component;
		}
	}

	public class AnimationCurve
	{
	}

	public class SerializeField : Attribute
	{
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute( string header )
		{
		}
	}

	public static class Debug
	{
		public static void LogWarning( object message )
		{
			Console.Error.WriteLine( message );
		}
	}
}
