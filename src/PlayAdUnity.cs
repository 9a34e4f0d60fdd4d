/*
 * Shows a Unity Ads advertisement when one is ready; otherwise does nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class PlayAdUnity : MonoBehaviour
{
    public void ShowAd()
    {
        if (Advertisement.IsReady())
            Advertisement.Show();
    }
}
