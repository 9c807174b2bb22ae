// The host's part: scene 0 with the "AdsManager" GameObject, the game's ad unit ids, then one
// command a line from standard input (an AdsManager method name and, for a method that takes a
// string, the rest of the line), each sent to that GameObject and followed by one frame. An empty
// line only runs a frame.
using System;
using UnityEngine;

AdsManager.AdmobInterstitialId = "admob-interstitial";
AdsManager.AdmobBannerIdTopLeft = "admob-banner-top-left";
AdsManager.AdmobBannerIdTopRight = "admob-banner-top-right";
AdsManager.AdmobBannerIdBottomLeft = "admob-banner-bottom-left";
AdsManager.AdmobBannerIdBottmRight = "admob-banner-bottom-right";
AdsManager.AdmobNativeExpressIdAtBottomLeft = "admob-native-bottom-left";
AdsManager.AdmobNativeExpressIdAtBottomRight = "admob-native-bottom-right";
AdsManager.AdmobrewardBasedVideoId = "admob-rewarded-video";
AdsManager.FacebookInterstitialId = "facebook-interstitial";
AdsManager.FacebookBannerId = "facebook-banner";

bool quit = false;
Application.quitting += () => quit = true;
var ads = new GameObject("AdsManager");
ads.AddComponent<AdsManager>();

string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    string[] command = line.Trim().Split(' ', 2);
    try
    {
        if (command[0] != "") ads.SendMessage(command[0], command.Length > 1 ? command[1] : "");
    }
    catch (Exception e)
    {
        // As Unity's console does, the error is logged and the game goes on.
        Console.WriteLine(e.GetType().Name + ": " + e.Message);
    }
    Engine.RunFrame();
}
