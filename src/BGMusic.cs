/*
 * Keeps the music object alive across scene loads, starts its AudioSource, and each frame copies
 * the static muted switch onto that source's mute.
 */
using UnityEngine;

public class BGMusic : MonoBehaviour
{
    public static bool muted;

    void Start()
    {
        DontDestroyOnLoad(gameObject);
        GetComponent<AudioSource>().Play();
    }
    void Update()
    {
        if (!muted)
            this.GetComponent<AudioSource>().mute = false;
        else if (muted)
            this.GetComponent<AudioSource>().mute = true;
    }
}
