using UnityEngine;

/**
 * base game character, kept as a single persistent instance
 */
public class FFEndlessRunnerBase<T> 	: MonoBehaviour where T: FFEndlessRunnerBase<T>
{
	public enum eControlState
	{
		Normal	= 0,
		Off 	= 0,
		Invert 	= 0,
	}

	[SerializeField]
	protected ControlSettings[] 		m_ControlSettings;

	protected float 					m_LaneOffset = 0; 		// center of the map

	/// <summary>
	/// Each closed type T has its own static field, so every subclass keeps a separate instance.
	/// </summary>
	static private T 					m_Instance = null;
	static public T						Instance
	{
		get{ return m_Instance; }
	}

	protected GameObject 				m_GameObject = null;
	protected Transform 				m_Transform = null;


	/// <summary>
	/// 	called on instance awake, registers the single instance and keeps it across scene loads
	/// </summary>
	public virtual void Awake()
	{
		// A later copy destroys itself and returns before m_Instance is touched, so the first
		// instance persists.
		if( null != m_Instance && m_Instance != this as T )
		{
			Debug.LogWarning(string.Format( "[Singleton]{0}.Awake DEFINED", GetType().Name ));
			Destroy(gameObject);
			return;
		}

		m_Instance = this as T;
		
		m_Transform = transform;
		m_GameObject = gameObject;

		DontDestroyOnLoad(gameObject);
	}

	// center main camera
	public float CenterCameraLane( float lOffset )
	{
		// Stores the offset and returns it unchanged.
		m_LaneOffset = lOffset;
		return m_LaneOffset;
	}
}
