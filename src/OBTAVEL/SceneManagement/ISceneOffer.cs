using System.Collections.Generic;

namespace OBTAVEL.SceneManagement
{
	/// <summary>
	/// Something a game offers on a scene change, such as an ad; SceneLoaderBase gives the offers
	/// their turns.
	/// </summary>
	public interface ISceneOffer
	{
		int priority { get; }
		ICollection<string> ScenesList();
		OfferReply TryShow(string current_scene, string target_scene);
		string OfferScene();
		bool IsEmpty();
		bool IsValid();
	}
}
