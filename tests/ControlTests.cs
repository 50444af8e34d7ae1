using System.Collections.Generic;
using UnityEngine;
using Xunit;

// the stand-in's devices are static state
[assembly: CollectionBehavior( DisableTestParallelization = true )]

/**
 * the control scripts, joined as the example joins them: one Update a frame
 */
public class ControlTests
{
	/// <summary>
	/// These are constants because attribute arguments such as InlineData must be constants.
	/// </summary>
	const InputController.State Left = InputController.State.Left, Right = InputController.State.Right;
	const InputController.State Up = InputController.State.Up, Down = InputController.State.Down;
	const InputController.State Tap = InputController.State.Tap, DoubleTap = InputController.State.DoubleTap;

	SwipeInterpreter m_Swipe;

	public ControlTests()
	{
		Application.isMobilePlatform = false;
		Time.timeScale = 1;
		// The clock starts at 10 seconds, not at 0.
		Time.timeSinceLevelLoad = 10;
		Screen.width = 1920;
		Screen.height = 1080;
		Input.acceleration = Vector3.zero;
		m_Swipe = Scene();
	}

	static SwipeInterpreter Scene()
	{
		new GameObject( "AspectControl" ).AddComponent<AspectControl>().Awake();
		SwipeInterpreter swipe = new GameObject( "SwipeInterpreter" ).AddComponent<SwipeInterpreter>();
		swipe.Awake();
		swipe.Start();
		swipe.SwipeActive = true;
		return swipe;
	}

	/// <summary>
	/// 	one frame (1/60 s) of the devices as set, which are idle again after it; returns the states it activated
	/// </summary>
	List<InputController.State> Frame()
	{
		// Unlike the example, the devices are cleared after Update, so each helper sets them first
		// and they count for exactly this one frame.
		Time.timeSinceLevelLoad += 1.0f / 60.0f;
		m_Swipe.Update();
		Input.mouseButtonsHeld.Clear();
		Input.keysHeld.Clear();
		Input.axes.Clear();
		Input.touches = new Touch[0];

		List<InputController.State> activated = new List<InputController.State>();
		// The loop steps through the states as numbers up to the _Count marker.
		for ( InputController.State state = 0; state < InputController.State._Count; state++ )
		{
			if ( m_Swipe.InputController.WasActivated( state ) )
			{
				activated.Add( state );
			}
		}
		return activated;
	}

	List<InputController.State> Mouse( bool held, float x, float y )
	{
		if ( held )
		{
			Input.mouseButtonsHeld.Add( 0 );
		}
		Input.mousePosition = new Vector3( x, y, 0 );
		return Frame();
	}

	List<InputController.State> Touch( TouchPhase phase, float x, float y )
	{
		Input.touches = new Touch[] { new Touch { phase = phase, position = new Vector2( x, y ) } };
		return Frame();
	}

	[Theory]
	[InlineData( -200, 0, Left )]
	[InlineData( 200, 0, Right )]
	[InlineData( 0, 200, Up )]
	[InlineData( 0, -200, Down )]
	public void MouseDragPastMinimumDistanceIsSwipeInItsDirection( float dx, float dy, InputController.State expected )
	{
		Vector3 recognised = Vector3.zero;
		// The callback keeps the position at which the swipe was recognised, expected to be the
		// second, moved point.
		m_Swipe.Debug_PressCallback = position => { recognised = position; return true; };

		Assert.Empty( Mouse( true, 500, 500 ) );
		Assert.Equal( new[] { expected }, Mouse( true, 500 + dx, 500 + dy ) );
		Assert.Equal( new Vector3( 500 + dx, 500 + dy, 0 ), recognised );
	}

	[Fact]
	public void MouseDragShorterThanMinimumIsNoSwipe()
	{
		// the minimum is 4% of the screen's height: 43.2 on 1080
		Mouse( true, 500, 500 );
		// A move of 40 is below the 43.2 minimum, so no swipe; the release then counts as a tap.
		Assert.Empty( Mouse( true, 540, 500 ) );
		Assert.Equal( new[] { Tap }, Mouse( false, 540, 500 ) );
	}

	[Fact]
	public void TapAtDownPointAndSecondQuickTapIsDoubleTap()
	{
		Mouse( true, 50, 60 );
		// The release is at 70, 80, yet the stored tap position is the down point 50, 60.
		Assert.Equal( new[] { Tap }, Mouse( false, 70, 80 ) );
		Assert.Equal( new Vector3( 50, 60, 0 ), m_Swipe.InputController.m_TapPosition );

		Mouse( true, 50, 60 );
		Assert.Equal( new[] { Tap, DoubleTap }, Mouse( false, 50, 60 ) );

		// the double tap used up the first tap: a third one is single
		Mouse( true, 50, 60 );
		Assert.Equal( new[] { Tap }, Mouse( false, 50, 60 ) );

		// Two seconds later the earlier tap no longer pairs with this one, so it is a single tap.
		Time.timeSinceLevelLoad += 2;
		Mouse( true, 50, 60 );
		Assert.Equal( new[] { Tap }, Mouse( false, 50, 60 ) );
	}

	[Fact]
	public void TouchOnMobileSwipesAndTiltFollowsAccelerometerDamped()
	{
		Application.isMobilePlatform = true;
		Input.acceleration = new Vector3( 1, 0, 0 );

		Touch( TouchPhase.Began, 500, 500 );
		// The expected tilts close 70% of the gap to the accelerometer's 1 each frame: 0 becomes
		// 0.7, then 0.7 + 0.3 × 0.7 = 0.91.
		Assert.Equal( 0.7f, m_Swipe.InputController.m_Tilt, 4 );
		Assert.Equal( new[] { Up }, Touch( TouchPhase.Moved, 500, 700 ) );
		Assert.Equal( 0.91f, m_Swipe.InputController.m_Tilt, 4 );
		// A touch that has already swiped gives no tap when it ends.
		Assert.Empty( Touch( TouchPhase.Ended, 500, 700 ) );

		// a cancelled touch is no tap when it ends
		Touch( TouchPhase.Began, 500, 500 );
		Touch( TouchPhase.Canceled, 500, 500 );
		Assert.Empty( Touch( TouchPhase.Ended, 500, 500 ) );
	}

	[Theory]
	[InlineData( "Horizontal", -1, Left )]
	[InlineData( "Horizontal", 1, Right )]
	[InlineData( "Vertical", 1, Up )]
	[InlineData( "Vertical", -1, Down )]
	public void AxisPastHalfActivatesItsDirection( string axis, float sign, InputController.State expected )
	{
		Input.axes[axis] = sign * 0.6f;
		Assert.Equal( new[] { expected }, Frame() );
		// An idle frame in between releases the held direction, so the 0.5 frame is judged on its
		// own value.
		Frame();
		Input.axes[axis] = sign * 0.5f;
		// Exactly 0.5 is not past half, so nothing activates.
		Assert.Empty( Frame() );
	}

	[Fact]
	public void KeysSetTiltAndScrollPlusAccelerometerIsClamped()
	{
		// Z alone gives a tilt of -1 and X alone gives +1.
		Input.keysHeld.Add( KeyCode.Z );
		Frame();
		Assert.Equal( -1, m_Swipe.InputController.m_Tilt );

		Input.keysHeld.Add( KeyCode.X );
		Frame();
		Assert.Equal( 1, m_Swipe.InputController.m_Tilt );

		// Scroll -0.8 together with acceleration -0.5 comes to -1.3, and the expected tilt is
		// clamped to -1.
		Input.axes["Mouse ScrollWheel"] = -0.8f;
		Input.acceleration = new Vector3( -0.5f, 0, 0 );
		Frame();
		Assert.Equal( -1, m_Swipe.InputController.m_Tilt );
	}

	[Fact]
	public void HeldStateActivatesOnFirstFrameOnlyUntilReset()
	{
		Input.axes["Horizontal"] = 1;
		Assert.Equal( new[] { Right }, Frame() );
		Input.axes["Horizontal"] = 1;
		// A direction still held on the next frame does not activate again.
		Assert.Empty( Frame() );

		// Reset lets the same held direction activate once more.
		m_Swipe.Reset();
		Input.axes["Horizontal"] = 1;
		Assert.Equal( new[] { Right }, Frame() );
	}

	[Fact]
	public void NothingIsReadWhileInactiveOrPaused()
	{
		m_Swipe.SwipeActive = false;
		Input.keysHeld.Add( KeyCode.X );
		Frame();
		// While the interpreter is inactive, a held X leaves the tilt at 0; a time scale of 0 has
		// the same effect.
		Assert.Equal( 0, m_Swipe.InputController.m_Tilt );

		m_Swipe.SwipeActive = true;
		Time.timeScale = 0;
		Input.keysHeld.Add( KeyCode.X );
		Frame();
		Assert.Equal( 0, m_Swipe.InputController.m_Tilt );
	}

	[Fact]
	public void FirstToWakeIsTheInstance()
	{
		FFEndlessRunner first = new GameObject( "FFEndlessRunner" ).AddComponent<FFEndlessRunner>();
		FFEndlessRunner second = new GameObject( "FFEndlessRunner" ).AddComponent<FFEndlessRunner>();
		// The second Awake finds an instance already set; the test expects that object to be
		// destroyed and the first to stay.
		first.Awake();
		second.Awake();
		Assert.Same( first, FFEndlessRunner.Instance );
		Assert.True( first.gameObject );
		Assert.False( second.gameObject );
		Assert.Equal( 3, FFEndlessRunner.Instance.CenterCameraLane( 3 ) );

		// every test builds a scene: this one's interpreter is not the first
		Assert.NotNull( SwipeInterpreter.Instance );
		// The static instance outlives each test, so the scene built here does not become the
		// instance.
		Assert.NotSame( Scene(), SwipeInterpreter.Instance );
	}

	[Theory]
	[InlineData( 1024, 768, 0, Right )]
	[InlineData( 1920, 1080, 1, Up )]
	public void AspectSetsHowSteepASidewaysSwipeMayBe( int width, int height, float delta, InputController.State expected )
	{
		// 1024 by 768 is 4:3, giving delta 0; 1920 by 1080 is 16:9, giving delta 1.
		Screen.width = width;
		Screen.height = height;
		m_Swipe.m_SwipeDelta_4_3 = 0.9f;
		m_Swipe.m_SwipeDelta_16_9 = 0.3f;
		// Start runs again after the screen and both limits have changed.
		m_Swipe.Start();
		Assert.Equal( delta, AspectControl.Instance.AspectDelta, 4 );

		// direction ( 0.8, 0.6 )
		Mouse( true, 500, 500 );
		// A move of 200 by 150 has the direction (0.8, 0.6). It is expected as Right when the
		// limit is 0.9 and as Up when the limit is 0.3.
		Assert.Equal( new[] { expected }, Mouse( true, 700, 650 ) );
	}
}
