// Stand-in for Unity's RuntimeInitializeOnLoadMethodAttribute: Unity calls such methods at load;
// here the host calls them itself.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Method)]
	public class RuntimeInitializeOnLoadMethodAttribute : Attribute
	{
	}
}
