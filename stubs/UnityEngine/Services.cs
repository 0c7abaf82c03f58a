// Stand-in for Unity written for this project, not Unity's code: the ad service, the
// cross-platform input manager, and the scene-management namespace that src/ names.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    // There is no ad network here: Show shows nothing and answers at once with what the host set.
    public static class Advertisement
    {
        public static ShowResult answer = ShowResult.Failed;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            showOptions.resultCallback(answer);
        }
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    // Axes the host sets; an unset axis reads 0.
    public static class CrossPlatformInputManager
    {
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string name) { return axes.ContainsKey(name) ? axes[name] : 0f; }
        public static void SetAxis(string name, float value) { axes[name] = value; }
    }
}

namespace UnityEngine.SceneManagement
{
    // src/ names the namespace only.
    public static class SceneManager { }
}
