/*
 * Scene-transition offer, at priority -300, that shows an interstitial when leaving a scene not
 * named in ScenesList; a null list allows every scene. TryShow answers Processed whenever the
 * scene qualifies, even if no ad appeared, and calls the OnShow hooks only when ShowInterstitial
 * returns true. IsEmpty is true for a null or empty list.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using OBTAVEL.SceneManagement;

namespace OBTAVEL.ADS.Core
{
	public abstract class InterstitialAdsBaseOffer : ISceneOffer
	{
		public int priority { get { return -300; } }

		public abstract HashSet<string> ScenesList();

		ICollection<string> ISceneOffer.ScenesList()
		{
			return ScenesList();
		}

		public OfferReply TryShow(string current_scene, string target_scene)
		{
			if (CanBeShown(current_scene))
			{
				if (ManagerGoogle.ShowInterstitial(IsShowHomeAds(current_scene), IsForceShow(current_scene)))
				{
					OnShow(current_scene);
					OnShowDialog(current_scene, target_scene);
				}
				return OfferReply.Processed;
			}
			return OfferReply.Rejected;
		}

		public virtual bool CanBeShown(string current_scene)
		{
			var scenes = ScenesList();
			// ScenesList names scenes to skip, not scenes to show on.
			return scenes == null || !scenes.Contains(current_scene);
		}

		public virtual bool IsShowHomeAds(string current_scene) { return false; }

		public virtual bool IsForceShow(string current_scene) { return false; }

		protected virtual void OnShow(string current_scene) { }

		[Obsolete("Renamed to OnShow")]
		protected virtual void OnShowDialog(string current_scene, string target_scene) { }

		string ISceneOffer.OfferScene() { return null; }

		bool ISceneOffer.IsEmpty()
		{
			var scenes = ScenesList();
			return scenes == null || scenes.Count == 0;
		}

		bool ISceneOffer.IsValid() { return true; }
	}
}
