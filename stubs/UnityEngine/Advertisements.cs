// Stand-in for the Unity Ads service (UnityEngine.Advertisements): there is no ad network here, so
// no ad is ever ready unless a test's own call sets it so. Not the service's code.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>
        /// Set only by the tests.
        /// </summary>
        internal static bool ready;

        public static bool IsReady()
        {
            return ready;
        }

        public static void Show()
        {
            Console.WriteLine("Advertisement.Show");
        }
    }
}
