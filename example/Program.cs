/*
 * Runs the control scripts from the console, one frame for each input line, doing the engine's
 * part. Main builds and wakes the scene, then reads commands that set the devices and the clock
 * for that frame. It runs one interpreter Update per line and prints each state that the
 * interpreter's InputController reports as activated, plus any nonzero tilt. An argument "mobile"
 * makes the run act as a mobile platform.
 */
using System;
using System.Globalization;
using UnityEngine;

/**
 * a console host that does the engine's part for the control scripts, one frame an input line
 */
public static class Program
{
	static int 							s_Frame = 0;

	public static void Main( string[] args )
	{
		Application.isMobilePlatform = args.Length > 0 && args[0] == "mobile";

		// the scene, as the engine would build and wake it
		AspectControl aspect = new GameObject( "AspectControl" ).AddComponent<AspectControl>();
		SwipeInterpreter swipe = new GameObject( "SwipeInterpreter" ).AddComponent<SwipeInterpreter>();
		FFEndlessRunner runner = new GameObject( "FFEndlessRunner" ).AddComponent<FFEndlessRunner>();
		// The scene is woken in the same order the tests use: every Awake first, then the
		// interpreter's Start.
		aspect.Awake();
		swipe.Awake();
		runner.Awake();
		swipe.Start();

		swipe.SwipeActive = true;
		// Print returns bool so that it can stand as the whole body of these callbacks, which the
		// tests also give a true result.
		swipe.Debug_StartCallback = position => Print( "started at " + Format( position ) );
		swipe.Debug_PressCallback = position => Print( "recognised at " + Format( position ) );

		string line;
		while ( ( line = Console.ReadLine() ) != null )
		{
			string[] words = line.Split( ' ', StringSplitOptions.RemoveEmptyEntries );
			string command = words.Length > 0 ? words[0] : "";
			// The count rises before any Print, so every message from this line carries this
			// line's frame number.
			s_Frame++;

			// devices as they are this frame: nothing held unless the line says so
			Input.mouseButtonsHeld.Clear();
			Input.keysHeld.Clear();
			Input.axes.Clear();
			Input.touches = new Touch[0];

			switch ( command )
			{
			case "": break;
			case "down": Input.mouseButtonsHeld.Add( 0 ); Input.mousePosition = new Vector3( Number( words[1] ), Number( words[2] ), 0 ); break;
			case "up": Input.mousePosition = new Vector3( Number( words[1] ), Number( words[2] ), 0 ); break;
			case "touch": Input.touches = new Touch[] { new Touch { phase = Enum.Parse<TouchPhase>( words[1] ), position = new Vector2( Number( words[2] ), Number( words[3] ) ) } }; break;
			// The axis name may hold spaces: "axis Mouse ScrollWheel -0.8" joins the two middle
			// words into "Mouse ScrollWheel" and takes the last word, -0.8, as the value.
			case "axis": Input.axes[ string.Join( " ", words, 1, words.Length - 2 ) ] = Number( words[words.Length - 1] ); break;
			case "key": Input.keysHeld.Add( Enum.Parse<KeyCode>( words[1] ) ); break;
			case "tilt": Input.acceleration = new Vector3( Number( words[1] ), 0, 0 ); break;
			// This adds to the usual 1/60 step below, so "wait 2" moves the clock on by about
			// 2.0167 seconds.
			case "wait": Time.timeSinceLevelLoad += Number( words[1] ); break;
			case "pause": Time.timeScale = 0; break;
			case "resume": Time.timeScale = 1; break;
			case "reset": swipe.Reset(); break;
			case "lane": Print( "lane offset " + FFEndlessRunner.Instance.CenterCameraLane( Number( words[1] ) ) ); break;
			default: Print( "not understood: " + line ); break;
			}

			// Every line, even an empty one or one that is not understood, moves the clock on by
			// one frame before the interpreter reads the devices.
			Time.timeSinceLevelLoad += 1.0f / 60.0f;
			swipe.Update();

			for ( InputController.State state = 0; state < InputController.State._Count; state++ )
			{
				if ( swipe.InputController.WasActivated( state ) )
				{
					// Only a tap prints a position, the one the controller stored for it.
					Print( state == InputController.State.Tap ? "Tap at " + Format( swipe.InputController.m_TapPosition ) : state.ToString() );
				}
			}
			if ( swipe.InputController.m_Tilt != 0 )
			{
				Print( "tilt " + swipe.InputController.m_Tilt.ToString( CultureInfo.InvariantCulture ) );
			}
		}
	}

	static bool Print( string text )
	{
		Console.WriteLine( "frame " + s_Frame + ": " + text );
		return true;
	}

	static string Format( Vector3 position )
	{
		return string.Format( CultureInfo.InvariantCulture, "{0} {1}", position.x, position.y );
	}

	static float Number( string text )
	{
		// The invariant culture makes "0.5" read the same on any system locale.
		return float.Parse( text, CultureInfo.InvariantCulture );
	}
}
