namespace OBTAVEL.SceneManagement
{
	/// <summary>
	/// A view that OrderedViewsManager shows or hides by its order against the other views.
	/// </summary>
	public interface IOrderedView
	{
		void OnVisibilityChanged(bool visible);
	}
}
