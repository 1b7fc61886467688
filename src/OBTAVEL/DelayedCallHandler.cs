using System;
using System.Collections.Generic;
using UnityEngine;

namespace OBTAVEL
{
	/// <summary>
	/// Runs calls after a delay from one engine object, for static code that has no MonoBehaviour
	/// of its own.
	/// </summary>
	public class DelayedCallHandler : MonoBehaviour
	{
		private static DelayedCallHandler instance;

		private readonly List<KeyValuePair<float, Action>> calls = new List<KeyValuePair<float, Action>>();

		/// <summary>
		/// The handler is made on first use and kept across scene loads, so pending calls survive a
		/// scene change.
		/// </summary>
		public static void DelayedCall(Action action, float delay)
		{
			if (instance == null)
			{
				var handler_object = new GameObject("DelayedCallHandler");
				DontDestroyOnLoad(handler_object);
				instance = handler_object.AddComponent<DelayedCallHandler>();
			}
			instance.calls.Add(new KeyValuePair<float, Action>(Time.time + delay, action));
		}

		private void Update()
		{
			// Due calls are taken out before any runs, so a call added while they run waits for the
			// next frame.
			var now = Time.time;
			var due = calls.FindAll(call => call.Key <= now);
			calls.RemoveAll(call => call.Key <= now);
			foreach (var call in due)
				call.Value();
		}
	}
}
