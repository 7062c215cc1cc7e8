// Stand-in for the Unity Ads service (UnityEngine.Advertisements): it prints the ad it would show.
// An ad takes a second to load, at the start and after each one shown; none is shown before.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static float readyAt = 1;
        public static bool IsReady() { return Time.time >= readyAt; }

        public static void Show()
        {
            if (!IsReady()) return;
            Debug.Log("Unity Ads: ad shown");
            readyAt = Time.time + 1;
        }
    }
}
