/*
 * Holds ball animation settings: a duration and ranges that each midpoint read samples anew.
 */
#region

using UnityEngine;

#endregion

namespace SolreTec.Plinko.Data
{
	[System.Serializable]
	public struct BallAnimationOptions
	{
		public float Duration;

		[Space(5)]
		public float MidpointYMin;
		public float MidpointYMax;

		/// <summary>
		/// Each access draws a new value between Min and Max, both inclusive.
		/// </summary>
		public readonly float MidpointY => Random.Range(MidpointYMin, MidpointYMax);
		[Space(5)]
		public float MidpointX_NormalizedMin;
		public float MidpointX_NormalizedMax;
		public readonly float MidpointX_Normalized => Random.Range(MidpointX_NormalizedMin, MidpointX_NormalizedMax);
	}
}
