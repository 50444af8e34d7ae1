/*
 * Keeps one flag per input event for this frame and the last; Update copies the current flags into
 * the last set and clears them before new ones are set.
 */
using UnityEngine;

public class InputController 
{
	public enum State
	{
		Left,
		Right,
		Up,
		Down,
		Tap,
		DoubleTap,

		_Count
	};


	public Vector3 	m_TapPosition = Vector3.zero;
	public float 	m_Tilt = 0;

	protected bool[] states = new bool[(int)State._Count];
	protected bool[] statesLast = new bool[(int)State._Count];

	public void Update()
	{
		// shift states
		for (int i=0; i<states.Length; i++)
		{
			statesLast[i] = states[i];
			states[i] = false;
		}
	}

	public bool WasActivated(State state)
	{
		int s = (int)state;
		// A flag set on two frames in a row reports only on the first.
		return (states[s] && !statesLast[s]);
	}

	public void SetState(State state, bool active)
	{
		if (state < State._Count)
		{
			states[(int)state] = active;
		}
	}

	public void Reset()
	{
		for (int i=0; i<states.Length; i++)
		{
			statesLast[i] = false;
			states[i] = false;
		}
	}
}
