// Stand-in for the Unity engine (not the engine itself): its vector math, done for real, with only the members that this project calls.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2( float x, float y )
		{
			this.x = x;
			this.y = y;
		}

		public static float Distance( Vector2 a, Vector2 b )
		{
			return (float)Math.Sqrt( ( a.x - b.x ) * ( a.x - b.x ) + ( a.y - b.y ) * ( a.y - b.y ) );
		}

		/// <summary>
		/// 	makes this vector 1 long; a vector too short to have a direction becomes zero
		/// </summary>
		public void Normalize()
		{
			float length = Distance( this, new Vector2( 0, 0 ) );
			if ( length > 1e-5f )
			{
				x /= length;
				y /= length;
			}
			else
			{
				x = y = 0;
			}
		}

		public static implicit operator Vector2( Vector3 v )
		{
			return new Vector2( v.x, v.y );
		}

		public static implicit operator Vector3( Vector2 v )
		{
			return new Vector3( v.x, v.y, 0 );
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public static Vector3 zero { get { return new Vector3( 0, 0, 0 ); } }

		public Vector3( float x, float y, float z )
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator -( Vector3 a, Vector3 b )
		{
			return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z );
		}
	}

	public static class Mathf
	{
		/// <summary>
		/// 	from a to b by t, t clamped to 0..1
		/// </summary>
		public static float Lerp( float a, float b, float t )
		{
			return a + ( b - a ) * Clamp( t, 0, 1 );
		}

		public static float Clamp( float value, float min, float max )
		{
			return Math.Min( Math.Max( value, min ), max );
		}
	}
}
