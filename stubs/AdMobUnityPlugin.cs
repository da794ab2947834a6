// Stand-in for the AdMob ad plug-in, which can't be had here: it shows no ads, but keeps and prints what it was asked.
using System;

public static class AdMobUnityPlugin
{
    public static string banner { get; private set; }
    public static string horizontal { get; private set; }
    public static string vertical { get; private set; }
    public static bool shown { get; private set; }

    public static void SetBanner(string kind) => Console.WriteLine("ads: banner " + (banner = kind));

    public static void SetPosition(string horizontal, string vertical)
    {
        AdMobUnityPlugin.horizontal = horizontal;
        AdMobUnityPlugin.vertical = vertical;
        Console.WriteLine("ads: position " + horizontal + " " + vertical);
    }

    public static void ShowAds() => Console.WriteLine("ads: " + Show(true));
    public static void HideAds() => Console.WriteLine("ads: " + Show(false));

    static string Show(bool show) => (shown = show) ? "shown" : "hidden";

    internal static void Reset()
    {
        banner = horizontal = vertical = null;
        shown = false;
    }
}
