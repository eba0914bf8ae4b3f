// Stand-in for the bridge to the phone's native SDKs (analytics, share, leaderboard, video ads): each
// call prints one line with its arguments. No ad is shown, nothing is shared, no reward is given.
using UnityEngine;

public static class SdkToU3d
{
    static void Report(string call) { Debug.Log("SDK " + call); }

    public static void TrackButtonActionWithName(string name) { Report("TrackButtonActionWithName(" + name + ")"); }
    public static void TrackPageBeginWithName(string name) { Report("TrackPageBeginWithName(" + name + ")"); }
    public static void TrackPageEndWithName(string name) { Report("TrackPageEndWithName(" + name + ")"); }
    public static void Share() { Report("Share()"); }
    public static void ReportScore(int score) { Report("ReportScore(" + score + ")"); }
    public static void ShowVungleADs() { Report("ShowVungleADs()"); }
    public static void facebookShareDate(int type, int value) { Report("facebookShareDate(" + type + ", " + value + ")"); }
    public static void mobShareDate(int type, int value) { Report("mobShareDate(" + type + ", " + value + ")"); }
}
