using System.Collections.Generic;

namespace OBTAVEL.SceneManagement
{
	/// <summary>
	/// Lets only the views of the highest order show, so a view that must stand alone hides those
	/// below it.
	/// </summary>
	public static class OrderedViewsManager
	{
		// Keyed by the views' Equals, so another instance of a view takes the place of the first.
		private static readonly Dictionary<IOrderedView, int> views = new Dictionary<IOrderedView, int>();

		public static void AddView(IOrderedView view, int order)
		{
			views[view] = order;
			NotifyViews();
		}

		public static void RemoveView(IOrderedView view)
		{
			if (views.Remove(view))
				NotifyViews();
		}

		private static void NotifyViews()
		{
			var top_order = int.MinValue;
			foreach (var order in views.Values)
			{
				if (order > top_order)
					top_order = order;
			}
			foreach (var view in views)
				view.Key.OnVisibilityChanged(view.Value == top_order);
		}
	}
}
