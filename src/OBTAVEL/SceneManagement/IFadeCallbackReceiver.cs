namespace OBTAVEL.SceneManagement
{
	/// <summary>
	/// Told by ServiceFade when a scene change darkens the screen and when the new scene shows.
	/// </summary>
	public interface IFadeCallbackReceiver
	{
		void OnScreenBecameFullyVisible();
		void OnScreenBeganToGetDark();
	}
}
