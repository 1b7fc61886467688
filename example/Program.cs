// The start: plays the host's part as Unity would, then makes a game's few calls.
using System;
using AdNetwork;
using OBTAVEL;
using OBTAVEL.ADS.Core;
using OBTAVEL.SceneManagement;
using UnityEngine;
using UnityEngine.SceneManagement;

Application.isMobilePlatform = true;
Screen.width = 1080;
Screen.height = 1920;
Screen.dpi = 480;
OBTAVELSettings.settings.manager_google_debug = true;
SceneManager.LoadScene("InitScene");
AwakeStatic.AwakeAll();
RunFrames(4);

// The network's plug-in registers late, so ManagerGoogle's Init waits for it.
new AdNetworkStandIn();
RunFrames(4);

new SmallBannerAdLifecycle();
new NativeBannerAdLifecycle();
SceneLoaderBase.AddOffer(new GameInterstitialOffer());
SceneLoaderBase.LoadScene("Menu");
RunFrames(4);

var banner_size = ManagerGoogle.GetBannerSizeInPX();
Console.WriteLine("Banner visible: " + ManagerGoogle.GetBannerVisible() + ", size in pixels: " + banner_size.x + "x" + banner_size.y);

static void RunFrames(int count)
{
	for (var frame = 0; frame < count; frame++)
		EngineLoop.Frame(0.5f);
}
