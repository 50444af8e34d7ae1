using UnityEngine;

/**
 * base behaviour kept as a single instance
 */
public class SingletonMonoBehaviour<T> 	: MonoBehaviour where T: SingletonMonoBehaviour<T>
{
	static private T 					m_Instance = null;
	static public T						Instance
	{
		get{ return m_Instance; }
	}

	/// <summary>
	/// 	called on instance awake, registers the first instance only
	/// </summary>
	public virtual void Awake()
	{
		// The first instance to wake stays Instance; a repeated Awake of that same instance passes
		// this check.
		if( null != m_Instance && m_Instance != this as T )
		{
			Debug.LogWarning(string.Format( "[Singleton]{0}.Awake DEFINED", GetType().Name ));
			return;
		}

		m_Instance = this as T;
	}
}
