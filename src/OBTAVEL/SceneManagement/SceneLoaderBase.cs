using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace OBTAVEL.SceneManagement
{
	public static class SceneLoaderBase
	{
		private static readonly List<ISceneOffer> offers = new List<ISceneOffer>();

		public static string GetCurrentSceneName()
		{
			return SceneManager.GetActiveScene().name;
		}

		public static void AddOffer(ISceneOffer offer)
		{
			offers.Add(offer);
		}

		/// <summary>
		/// The valid offers take their turn, highest priority first, until one has processed the
		/// change; the target loads either way, behind a fade.
		/// </summary>
		public static void LoadScene(string target_scene)
		{
			var current_scene = GetCurrentSceneName();
			foreach (var offer in offers.OrderByDescending(each => each.priority))
			{
				if (offer.IsValid() && offer.TryShow(current_scene, target_scene) == OfferReply.Processed)
					break;
			}
			ServiceFade.Fade(() => SceneManager.LoadScene(target_scene));
		}
	}
}
