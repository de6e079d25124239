using System;
using UnityEngine;

namespace MeltaRa.Utillities
{
	/// <summary>
	/// Range.
	/// </summary>
	[Serializable]
	public class Range
	{
		public float Min;     //Min value of the range
		public float Max;     //Max value of the range

		/// <summary>
		/// Returns TRUE if a Value is in this range
		/// </summary>
		/// <returns><c>true</c>, if value was withined range, <c>false</c> otherwise.</returns>
		/// <param name="value">Value tested agains the range</param>
		public bool WithinRange (float value)
		{
			// Both bounds are inclusive; when Min is greater than Max no value falls within the
			// range.
			return Min <= value && Max >= value;
		}
	}
}
