using System.Collections.Generic;
using OBTAVEL.ADS.Core;

/// <summary>
/// A game's interstitial offer: none when leaving the init scene.
/// </summary>
public class GameInterstitialOffer : InterstitialAdsBaseOffer
{
	private static readonly HashSet<string> scenes = new HashSet<string> { "InitScene" };

	public override HashSet<string> ScenesList()
	{
		return scenes;
	}
}
