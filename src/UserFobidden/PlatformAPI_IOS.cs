/*
 * Holds iOS platform calls; its only method, SetGameQuality, has an empty body.
 */
using UnityEngine;

namespace UserFobidden
{
	public class PlatformAPI_IOS
	{
		private const string TAG="PlatformAPI_IOS ";
		public static void SetGameQuality()
		{
		}
	}
}
