/*
 * Turns touch, mouse or joystick input into swipe, tap and double-tap flags plus a tilt value in
 * an InputController that callers read each frame. Update clears the flags, then feeds the first
 * touch or mouse button 0 through ProcessSwipe, which follows a press from Begin to End: moving
 * past m_SwipeMinDist makes one directional swipe, releasing before that makes a tap. Awake
 * creates the controller and Start sizes thresholds to the screen.
 */
using System;

using UnityEngine;

public class SwipeInterpreter : SingletonMonoBehaviour<SwipeInterpreter>
{
	protected enum SwipeState
	{
		Begin,
		Moving,
		End,
		Cancel
	};

	#region Properties and Data

	public InputController InputController { get { return m_InputController; } }

	public delegate bool ProcessPointCallback(Vector3 position);

	public ProcessPointCallback Debug_StartCallback
	{
		get { return m_Debug_StartCallback; }
		set { m_Debug_StartCallback = value; }
	}
	private ProcessPointCallback m_Debug_StartCallback = null;

	public ProcessPointCallback Debug_PressCallback
	{
		get { return m_Debug_PressCallback; }
		set { m_Debug_PressCallback = value; }
	}
	private ProcessPointCallback m_Debug_PressCallback = null;

	/// <summary>
	/// Seconds allowed between two taps for a double tap, compared against Time.timeSinceLevelLoad.
	/// </summary>
	public float 	m_TapTolerance  = 1.0f;
	public float 	m_SwipeDelta_4_3 = 0.6f;
	public float 	m_SwipeDelta_16_9 = 0.6f;
	/// <summary>
	/// Weight kept from the previous tilt when smoothing accelerometer input; 0 uses the raw
	/// reading.
	/// </summary>
	public float 	m_DampenerValue = 0.3f;

	float m_SwipeMinDist = 40.0f;
	float m_TapTime = 0;

	private bool 			m_IsDown;
	private Vector3 		m_DownAt;
	/// <summary>
	/// True once the current press produced a swipe; later moves of that press add nothing.
	/// </summary>
	private bool 			m_Detected;
	private InputController m_InputController;
	private bool 			m_Active = false;
	
	public bool SwipeActive
	{ 
		get{ return m_Active; }
		set
		{
			m_Active = value;
		}
	}

	/// <summary>
	/// Largest normalized |y| that still counts as a sideways swipe; replaced in Start.
	/// </summary>
	[SerializeField]
	float 					m_Aspect = 0.6f;

	#endregion //- Properties and Data


	#region MonoBehaviour Functions

	/// <summary>
	/// Override of MonoBehaviour's Awake method.  This method is used to
	/// perform any initialization of the SwipeInterpreter.
	/// </summary>
	public override void Awake()
	{
		base.Awake();

		m_InputController = new InputController();
	}

	/// <summary>
	/// Override of MonoBehaviour's Start method.  This method is used to
	/// perform any runtime initialization of the SwipeInterpreter.
	/// </summary>
	public virtual void Start()
	{
		// At 1080 pixels high the swipe threshold is 43.2 pixels.
		m_SwipeMinDist = Screen.height * 0.04f;

		// Blends the two tuned limits by AspectControl's AspectDelta.
		m_Aspect = Mathf.Lerp( m_SwipeDelta_4_3, m_SwipeDelta_16_9, AspectControl.Instance.AspectDelta );
	}

	/// <summary>
	/// Override of MonoBehaviour's Update method.  This method is used to update
	/// the state of the SwipeInterpreter each frame.
	/// </summary>
	public virtual void Update()
	{
		// While inactive or paused, flags are neither cleared nor set, so last frame's flags
		// remain.
		if (SwipeActive && Time.timeScale > 0.0f)
		{
			m_InputController.Update();

			if ( Application.isMobilePlatform )
			{
				if (Input.touches.Length > 0)
				{
					ProcessSwipeFromTouch(Input.touches[0]);
				}
				// With 0.3, tilt 0 and acceleration 1 give 0.7, then 0.91 the next frame.
				m_InputController.m_Tilt = m_InputController.m_Tilt * m_DampenerValue + (1.0f - m_DampenerValue) * Input.acceleration.x;
			}
			else
			{
				ProcessSwipeFromMouse();
			}
		}
	}

	#endregion //- MonoBehaviour Functions


	#region Input Handling

	/// <summary>
	/// Processes the current touch interatction.
	/// </summary>
	/// <param name='touch'>The Touch object that represents the current touch state.</param>
	protected virtual void ProcessSwipeFromTouch(Touch touch)
	{
		switch ( touch.phase )
		{
		case TouchPhase.Began:
		{
			ProcessSwipe(SwipeState.Begin, touch.position);
			break;
		}
			
		case TouchPhase.Moved:
		{
			ProcessSwipe(SwipeState.Moving, touch.position);
			break;
		}
			
		case TouchPhase.Ended:
		{
			ProcessSwipe(SwipeState.End, touch.position);
			break;
		}
			
		case TouchPhase.Canceled:
		{
			ProcessSwipe(SwipeState.Cancel, touch.position);
			break;
		}
		}
	}

	/// <summary>
	/// Processes the current mouse interaction.
	/// </summary>
	protected virtual void ProcessSwipeFromMouse()
	{
		bool mouseDown = Input.GetMouseButton(0);
		bool processed = false;

		if (mouseDown && !m_IsDown)
		{
			processed = true;
			ProcessSwipe(SwipeState.Begin, Input.mousePosition);
		}
		else if (!mouseDown && m_IsDown)
		{
			processed = true;
			ProcessSwipe(SwipeState.End, Input.mousePosition);
		}
		else if (mouseDown && m_IsDown)
		{
			processed = true;
			ProcessSwipe(SwipeState.Moving, Input.mousePosition);
		}

		// Joystick and keys are read only while no mouse press is tracked.
		if ( ! processed )
		{
			ProcessSwipeFromJoystick();
		}
	}

	protected virtual void ProcessSwipeFromJoystick()
	{
		// Axes are checked separately, so a diagonal sets two flags; held, they are set every
		// frame but WasActivated fires once.
		if ( Input.GetAxis( "Horizontal" ) > 0.5f )
		{
			m_InputController.SetState( InputController.State.Right, true );
			m_Detected = true;
		}
		else if ( Input.GetAxis( "Horizontal" ) < -0.5f )
		{
			m_InputController.SetState( InputController.State.Left, true );
			m_Detected = true;
		}

		if ( Input.GetAxis( "Vertical" ) > 0.5f )
		{
			m_InputController.SetState( InputController.State.Up, true );
			m_Detected = true;
		}
		else if ( Input.GetAxis( "Vertical" ) < -0.5f )
		{
			m_InputController.SetState( InputController.State.Down, true );
			m_Detected = true;
		}

		// Tilt is rebuilt each frame from scroll wheel plus accelerometer x, overridden by Z or X,
		// then clamped.
		m_InputController.m_Tilt = Input.GetAxis( "Mouse ScrollWheel" );
		m_InputController.m_Tilt += Input.acceleration.x;

		if ( Input.GetKey( KeyCode.Z ) )
		{
			m_InputController.m_Tilt = -1.0f;
		}
		else if ( Input.GetKey( KeyCode.X ) )
		{
			m_InputController.m_Tilt = 1.0f;
		}

		m_InputController.m_Tilt = Mathf.Clamp( m_InputController.m_Tilt, -1.0f, 1.0f );
	}

	/// <summary>
	/// Processes a new swipe/tap interaction.
	/// </summary>
	/// <param name='state'>The current state of the interaction.</param>
	/// <param name='position'>The current position of the interaction.</param>
	protected virtual void ProcessSwipe(SwipeState state, Vector3 position)
	{
		switch (state)
		{
		    case SwipeState.Begin:
		    {
		        if (!m_IsDown)
		        {
		           	StartPoint(position);
					m_Detected = false;
		        }
		    } break;
			
		    case SwipeState.Moving:
		    {
		        // After the first detection further moves are ignored: one swipe per press.
		        if (!m_Detected)
		        {
		            // A move with no prior Begin starts the press at that point.
		            if (!m_IsDown)
		            {
		                StartPoint(position);
		            }
					m_Detected = ProcessPoint( position );
		        }
		    } break;

		    case SwipeState.End:
		    {
		        if (m_IsDown)
		        {
		            // A drag that passes the threshold only at release is still classified here.
		            if (!m_Detected)
		            {
						m_Detected = ProcessPoint(position);
		            }
					if ( ! m_Detected )
					{
						// no swipe detected in move - check for tap
						if (Time.timeSinceLevelLoad - m_TapTime < m_TapTolerance)
						{
							// 2 taps in quick succession is double-tap
							m_InputController.SetState( InputController.State.DoubleTap, true );
							m_TapTime = 0;
						}
						else
						{
							m_TapTime = Time.timeSinceLevelLoad;
						}
						
						// also a tap, set directly so it's not missed
						m_InputController.SetState( InputController.State.Tap, true );
						// Tap position is the press's start point, not its release.
						InputController.m_TapPosition = m_DownAt;
					}
					else
					{
						// A detected swipe reaches this hook twice: in ProcessPoint and on
						// release.
						if ( m_Debug_PressCallback != null )
						{
							m_Debug_PressCallback( position );
						}
					}
		        }
				// Cleared even with no tracked press, so the next Begin starts fresh.
				m_IsDown = false;
		    } break;

		    case SwipeState.Cancel:
		    {
		        m_IsDown = false;
		    } break;
		}
	}

	void StartPoint(Vector3 position)
	{
		m_IsDown = true;
		m_DownAt = position;

		if ( m_Debug_StartCallback != null )
		{
			m_Debug_StartCallback( position );
		}
	}

	private bool ProcessPoint(Vector3 position)
	{
		float distance = Vector2.Distance( position, m_DownAt );
		if ( distance > m_SwipeMinDist )
		{
			Vector2 dir = position - m_DownAt;
			dir.Normalize();

			// Sideways when |dir.y| is within m_Aspect: with 0.6, a drag of (-50, 20) normalizes
			// to about (-0.93, 0.37), Left; (10, 60) to about (0.16, 0.99), Up.
			if ( dir.x < 0f && dir.y >= -m_Aspect && dir.y <= m_Aspect )
			{
				m_InputController.SetState(InputController.State.Left, true);
			}
			else if ( dir.x > 0f && dir.y >= -m_Aspect && dir.y <= m_Aspect )
			{
				m_InputController.SetState(InputController.State.Right, true);
			}
			else if ( dir.y > 0f )
			{
				m_InputController.SetState(InputController.State.Up, true);
			}
			else if ( dir.y < 0f )
			{
				m_InputController.SetState( InputController.State.Down, true );
			}
			else
			{
				return false;
			}

			if ( m_Debug_PressCallback != null )
			{
				m_Debug_PressCallback( position );
			}

			return true;
		}

		return false;
	}

	/// <summary>
	/// Needs twice the distance and tests each axis against 0.25 on its own, so a diagonal sets a
	/// vertical and a horizontal flag; a normalized direction always sets at least one.
	/// </summary>
	private bool ProcessPointSquare(Vector3 position)
	{
		float distance = Vector2.Distance(position, m_DownAt);
		if (distance > (m_SwipeMinDist * 2.0f))
		{
			Vector2 dir = position - m_DownAt;
			dir.Normalize();

			float y = 0.25f;
			if ( dir.y > y )
			{
				m_InputController.SetState( InputController.State.Up, true );
			}
			else if ( dir.y < -y )
			{
				m_InputController.SetState( InputController.State.Down, true );
			}

			if ( dir.x < -y )
			{
				m_InputController.SetState( InputController.State.Left, true );
			}
			else if ( dir.x > y )
			{
				m_InputController.SetState( InputController.State.Right, true );
			}

			if ( m_Debug_PressCallback != null )
			{
				m_Debug_PressCallback( position );
			}

			return true;
		}

		return false;
	}

	#endregion //- Input Handling


	#region Public Functionality

	/// <summary>
	/// Resets the SwipeInterpreter state.
	/// </summary>
	public void Reset()
	{
		// Clears both flag sets, so nothing reads as newly activated, and forgets the press and
		// pending tap; tilt is kept.
		m_InputController.Reset();
		m_Detected = false;
		m_IsDown = false;
		m_DownAt = Vector3.zero;
		m_TapTime = 0;
	}

	#endregion //- Public Functionality
}
