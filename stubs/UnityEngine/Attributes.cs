// Stand-in for the Unity engine: the attributes on scripts and their fields.
using System;

namespace UnityEngine
{
	public sealed class AddComponentMenu : Attribute
	{
		/// <summary>
		/// The menu name is dropped, whereas Unity lists the script under it in Add Component.
		/// </summary>
		public AddComponentMenu(string menuName) { }
	}

	public sealed class DisallowMultipleComponent : Attribute { }

	public sealed class ExecuteInEditMode : Attribute { }

	public sealed class HideInInspector : Attribute { }

	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type m_Type0;

		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
