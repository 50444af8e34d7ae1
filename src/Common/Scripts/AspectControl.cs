using System;
using UnityEngine;

/**
 * tells where the screen's aspect lies between 4:3 and 16:9
 */
public class AspectControl 	: SingletonMonoBehaviour<AspectControl>
{
	const float 						k_Aspect_4_3 = 4.0f / 3.0f;
	const float 						k_Aspect_16_9 = 16.0f / 9.0f;

	/// <summary>
	/// 	0 on a 4:3 screen, 1 on a 16:9 one, clamped to 0..1 (the longer side over the shorter side)
	/// </summary>
	public float AspectDelta
	{
		get
		{
			// Longer side over shorter, so either orientation gives the same value: 1920x1080 and
			// 1080x1920 both give 1.78, hence 1.
			float aspect = (float)Math.Max( Screen.width, Screen.height ) / Math.Min( Screen.width, Screen.height );
			return Mathf.Clamp( ( aspect - k_Aspect_4_3 ) / ( k_Aspect_16_9 - k_Aspect_4_3 ), 0.0f, 1.0f );
		}
	}
}
