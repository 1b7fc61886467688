using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace OBTAVEL
{
	/// <summary>
	/// Marks a static method that starts a static class at load, since such a class has no scene
	/// object whose Awake would start it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class AwakeStatic : Attribute
	{
		private static readonly HashSet<Type> done_types = new HashSet<Type>();

		/// <summary>
		/// False leaves it to the method to report with Done, for a start that finishes later.
		/// </summary>
		public readonly bool done_on_return;

		public AwakeStatic(bool done_on_return)
		{
			this.done_on_return = done_on_return;
		}

		public static void Done(Type type)
		{
			done_types.Add(type);
		}

		/// <summary>
		/// Only this assembly and those that reference it can hold marked methods, so no other is
		/// searched.
		/// </summary>
		[RuntimeInitializeOnLoadMethod]
		public static void AwakeAll()
		{
			var own_assembly = typeof(AwakeStatic).Assembly;
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (assembly != own_assembly && !Array.Exists(assembly.GetReferencedAssemblies(), name => name.FullName == own_assembly.FullName))
					continue;
				foreach (var type in assembly.GetTypes())
				{
					foreach (var method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					{
						var attribute = method.GetCustomAttribute<AwakeStatic>();
						if (attribute == null || done_types.Contains(type))
							continue;
						method.Invoke(null, null);
						if (attribute.done_on_return)
							Done(type);
					}
				}
			}
		}
	}
}
