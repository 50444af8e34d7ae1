using System;
using UnityEngine;


/// <summary>
/// Serializable so each entry of the m_ControlSettings array can be edited in the inspector.
/// </summary>
[Serializable]
public class ControlSettings
{
    public string 				m_ControlName = "";

	public AnimationCurve 		m_LaneChangeYRotationCurve;
	public AnimationCurve 		m_LaneChangeZRotationCurve;

	public float 				m_LeanAngleMax = 30;		// player lean angle when moving
	public float 				m_SwipeJumpForce = 30; 	// force applied to orientate character when swiping

	[Header("~ Collision ~")]
	public float 				m_CC_Distance = 0.25f; 	// control collision distance tolerance

	[Header("~ Walking Cast ~")]
	public float 				m_WalkableSphereRadius = 0.28f;		// radius of checking sphere
	public float 				m_WalkableLenght = 0.01f;			// player lenght when detecting the not walkable point

	[Header("~ LaneChange ~")]
	public float 				m_LaneWidth = 3;			// distance between lanes
	/// <summary>
	/// All four rotation maxima are in degrees and are multiplied by the lane change direction, as
	/// the notes say.
	/// </summary>
	public float 				m_LaneChangeYRotationAirMax = 85; 	// angle when falling ( * direction )
	public float 				m_LaneChangeYRotationGroundMax = 85; 	// angle when rolling ( * direction )
	public float 				m_LaneChangeZRotationAirMax = 25; 	// angle ( * direction )
	public float 				m_LaneChangeZRotationGroundMax = 25; 	// angle ( * direction )

	public float 				m_LaneChangeRadius = 0.3f;		// begin of collision distance from player to detect not walkable
	public float 				m_LaneChangeLength = 3;			// fromPosition length that collision detect failing walkables when colliding

	public float 				m_LaneChangeSize = 0.35f;					// size of walkable box
	public Vector3 				m_LaneChangePosition = new Vector3( 0.0f, 0.75f, 0.5f );		// position of char when in lane


	[Header("~ Audio ~")]
	public AudioPoolClip		m_AudioMove = null;
	public AudioPoolRandomClip 	m_AudioJump = null;
	public AudioPoolRandomClip	m_AudioLand = null;
	public AudioPoolRandomClip	m_AudioSlam = null;
	public AudioPoolClip		m_AudioDuck = null;
	public AudioPoolClip		m_AudioDoubleJump = null;
	public AudioPoolRandomClip	m_AudioLaneSwap = null;
}
