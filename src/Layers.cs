/*
 * Holds Unity layer names and the TransparentFX layer index as constants, for use without a
 * runtime lookup.
 */
using UnityEngine;

public class Layers
{
		//LayerMask.NameToLayer("Default") 仅在编辑器状态下可用
		public const string Layer_Default = "Default";
		public const string Layer_TransparentFX = "TransparentFX";
		public const int Layer_TransparentFX_i = 1;
		public const string Layer_Water = "Water";

		public Layers()
		{
		}
}
